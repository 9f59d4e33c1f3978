/*
 * Describes one search result sort choice; IsSelected is true only when Selected is exactly the
 * lowercase string "true".
 */
using Newtonsoft.Json;
namespace TelmeZo.Models
{
	public class SearchResultsSortBy
	{
		public string DisplayName { get; set; }
		public string IsDefault { get; set; }
		public string Selected { get; set; }
		public string Value { get; set; }

		public string ApiUrl { get; set; }

		
		public bool IsSelected => Selected == "true";
	}
}
