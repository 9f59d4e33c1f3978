/*
 * Fetches catalogue data for the app, such as configuration, navigation, homepages, items, search
 * results, reviews, size guides and CMS HTML, from a catalogue API scoped by country and language.
 * ResetService builds the base address on the inherited request handler. Most fetches then pass a
 * relative path through the protected GetAsync, which adds device, site map, batch and content
 * version query parameters taken from the client session before the handler deserializes the JSON.
 * GetHtmlHomepageAsync and GetCMSHtml build absolute URLs and send raw requests instead, so they
 * skip those parameters. The client session is resolved lazily from the IoC container and then
 * reused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeZo.Configuration;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.Models.AZBrands;
using TelmeZo.Models.SBChairs;
using TelmeZo.Services.Interfaces;
using TelmeZo.Configuration;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Configuration;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TelmeZo.Models.SizeGuide;
using Newtonsoft.Json;

namespace TelmeZo.Services
{
    public class CatalogueService : BaseService, ICatalogueService, ITPCatalogueProvider
    {
        /// <summary>
        /// Used only by ResetService; GetHtmlHomepageAsync, GetCMSHtml and
        /// GetApiUrlFromCanonicalUrl write "/catalogue/v3" into their own strings, so changing this
        /// value does not reach them.
        /// </summary>
        private const string ApiVersion = "v3";

        private readonly IDateTimeProvider dateTimeProvider;
        private readonly IDeviceDetail deviceDetail;
        
        /// <summary>
        /// Reflects whatever base address ResetService last set on the handler, which is what the
        /// relative paths below resolve against.
        /// </summary>
        public Uri BaseAddress => apiRequestHandler.BaseAddress;

        /// <summary>
        /// Backing field for the lazily resolved session; null until the clientSession property is
        /// first read.
        /// </summary>
        private ClientSession clientSessionHolder;

        public CatalogueService()
        {
            dateTimeProvider = IoCContainer.Current.Resolve<IDateTimeProvider>();
            deviceDetail = IoCContainer.Current.Resolve<IDeviceDetail>();
        }

        /// <summary>
        /// Rebuilds the handler with the current CountryCode and LanguageCode, so the relative
        /// paths below only reach the right catalogue once this has run. For example, country "gb"
        /// and language "en" give a base ending "/catalogue/v3/gb/en/".
        /// </summary>
        public void ResetService()
        {
            InitBaseApiUrl();
            InitializeApiRequestHandler(
                $"{BaseApiUrl}/catalogue/{ApiVersion}/{CountryCode}/{LanguageCode}/",
                BuildConfiguration.ConfigAPIKey);
        }

        /// <summary>
        /// Resolved once and cached. The cast to the concrete ClientSession throws
        /// InvalidCastException if the container returns some other IClientSession implementation.
        /// </summary>
        private ClientSession clientSession
        {
            get => clientSessionHolder ??= (ClientSession)IoCContainer.Current.Resolve<TotalPlatformCommon.Shared.Providers.IClientSession>();
        }

        /// <summary>
        /// Gathers screen, OS and app version details for the query string. The rnd value is the
        /// day of the year plus the year, so it changes from one day to the next within a year and
        /// the URL differs day by day.
        /// </summary>
        public async Task<ApplicationConfiguration> GetApplicationConfigurationAsync()
        {
            DateTime time = dateTimeProvider.Now;
            string devicePlatform = this.deviceDetail?.Device?.DeviceOSName;
            string deviceModel = this.deviceDetail?.Device?.DeviceModel;
            string consumerVersion = this.deviceDetail?.Client.ApiConsumerVersion;
            string deviceOSVersion = this.deviceDetail?.Device?.DeviceOSVersion;
            var pixelDensityX = ((int)this.deviceDetail?.Device?.Screen?.Xdpi).ToString();
            var pixelDenstiyY = ((int)this.deviceDetail?.Device?.Screen?.Ydpi).ToString();
            var screenWidth = this.deviceDetail?.Device?.Screen?.Width;
            var screenHeight = this.deviceDetail?.Device?.Screen?.Height;
            // Goes through the local GetAsync, so the DeviceType, siteMapId, batchId and
            // contentVersion parameters are appended after this query string.
            return await GetAsync<ApplicationConfiguration>(
                $"CatalogueConfig/ApplicationConfig?Platform={devicePlatform}&DeviceID={deviceModel}&ConsumerVersion={consumerVersion}&OSVersion={deviceOSVersion}&PixelDensityX={pixelDensityX}&PixelDensityY={pixelDenstiyY}&ScreenWidth={screenWidth}&ScreenHeight={screenHeight}&rnd={time.DayOfYear + time.Year}");
        }

        /// <summary>
        /// Adds the experimental collections parameter only when the list has entries. They are
        /// comma-joined and then URL-encoded, so ["a","b"] is sent as "a%2Cb".
        /// </summary>
        public Task<ContentConfiguration> GetContentConfigurationAsync(string consumer, IReadOnlyList<string> activeCollections)
        {
            string consumerVersion = this.deviceDetail.Client.ApiConsumerVersion;
            string oSVersion = this.deviceDetail.Device.DeviceOSVersion;
            DateTime time = dateTimeProvider.Now;
            string experimentalFeatureQs = string.Empty;
            if (activeCollections is not null && activeCollections.Any())
            {
                experimentalFeatureQs = $"&ExperimentalFeatureCollections={WebUtility.UrlEncode(string.Join(",", activeCollections))}";
            }
            return GetAsync<ContentConfiguration>(
                $"CatalogueConfig/ContentConfig?Consumer={consumer}&ConsumerVersion={consumerVersion}&OSVersion={oSVersion}&rnd={time.DayOfYear + time.Year}{experimentalFeatureQs}");
        }

        /// <summary>
        /// Skips the local GetAsync and hands back the raw response unparsed. The trailing true
        /// sits in the noCache position of the SendRequestAsync wrapper at the end of this class.
        /// Consumer and showDate are added only when the app settings hold non-empty values.
        /// </summary>
        public Task<HttpResponseMessage> GetHtmlHomepageAsync()
        {
            var consumerPathAppend = !string.IsNullOrEmpty(appSettingsProvider.Consumer) ? ("&consumer=" + appSettingsProvider.Consumer) : string.Empty;
            var showDateAppend = !string.IsNullOrEmpty(appSettingsProvider.ShowDate) ? ("&showDate=" + appSettingsProvider.ShowDate) : string.Empty;
            return apiRequestHandler.SendRequestAsync(ApiRequestHandler.RequestType.Get, appSettingsProvider.BaseApiUrl + "/catalogue/v3" + "/" + CountryCode + "/" + LanguageCode + "/content/CmsHtmlHomePage?CmsEnvironmentBaseUrl=" + clientSession.CMSWebViewContentURL + "&deviceType=mobile" + consumerPathAppend + showDateAppend, null, false, null, false, true);
        }

        /// <summary>
        /// Returns the response body as a string, or an empty string when the response is null or
        /// has a non-success status. It uses the same URL pattern and noCache flag as
        /// GetHtmlHomepageAsync, plus pageId.
        /// </summary>
        public async Task<string> GetCMSHtml(string pageId)
        {
            string content = string.Empty;
            var consumerPathAppend = !string.IsNullOrEmpty(appSettingsProvider.Consumer) ? ("&consumer=" + appSettingsProvider.Consumer) : string.Empty;
            var showDateAppend = !string.IsNullOrEmpty(appSettingsProvider.ShowDate) ? ("&showDate=" + appSettingsProvider.ShowDate) : string.Empty;
            var response = await apiRequestHandler.SendRequestAsync(ApiRequestHandler.RequestType.Get, appSettingsProvider.BaseApiUrl + "/catalogue/v3" + "/" + CountryCode + "/" + LanguageCode + "/content/GetCMSHtml?pageId=" + pageId + "&CmsEnvironmentBaseUrl=" + clientSession.CMSWebViewContentURL + "&deviceType=mobile" + consumerPathAppend + showDateAppend, null, false, null, false, true);
            if (response?.IsSuccessStatusCode == true)
            {
                content = await response.Content?.ReadAsStringAsync();
            }
            return content;
        }

        /// <summary>
        /// cmsAppend is inserted verbatim right after the consumer value, so it must carry its own
        /// leading "&amp;". showDate is sent only when it is non-empty.
        /// </summary>
        public Task<Homepage> GetAppHomePageAsync(string showDate, string cmsAppend)
        {
            string consumer = deviceDetail.Client.ApiConsumer;
            var time = dateTimeProvider.Now;
            if (showDate.IsNullOrEmpty())
            {
                return GetAsync<Homepage>($"content/CmsHomePage?consumer={consumer}{cmsAppend}&rnd={time.DayOfYear + time.Year}");
            }

            return GetAsync<Homepage>($"content/CmsHomePage?consumer={consumer}{cmsAppend}&showDate={showDate}&rnd={time.DayOfYear + time.Year}");
        }

        /// <summary>
        /// The filter passes only the root "Navigation" property to deserialization, not the whole
        /// body. The secondary and tertiary navigation calls use the same filter.
        /// </summary>
        public Task<Navigation> GetPrimaryNavigationAsync()
        {
            return GetAsync<Navigation>(
                "navigation",
                nav => nav["Navigation"]);
        }

        /// <summary>
        /// department.ApiUrl must not already hold a query string, because "?Consumer=" is appended
        /// directly to it.
        /// </summary>
        public Task<Navigation> GetSecondaryNavigationAsync(Department department)
        {
            string consumer = this.clientSession?.AppConfig?.Consumer;
            consumer = "iPhone";
            return GetAsync<Navigation>(
                department.ApiUrl + "?Consumer=" + consumer + "&UseNewSale=true",
                nav => nav["Navigation"]);
        }

        public Task<Navigation> GetTertiaryNavigationAsync(Category category)
        {
            return GetAsync<Navigation>(
                category.ApiUrl,
                nav => nav["Navigation"]);
        }

        public Task<Homepage> GetDepartmentLandingPageForDepartmentAsync(string departmentUrl)
        {
            return GetAsync<Homepage>("content" + departmentUrl);
        }
        /// <summary>
        /// itemCode is placed in the path unencoded, so a code containing "/" would change the
        /// route.
        /// </summary>
        public Task<ItemResponse> GetItemOptionsFromItemCodeAsync(string itemCode)
        {
            return GetAsync<ItemResponse>(
                $"item/{itemCode}/stockoptions");
        }

        public Task<ItemResponse> GetItemOptionsFromItemCodeWithLinkedItemAsync(string itemCode, string optionNo)
        {
            return GetAsync<ItemResponse>(
                $"item/{itemCode}/{optionNo}/stockOptionsWithLinkedItem");
        }

        /// <summary>
        /// Uses the same item endpoint as GetShotsFromItemCodeAsync but keeps the whole "Content"
        /// node.
        /// </summary>
        public Task<Content> GetContentFromItemCodeAsync(string itemCode)
        {
            // Only this item request passes pre-process tasks and the lorvetecInclude flag set to
            // true.
            return GetAsync<Content>(
                $"item/{itemCode}",
                response => response["Content"],
                null,
                false,
                apiRequestHandler.BuildPreProcessTasks(null),
                true);
        }

        /// <summary>
        /// The token path takes the first element at each level, so only the shots of the first
        /// department, collection, story and spread are returned.
        /// </summary>
        public Task<List<Shot>> GetShotsFromItemCodeAsync(string itemCode)
        {
            return GetAsync<List<Shot>>(
                $"item/{itemCode}",
                response => response.SelectToken("Content.Departments[0].Collections[0].Stories[0].Spreads[0].Shots"),
                null,
                false);
        }

        /// <summary>
        /// The fourth argument, true, is followRedirect. All the search methods below set it.
        /// </summary>
        public Task<SearchResponse> GetSearchResultsByCategory(string apiUrl)
        {
            return GetAsync<SearchResponse>(
                apiUrl,
                response => response["SearchResponse"],
                null,
                true);
        }

        public Task<SearchResponse> GetSearchResultsByKeyword(string apiUrl)
        {
            return GetAsync<SearchResponse>(
                apiUrl,
                response => response["SearchResponse"],
                null,
                true);
        }

        /// <summary>
        /// Appends "&amp;UseNewSale=true" with "&amp;", so apiUrl must already contain a query
        /// string.
        /// </summary>
        public Task<SearchResponse> GetClearanceSearchResultsByKeyword(string apiUrl)
        {
            return GetAsync<SearchResponse>(
               apiUrl + "&UseNewSale=true",
               response => response["SearchResponse"],
               null,
               true);
        }
        /// <summary>
        /// Builds a relative path from scratch. For example, keyword "red" with no filters gives
        /// "clearance/search?Keyword=red&amp;UseNewSale=true". Keyword and filters are inserted
        /// without URL encoding.
        /// </summary>
        public Task<SearchResponse> GetClearanceSearchResultsByKeyword(string keyword, string filters)
        {
            string apiUrl = $"clearance/search?Keyword={keyword}";
            if (!string.IsNullOrEmpty(filters))
            {
                apiUrl += $"&filters={filters}";
            }
            apiUrl += "&UseNewSale=true";
            return GetAsync<SearchResponse>(
               apiUrl,
               response => response["SearchResponse"],
               null,
               true);
        }

        public Task<SearchResponse> GetClearanceSearchResultsByCategory(string apiUrl)
        {
            return GetAsync<SearchResponse>(
               apiUrl + "&UseNewSale=true",
               response => response["SearchResponse"],
               null,
               true);
        }

        public Task<SearchResponse> GetSaleSearchResultsByKeyword(string apiUrl)
        {
            return GetAsync<SearchResponse>(
               apiUrl + "&UseNewSale=true",
               response => response["SearchResponse"],
               null,
               true);
        }
        /// <summary>
        /// Mirrors the clearance keyword search against the sale path, for example
        /// "sale/search?Keyword=red&amp;filters=x&amp;UseNewSale=true".
        /// </summary>
        public Task<SearchResponse> GetSaleSearchResultsByKeyword(string keyword, string filters)
        {
            string apiUrl = $"sale/search?Keyword={keyword}";
            if (!string.IsNullOrEmpty(filters))
            {
                apiUrl += $"&filters={filters}";
            }
            apiUrl += "&UseNewSale=true";
            return GetAsync<SearchResponse>(
               apiUrl,
               response => response["SearchResponse"],
               null,
               true);
        }
        /// <summary>
        /// Unlike the clearance category variant, this one passes apiUrl through without the
        /// UseNewSale flag.
        /// </summary>
        public Task<SearchResponse> GetSaleSearchResultsByCategory(string apiUrl)
        {
            return GetAsync<SearchResponse>(
                apiUrl,
                response => response["SearchResponse"],
                null,
                true);
        }

        /// <summary>
        /// Normalizes the reference to a single slash after "content", so "abc" and "/abc" both
        /// become "content/abc".
        /// </summary>
        public string GetProductPageApiPath(string pageReference)
        {
            if (!pageReference.StartsWith("/"))
            {
                return "content/" + pageReference;
            }
            else
            {
                return "content" + pageReference;
            }

        }

        public Task<Content> GetProductPage(string pageReference)
        {
            string apiUrl = GetProductPageApiPath(pageReference);

            return GetAsync<Content>(
                apiUrl,
                filter => filter["Content"]);
        }

        public Task<Content> GetSpreadPageAsync(string url)
        {
            return GetAsync<Content>(
                url,
                filter => filter["Content"]);
        }

        /// <summary>
        /// TrimStart removes every leading slash, so "//a/b" becomes "a/b" before it is placed in
        /// the Url parameter. With a null filter the whole body is deserialized.
        /// </summary>
        public Task<SofaDataResponse> GetSBCContent(string apiUrl)
        {
            apiUrl = apiUrl.TrimStart('/');
            string getUrl = "content/GetSBCContent/?Url=" + apiUrl;
            return GetAsync<SofaDataResponse>(
                getUrl,
                null);
        }

        /// <summary>
        /// Makes a request only when the session's country code is exactly "gb", since the
        /// comparison is case-sensitive. Otherwise it returns an already completed task with null,
        /// so callers must handle a null navigation.
        /// </summary>
        public Task<Navigation> GetClearanceSearchSetup()
        {
            if (this.clientSession?.Country?.CountryCode == "gb")
            {
                return GetAsync<Navigation>("clearance/setup/");

            }
            else
            {
                return Task.FromResult<Navigation>(null);
            }
        }
        
        /// <summary>
        /// Uses the same endpoint as GetClearanceSearchSetup but has no country check and
        /// deserializes into a storefront model.
        /// </summary>
        public Task<ClearanceSaleStoreFront> GetClearanceStoreFrontSetup()
        {
            return GetAsync<ClearanceSaleStoreFront>("clearance/setup/");
        }
        public Task<Navigation> GetSaleSearchSetup()
        {
            if (this.clientSession?.Country?.CountryCode == "gb")
            {
                return GetAsync<Navigation>("sale/setup/");

            }
            else
            {
                return Task.FromResult<Navigation>(null);
            }
        }
        
        public Task<ClearanceSaleStoreFront> GetSaleStoreFrontSetup()
        {
            return GetAsync<ClearanceSaleStoreFront>("sale/setup/");
        }

        /// <summary>
        /// apiUrl must be absolute, or the Uri constructor throws. Only the last path segment is
        /// kept, so ".../clearance/shoes" gives "clearance/setup/shoes". A trailing slash is kept
        /// as well, so ".../shoes/" gives "shoes/".
        /// </summary>
        public Task<Navigation> GetClearanceSubCategories(string apiUrl)
        {
            var uri = new Uri(apiUrl);
            string url = uri.Segments.Last();
            return GetAsync<Navigation>("clearance/setup/" + url);
        }

        public Task<Navigation> GetSaleSubCategories(string apiUrl)
        {
            var uri = new Uri(apiUrl);
            string url = uri.Segments.Last();
            return GetAsync<Navigation>("sale/setup/" + url);
        }

        /// <summary>
        /// Always sorts ascending with pages of 8. For example, ("P1", "Rating", 2) gives
        /// "reviews/P1?SortBy=Rating:asc&amp;PageSize=8&amp;PageNumber=2".
        /// </summary>
        public Task<ReviewResponse> GetReview(string productId, string sortBy, int pageNumber)
        {
            return GetAsync<ReviewResponse>(
                string.Format("reviews/{0}?SortBy={1}:asc&PageSize=8&PageNumber={2}", productId, sortBy, pageNumber));
        }

        /// <summary>
        /// Passes sortBy without a direction suffix and asks for the first page of 100 reviews in a
        /// single call.
        /// </summary>
        public Task<ReviewResponse> GetReview(string productId, string sortBy)
        {
            return GetAsync<ReviewResponse>(
                "reviews/" + productId + "?SortBy=" + sortBy + "&PageSize=100&PageNumber=1");
        }

        /// <summary>
        /// Every relative request in this class passes through here. The four parameters come from
        /// the session's content configuration. When ContentConfig is null, the null-conditional
        /// access yields null for siteMapId, batchId and contentVersion, and what is sent then
        /// depends on AddQueryStringParameter. The remaining arguments are forwarded unchanged.
        /// </summary>
        protected Task<T> GetAsync<T>(string requestUri, Func<JToken, JToken> filter = null,
            Action<System.Net.Http.Headers.HttpResponseHeaders, System.Net.HttpStatusCode> requireHeadersAction = null,
            bool followRedirect = false, List<Task> preProcessTasks = null, bool lorvetecInclude = false) where T : class
        {
            requestUri = apiRequestHandler.AddQueryStringParameter(requestUri, "DeviceType", "Mobile");
            requestUri = apiRequestHandler.AddQueryStringParameter(requestUri, "siteMapId", clientSession.ContentConfig?.SiteMapID.ToString());
            requestUri = apiRequestHandler.AddQueryStringParameter(requestUri, "batchId", clientSession.ContentConfig?.BatchID.ToString());
            requestUri = apiRequestHandler.AddQueryStringParameter(requestUri, "contentVersion", clientSession.ContentConfig?.ContentVersion);
            return apiRequestHandler.GetAsync<T>(requestUri, filter, requireHeadersAction, followRedirect, preProcessTasks, lorvetecInclude);
        }

        /// <summary>
        /// Follows redirects, and with no filter it deserializes the whole response body.
        /// </summary>
        public Task<BrandsResponse> GetAZBrandsContent(string apiUrl)
        {
            return GetAsync<BrandsResponse>(apiUrl,followRedirect: true);
        }

        public Task<SizingGuide> GetSizingGuide(string productCode)
        {
            return GetAsync<SizingGuide>($"SizingGuide/{productCode}");
        }

        /// <summary>
        /// Lets callers parse JSON they already hold with the same filter-then-deserialize step the
        /// handler uses for fetched responses.
        /// </summary>
        public T Deserialize<T>(string json, Func<JToken, JToken> filter)
        {
            return apiRequestHandler.Deserialize<T>(json, filter);
        }

        /// <summary>
        /// A pass-through for callers that need the raw response. Unlike GetAsync, it adds no
        /// device or content-version parameters.
        /// </summary>
        public Task<HttpResponseMessage> SendRequestAsync(ApiRequestHandler.RequestType requestType, string requestUri,
            string jsonRequest = null, bool followRedirect = false, byte[] byteArray = null, bool lorvetecInclude = false,
            bool noCache = false)
        {
            return apiRequestHandler.SendRequestAsync(requestType, requestUri, jsonRequest, followRedirect,
                byteArray, lorvetecInclude, noCache);
        }

        /// <summary>
        /// Builds an absolute URL outside the handler base address. For example, with country "gb",
        /// language "en" and "men/shoes" it gives BaseApiUrl +
        /// "/catalogue/v3/gb/en/category/men/shoes".
        /// </summary>
        public string GetApiUrlFromCanonicalUrl(string canonicalUrl)
        {
            return BaseApiUrl + "/catalogue/v3/" + CountryCode + "/" + LanguageCode + "/category/" + canonicalUrl;
        }
    }
}
