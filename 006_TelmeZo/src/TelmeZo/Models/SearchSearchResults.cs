using System.Collections.Generic;
using Newtonsoft.Json;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
	/// <summary>
	/// Only Items starts non-null; BannerContent and every base URL stay null unless the response
	/// carries them. The base URLs are kept as plain strings, and nothing here combines them with
	/// an item's image name, so a change to their format does not reach image paths through this
	/// class.
	/// </summary>
	public class SearchSearchResults
	{
		/// <summary>
		/// This is banner content that can be inserted at certain intervals in the number of serahc results
		/// </summary>
		public BannerContent BannerContent { get; set; }

		/// <summary>
		/// Holds Actual Items from the search, paginated and sorted
		/// </summary>
		public List<SearchItem> Items { get; set; } = new List<SearchItem>();

		/// <summary>
		/// The base url for BHF search results - this is not used in the app at present -herecause, our greneric ImageLOader control constructs the image resource path  from the seasrch image urk organised by SearchImageBaseUrl and Image (file name)
		/// </summary>
		public string BaseUrl { get; set; }

		/// <summary>
		/// The file server search image base url - NOT used at present
		/// </summary>
		public string SearchImageBaseUrl { get; set; }

		/// <summary>
		/// Not used at present, but could come later
		/// </summary>
		public string SearchImageHighResBaseUrl { get; set; }

		/// <summary>
		/// Not used at all yet
		/// </summary>
		public string SearchImageLowResBaseUrl { get; set; }

		/// <summary>
		/// Not used at preset, but could come in the future
		/// </summary>
		public string SwatchImageBaseUrl { get; set; }

		/// <summary>
		/// Not used at present
		/// </summary>
		public string SwatchImageHighResBaseUrl { get; set; }

		/// <summary>
		/// Not used atr present, but could be used in the future
		/// </summary>
		public string StudioShotBaseUrl { get; set; }
	}
}
