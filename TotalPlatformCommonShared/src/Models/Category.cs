using System.Collections.Generic;

namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// A navigation category; categories nest, and sale/clearance categories bring their sub categories and filters.
    /// </summary>
    public class Category
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Url { get; set; }
        public string ApiUrl { get; set; }
        public string NavType { get; set; }
        public string DepartmentImage { get; set; }
        public List<Category> Categories { get; set; }
        public List<SubCategory> SubCategories { get; set; }
        public List<SearchFilter> SearchFilter { get; set; }
    }
}
