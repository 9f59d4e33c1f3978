using System.Collections.Generic;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
	/// <summary>
	/// Holds the departments, price filter and storefront of a storefront page
	/// </summary>
	public class StoreFrontCollection
	{
		/// <summary>
		/// Departments, price filter and storefront all start null, so callers must check them
		/// before use.
		/// </summary>
		public List<Department> Departments { get; set; }
		public PriceFilter PriceFilter { get; set; }
		public StoreFront StoreFront { get; set; }
	}
}
