/*
 * Holds one clearance filter choice: its name, description text and API URL.
 */
using Newtonsoft.Json;

namespace TelmeZo.Models
{
	public class ClearanceFilterOption
	{
		public string ApiUrl { get; set; }

		public string DescriptionText { get; set; }

		public string Name { get; set; }
	}
}
