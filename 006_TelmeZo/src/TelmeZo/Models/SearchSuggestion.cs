using Newtonsoft.Json;

namespace TelmeZo.Models
{
	/// <summary>
	/// This is a single search strting suggestion
	/// </summary>
	public class SearchSuggestion
	{
		/// <summary>
		/// A ranking for he search suggestion - which suggestions will appear at the top of the list.
		/// Built from search term ypes in the database - counts for how ofetn the item is viewd/selected during search
		/// </summary>
		public string Rank { get; set; }

		/// <summary>
		/// The actual value of the Seuggested search term
		/// </summary>
		public string Value { get; set; }
	}
}
