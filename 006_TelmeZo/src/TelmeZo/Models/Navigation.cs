/*
 * Wraps the list of departments used for navigation.
 */
using System.Collections.Generic;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
    public class Navigation
    {
        public List<Department> Departments { get; set; }
    }
}
