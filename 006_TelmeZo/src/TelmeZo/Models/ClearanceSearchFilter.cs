/*
 * Names a clearance search filter and lists its options, starting with an empty list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TelmeZo.Models
{
	public class ClearanceSearchFilter
	{
		public string DisplayName { get; set; }

		public string Name { get; set; }

		public List<ClearanceFilterOption> FilterOptions { get; set; } = new List<ClearanceFilterOption>();
	}
}
