/*
 * Wraps the single clearance item returned in a clearance response.
 */
using Newtonsoft.Json;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
	public class ClearanceItemInfo
	{
		public ClearanceItemInfoItem Item { get; set; }
	}
}
