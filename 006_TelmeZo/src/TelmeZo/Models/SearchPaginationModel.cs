using System.Collections.Generic;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
    /// <summary>
    /// One page of search results: where it comes from, its items and whether it is loading or
    /// loaded.
    /// </summary>
    public class SearchPaginationModel
    {
        public string apiURL { get; set; }
        public List<SearchItem> items { get; set; } = new List<SearchItem>();
        public bool loading { get; set; }
        public bool loaded { get; set; }
    }
}
