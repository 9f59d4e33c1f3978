/*
 * Describes one clearance subcategory: its names, API URL and a new-in flag.
 */
using Newtonsoft.Json;

namespace TelmeZo.Models
{
	public class ClearanceSubCategory
	{
		public string ApiUrl { get; set; }

		public string DisplayName { get; set; }

		public string Name { get; set; }

		public bool NewIn { get; set; }
	}
}
