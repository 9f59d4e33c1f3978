using System.Collections.Generic;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
	/// <summary>
	/// Holds the price filter options to be used in the Filters Popup
	/// </summary>
	public class PriceFilter
	{
		public string Name { get; set; }
		public string DisplayName { get; set; }
		/// <summary>
		/// Null unless set; no empty list is created, unlike the clearance models.
		/// </summary>
		public List<FilterOptions> FilterOptions { get; set; }
	}
}
