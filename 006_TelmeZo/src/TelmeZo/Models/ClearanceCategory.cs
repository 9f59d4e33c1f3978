/*
 * Describes a clearance category with its API URL, display name, new-in flag, search filters and
 * subcategories; both lists start empty rather than null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TelmeZo.Models
{
	public class ClearanceCategory
	{
		public string ApiUrl { get; set; }

		public string Name { get; set; }

		public bool NewIn { get; set; }

		public string DisplayName { get; set; }

		public List<ClearanceSearchFilter> SearchFilter { get; set; } = new List<ClearanceSearchFilter>();

		public List<ClearanceSubCategory> SubCategories { get; set; } = new List<ClearanceSubCategory>();
	}
}
