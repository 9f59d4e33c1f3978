using System.Collections.Generic;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
	// (Dotnet Core 2.2) Class for the Clearance Sale Store front page request.
	public class ClearanceSaleStoreFront
	{
		public HomePageContentStorefront Storefront { get; set; }
		/// <summary>
		/// Holds the shared Department model, not the ClearanceDepartment list used by
		/// ClearanceSaleResponse.
		/// </summary>
		public List<Department> Departments { get; set; }
	}
}
