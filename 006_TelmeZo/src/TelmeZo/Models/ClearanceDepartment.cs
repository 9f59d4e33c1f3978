/*
 * Describes a clearance department with its flags, show-on setting and categories; the category
 * list starts empty, not null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
	public class ClearanceDepartment
	{
		public bool IconOnlin { get; set; }

		public string Name { get; set; }

		public bool NewIn { get; set; }

		public List<ClearanceCategory> Categories { get; set; } = new List<ClearanceCategory>();

		public DepartmentShowOn ShowOn { get; set; }
	}
}
