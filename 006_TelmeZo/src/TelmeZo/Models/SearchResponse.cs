/*
 * Groups the parts of a search reply: currency, search data, SEO, storefront content and an item
 * code best-shot string.
 */
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
    public class SearchResponse
    {
        public Currency Currency { get; set; }
        public Search Search { get; set; }
        public SEO SEO { get; set; }
        public SearchResponseContent Content { get; set; }
        public string ItemCodeSearchBestShot { get; set; }
    }
}
