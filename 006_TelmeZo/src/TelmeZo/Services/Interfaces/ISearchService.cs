using System.Threading.Tasks;

namespace TelmeZo.Services.Interfaces
{
	using TelmeZo.Models;

	public interface ISearchService
	{
		
		/// <summary>
		/// Reset the Search Service.
		/// </summary>
		void ResetService();

		/// <summary>
		/// keyword is the text to get suggestions for.
		/// </summary>
		Task<SearchSuggestionsResponse> GetSearchSuggestions (string keyword);
	}
}
