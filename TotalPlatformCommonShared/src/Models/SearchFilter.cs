using System.Collections.Generic;

namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// A filter of search results with its options.
    /// </summary>
    public class SearchFilter
    {
        public List<FilterOption> FilterOptions { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public bool Display { get; set; }
        public string BaseUrl { get; set; }
        public bool IsStockRelatedFilter { get; set; }
    }
}
