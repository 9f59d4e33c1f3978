using System.Collections.Generic;
using Newtonsoft.Json;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
	/// <summary>
	/// The layout of the API's Search Results
	/// </summary>
	public class Search
	{
		/// <summary>
		/// Holds all search term suggestions that can be parsed
		/// </summary>
		public List<SearchSuggestion> SearchSuggestions { get; set; } = new List<SearchSuggestion>();

		/// <summary>
		/// All data pertaining to Searching Items: Basically, All Search Configuration settings
		/// </summary>
		public SearchSearchConfiguration SearchConfig { get; set; }

		/// <summary>
		/// All search results from the search endpoint
		/// </summary>
		public SearchSearchResults SearchResults { get; set; }


		/// <summary>
		/// Starts as an empty list; SearchConfig and SearchResults start null, so check those
		/// before reading pagination or items.
		/// </summary>
		public List<SearchFilter> SearchFilter { get; set; } = new List<SearchFilter>();
	}
}
