/*
 * Turns CMS links into values the app can use: a catalogue API URL or a decoded keyword, a
 * matching storefront id, and a readable link recovered from encoded drag-and-drop markup.
 * Country, language, base API URL and the storefront list are read from the static
 * ClientSession.Current at call time, not injected.
 */
using System;
using System.Linq;
using System.Net;
using TelmeZo.Extensions;
using TelmeZo.Models;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TelmeZo.Enumerations;

namespace TelmeZo.Services.CmsUrl
{ 
    public class CmsUrlProvider : ICmsUrlProvider
    {
        /// <summary>
        /// Requires ClientSession.Current.Country and its SelectedLanguage to be non-null; only the
        /// codes fall back to gb and en-gb. The search type picks the marker (sale, clearance, or
        /// shop by default), and the text after the marker's first occurrence is appended to the
        /// matching catalogue endpoint.
        /// </summary>
        public string GetCMSCategoryUrl(string url, SearchType searchType = SearchType.Category)
        {
            var countryCode = ClientSession.Current.Country.CountryCode ?? "gb";
            var languageCode = ClientSession.Current.Country.SelectedLanguage.LanguageCode ?? "en-gb";

            var productApiEndpoint = $"{ClientSession.Current.ApplicationSettingsProvider.BaseApiUrl}/catalogue/v3/{countryCode}/{languageCode}/category/";
            var saleApiEndpoint = $"{ClientSession.Current.ApplicationSettingsProvider.BaseApiUrl}/catalogue/v3/{countryCode}/{languageCode}/sale/";
            var clearanceApiEndpoint = $"{ClientSession.Current.ApplicationSettingsProvider.BaseApiUrl}/catalogue/v3/{countryCode}/{languageCode}/clearance/";

            string[] urlParts = null;

            // Example: .../sale/search?w=dress becomes the sale endpoint plus
            // search?keyword=dress; text after a second /sale/ is dropped by the split.
            if (searchType == SearchType.SaleKeyword || searchType == SearchType.SaleCategory)
            {
                urlParts = url.Split(new[] { "/sale/" }, StringSplitOptions.None);
                if (!string.IsNullOrEmpty(urlParts.ElementAtOrDefault(1)))
                {
                    return saleApiEndpoint + urlParts.ElementAtOrDefault(1)?.Replace("search?w=", "search?keyword=");
                }
            }
            else if (searchType == SearchType.ClearanceKeyword || searchType == SearchType.ClearanceCategory)
            {
                urlParts = url.Split(new[] { "/clearance/" }, StringSplitOptions.None);
                if (!string.IsNullOrEmpty(urlParts.ElementAtOrDefault(1)))
                {
                    return clearanceApiEndpoint + urlParts.ElementAtOrDefault(1)?.Replace("search?w=", "search?keyword=");
                }
            }
            else if (searchType == SearchType.Keyword)
            {
                // Returns the URL-decoded text between w= and &, not a URL, and never null; this
                // branch never reaches the failure log.
                return WebUtility.UrlDecode(url.SubstringBetween("w=", "&")) ?? string.Empty;
            }
            else
            {
                // Example: .../shop/women/dresses becomes the category endpoint plus
                // women/dresses.
                urlParts = url.Split(new[] { "/shop/" }, StringSplitOptions.None);
                if (!string.IsNullOrEmpty(urlParts.ElementAtOrDefault(1)))
                {
                    return productApiEndpoint + urlParts.ElementAtOrDefault(1);
                }
            }

            // Reached when the marker is missing or nothing follows it; the URL is logged and null
            // is returned, so callers must check for null.
            IoCContainer.Current.Resolve<IAppCenterLoggingProvider>().Error(url, "UrlHelper - Invalid CMS Category Url");
            return null;
        }

        /// <summary>
        /// Prefers a "pageId":"..." value inside the text, otherwise the path and query of an
        /// absolute URL; a relative or malformed URL yields empty. Both the slash form and an id
        /// joined with -- are matched case-insensitively, returning the list's own spelling.
        /// Example: host/women/dresses gives women/dresses and women--dresses, which match an entry
        /// Women--Dresses. A query string stays in the path and prevents a match.
        /// </summary>
        public string GetCMSStorefront(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return string.Empty;
            }

            var matchedUrlString = url.SubstringBetween("\"pageId\":\"", "\"");

            if (!matchedUrlString.IsNullOrEmpty())
            {
                url = matchedUrlString;
            }
            else
            {
                try
                {
                    var uri = new Uri(url);
                    url = uri.PathAndQuery;
                }
                catch (UriFormatException)
                {
                    return string.Empty;
                }
            }

            url = url.Trim('/');
            var id = url.Replace("/", "--");

            var cmsStorefront = ClientSession.Current.AppConfig?
                                             .AvailableCMSStorefronts?
                                             .FirstOrDefault(s =>
                                                                 id.Equals(s, StringComparison.OrdinalIgnoreCase) ||
                                                                 url.Equals(s, StringComparison.OrdinalIgnoreCase)
                                                            ) ??
                              string.Empty;

            // Only the exact, case-sensitive entry homepage maps to empty, so callers see it as no
            // storefront.
            if (string.Equals(cmsStorefront, "homepage"))
            {
                cmsStorefront = string.Empty;
            }

            return cmsStorefront;
        }

        public string DecodeDragAndDropLink(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }

            url = WebUtility.UrlDecode(url);

            if (url.Contains("<!--CM") && url.Contains("CM-->"))
            {
                try
                {
                    var isUriCreated  = Uri.TryCreate(url, UriKind.Absolute, out var uri) ;
                    
                    if (uri != null)
                    {
                        var path      = uri.LocalPath;
                        var paramList = path.Split(',')
                                            .FirstOrDefault(s =>
                                            {
                                                return s.ToLower()
                                                        .Contains("pageid");
                                            });

                        path = paramList?.Split(':')
                                        .LastOrDefault()?.Replace("\"", string.Empty)?.Replace("--", "/");

                        if (!string.IsNullOrEmpty(path))
                        {
                            url = $"{uri.Scheme}://{uri.Host}/{path}";
                        }
                    }
                }
                catch (Exception e)
                {
                    // ignored
                }
            }

            return url;
        }
    }
}
