using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using TotalPlatformCommon.Shared.Enumerations;
using TelmeZo.Enumerations;

namespace TelmeZo.Models
{
	/// <summary>
	/// This is the API Search Configuration for in-app searhi and filtering
	/// </summary>
	public class SearchSearchConfiguration
	{
		/// <summary>
		/// This is the Api Domain - NOT used arpp currently
		/// </summary>
		public string ApiDomain { get; set; }

		/// <summary>
		/// The search term entered into a free text search term box, when searching by phrases, etc
		/// </summary>
		public string FreeTextSearchTerm { get; set; }

		/// <summary>
		/// The current result page (the results beibng displayed now)
		/// </summary>
		public string PageIndex { get; set; }

		/// <summary>
		/// The total number of search result pages - could be used/exposes to user - NOT used app currently
		/// </summary>
		public string PageTotal { get; set; }

		/// <summary>
		/// The Department the search term is contextualised by
		/// </summary>
		public ClearanceDepartment Department { get; set; }
		
		/// <summary>
		/// The Category the search term is contextualised by
		/// </summary>
		public ClearanceCategory Category { get; set; }

		/// <summary>
		/// The search term
		/// </summary>
		public string SearchTerm { get; set; }

		/// <summary>
		/// The total number of results
		/// </summary>
		public string TotalResults { get; set; }

		/// <summary>
		/// A Search Dislcaimer - not used in the app at present
		/// </summary>
		public string Disclaimer { get; set; }

		/// <summary>
		/// The last time the search was updated
		/// </summary>
		public string LastUpdated { get; set; }

		/// <summary>
		/// The Welvalin Page that should be displayed from the API
		/// </summary>
		public Page WelvalinPage { get; set; }

		/// <summary>
		/// The Previous Page that are results were fetched from 
		/// </summary>
		public Page PreviousPage { get; set; }

		/// <summary>
		/// The Current Page that are results were fetched from
		/// </summary>
		public Page CurrentPage { get; set; }

		/// <summary>
		/// URL For clearing search filters/clearing search
		/// </summary>
		public Page ClearedFiltersPage { get; set; }

		/// <summary>
		/// An options results constraint - NOT used in the app currently
		/// </summary>
		public bool IsBrandedResults { get; set; }

		/// <summary>
		/// Indiccates whether the layout for the search results are l=displauyed with Portrait OR Landscape orientation - set by the API at present, but could be allowed to be changed by the user in the future
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		public Orientation Layout { get; set; }

		/// <summary>
		/// Indicates whether the search result were search type Learnt, predictive, free-text
		/// </summary>
		public SearchType SearchType { get; set; }

		/// <summary>
		/// A Search Result Page can display a variety of results per page.  At present, this is unchangeable by the user, but could be in the future
		/// </summary>
		public List<SearchResultsPerPage> SearchResultsPerPage { get; set; } = new List<SearchResultsPerPage>();

		/// <summary>
		/// A Search Result Page has a number of search result criteria that can be used to chande the apperance of the search results content.
		/// The Sort types are: Criteria {NONE|PRICE|BRAND|GENDER|TYPE|COLOR}, direction {ASC|DESC}
		/// </summary>
		public List<SearchResultsSortBy> SearchResultsSortBy { get; set; } = new List<SearchResultsSortBy>();
	}
}
