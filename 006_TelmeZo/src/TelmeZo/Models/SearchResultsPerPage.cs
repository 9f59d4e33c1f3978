using Newtonsoft.Json;

namespace TelmeZo.Models
{
    /// <summary>
    ///A Search Result Page can display a variet of rsults per page. At present, this is unchangable by the user, but could be in the future
    /// </summary>
    public class SearchResultsPerPage
    {
		/// <summary>
		/// The display name - "7", "21", etc
		/// </summary>
		public string DisplayName { get; set; }

		/// <summary>
		/// States whether the contraint for the number of results per page is the default constraint
		/// I.e: Sometimes, could be (but not always) - DisplayName = 21, IsDefault = true
		/// </summary>
		public string IsDefault { get; set; }

		/// <summary>
		/// Indicates whether the current sleected page size was selected ...
		/// </summary>
		public string Selected { get; set; }

		/// <summary>
		/// The actual value of hte setting
		/// </summary>
		public string Value { get; set; }
    }
}
