using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
	/// <summary>
	/// This is a Quicktoggle Item Information object
	/// </summary>
	public class Quickshop
	{
		/// <summary>
		/// Both properties start null; nothing here initialises them.
		/// </summary>
		public ItemOptionInfo MatchingItemOptionInfo { get; set; }

		public Currency Currency { get; set; }
	}
}
