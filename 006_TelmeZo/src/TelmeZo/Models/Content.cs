using System.Collections.Generic;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
    /// <summary>
    /// The catalogue content of a product page or item: the department / collection / story /
    /// spread tree that leads to its shots, its style and its media.
    /// </summary>
    public class Content
    {
        public string ProductName { get; set; }
        public List<Department> Departments { get; set; }
        public Style Style { get; set; }
        public Media Media { get; set; }
        /// <summary>
        /// Set when the request for the content failed.
        /// </summary>
        public bool RequestFailed { get; set; }
    }
}
