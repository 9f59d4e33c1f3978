/*
 * A secondary navigation item carrying an API URL and a page URL.
 */
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
    public class SecondaryNavigationCategoryLink : SecondaryNavigationItem
    {
        public string ApiUrl { get; set; }
        public string Url { get; set; }
    }
}
