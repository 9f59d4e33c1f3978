using System.Collections.Generic;
using Newtonsoft.Json;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
	// (.Net Core 2.2) This class is based on the JSON data returned from the Clearance Sale Store front page request.
	public class ClearanceSaleResponse
	{
		/// <summary>
		/// Uses ClearanceDepartment, not Department; ClearanceSaleStoreFront holds the shared
		/// Department list instead.
		/// </summary>
		public List<ClearanceDepartment> Departments { get; set; } = new List<ClearanceDepartment>();

		public HomePageContentStorefront Storefront { get; set; }
	}
}
