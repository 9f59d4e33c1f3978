using TotalPlatformCommon.Shared.Enumerations;
using TelmeZo.Enumerations;

namespace TelmeZo.Services.CmsUrl
{
    /// <summary>
    /// From CMS the links are output as follows.
    /// <example>
    ///     /nextweb/storefront/{CMS ID}
    ///     And for categories.
    ///     /nextweb/category/{department}/{category Name}
    /// </example>
    /// We need to be able to decode this link to get the url we can use.
    /// </summary>
    public interface ICmsUrlProvider {        
        /// <summary>
        /// Without a searchType argument, the call uses the product search type.
        /// </summary>
        string GetCMSCategoryUrl(string url, SearchType searchType = SearchType.API_SEARCH_TYPE_PRODUCT);
        string GetCMSStorefront(string url);
        /// <summary>
        /// All three methods take the link as it comes from CMS and return a usable URL.
        /// </summary>
        string DecodeDragAndDropLink(string url);
    }
}
