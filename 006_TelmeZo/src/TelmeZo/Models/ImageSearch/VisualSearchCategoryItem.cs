/*
 * Data holder pairing a VisualSearchItemType with VisualSearchCategory data, plus header text and
 * image, category search text and titles. It has no behavior.
 */
using TelmeZo.Enumerations;

namespace TelmeZo.Models.ImageSearch
{
    public class VisualSearchCategoryItem
    {
        public VisualSearchItemType Type { get; set; }
        public VisualSearchCategory CategoryData { get; set; }

        public string HeaderTitle { get; set; }
        public string HeaderImageUrl { get; set; }

        public string CategorySearchText { get; set; }

        public string CategoryTitle { get; set; }
        public string DepartmentTitle { get; set; }
    }
}
