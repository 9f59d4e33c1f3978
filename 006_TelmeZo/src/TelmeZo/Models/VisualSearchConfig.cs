/*
 * Visual search configuration, nested as departments, then categories, then each category's
 * content and its wild search settings.
 */
using System.Collections.Generic;

namespace TelmeZo.Models
{
    public class VisualSearchConfig
    {
        public List<VisualSearchDepartment> VisualSearchDepartments { get; set; }
    }

    public class VisualSearchDepartment
    {
        public List<VisualSearchCategory> VisualSearchCategories { get; set; }
        public string TileImageUrl { get; set; }
        public string HeaderImageUrl { get; set; }
        public string DepartmentName { get; set; }
    }

    /// <summary>
    /// A category with an internal name, a display name and its content.
    /// </summary>
    public class VisualSearchCategory
    {
        public string CategoryName { get; set; }
        public string CategoryDisplayName { get; set; }
        public VisualSearchCategoryContent CategoryContent { get; set; }
    }

    public class VisualSearchCategoryContent
    {
        public int CategoryId { get; set; }
        public VisualSearchWildSearchConfig WildSearchConfig { get; set; }
    }

    /// <summary>
    /// Five integer ratios, one for each search module.
    /// </summary>
    public class VisualSearchWildSearchConfig
    {
        public int ColourModuleRatio { get; set; }
        public int DeepModuleRatio { get; set; }
        public int MotifModuleRatio { get; set; }
        public int TextureModuleRatio { get; set; }
        public int ShapeModuleRatio { get; set; }
    }
}
