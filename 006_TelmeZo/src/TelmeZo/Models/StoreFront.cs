using TotalPlatformCommon.Shared.Models;
using System.Collections.Generic;

namespace TelmeZo.Models
{
	/// <summary>
	/// Holds data for the storefront
	/// </summary>
	public class StoreFront
	{
		/// <summary>
		/// Null until set; unlike the clearance models, no empty list is created.
		/// </summary>
		public List<StorefrontContent> StorefrontContent { get; set; }
		public string Name { get; set; }
		public string Url { get; set; }
	}
}
