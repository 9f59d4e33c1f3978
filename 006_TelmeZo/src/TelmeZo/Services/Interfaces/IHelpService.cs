/*
 * Lists all help topics or fetches one by name asynchronously, and offers a reset call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TelmeZo.Services.Interfaces
{
	using TelmeZo.Models;

	public interface IHelpService
	{
		// Reset service
		void ResetService();

		Task<List<HelpTopic>> GetAllHelpTopicsAsync ();

		Task<HelpTopic> GetHelpTopicAsync (string topicName);
	}
}
