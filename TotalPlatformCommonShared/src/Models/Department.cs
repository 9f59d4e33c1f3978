using System.Collections.Generic;
using TelmeZo.Models;

namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// A primary navigation department with its categories, collections and header info.
    /// </summary>
    public class Department
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Url { get; set; }
        public string ApiUrl { get; set; }
        public string TextColor { get; set; }
        public string DepartmentImage { get; set; }
        public bool NewInEnabled { get; set; }
        public NavHeaderInfo NavHeaderInfo { get; set; }
        public List<Category> Categories { get; set; }
        public List<Collection> Collections { get; set; }
        public List<MissionBlock> MissionBlocks { get; set; }
        public List<SecondaryNavigationItem> SecondaryNavigationItems { get; set; }

        /// <summary>
        /// The department's landing page, once loaded.
        /// </summary>
        public Homepage HomePageData { get; set; }

        /// <summary>
        /// The primary navigation shows the display name when the back end gives one, else the name.
        /// </summary>
        public string GetDisplayNameForPrimaryNav()
        {
            return string.IsNullOrWhiteSpace(DisplayName) ? Name : DisplayName;
        }

        /// <summary>
        /// The sale department is recognised by its name or url.
        /// </summary>
        public bool IsSaleDepartment()
        {
            return (Name ?? string.Empty).ToLower().Contains("sale") || (Url ?? string.Empty).ToLower().Contains("sale");
        }

        /// <summary>
        /// The clearance department is recognised by its name or url.
        /// </summary>
        public bool IsClearanceDepartment()
        {
            return (Name ?? string.Empty).ToLower().Contains("clearance") || (Url ?? string.Empty).ToLower().Contains("clearance");
        }

        public bool IsSaleClearanceDepartment()
        {
            return IsSaleDepartment() || IsClearanceDepartment();
        }
    }
}
