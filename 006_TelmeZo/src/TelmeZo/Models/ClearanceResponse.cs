/*
 * Groups a clearance item with its currency and SEO data from one response.
 */
using Newtonsoft.Json;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
	public class ClearanceResponse
	{
		public ClearanceItemInfo ClearanceItemInfo { get; set; }

		public Currency Currency { get; set; }

		public SEO SEO { get; set; }
	}
}
