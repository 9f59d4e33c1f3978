using System.Linq;
using System.Threading.Tasks;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Configuration;
using TelmeZo.Models;
using System.Collections.Generic;
using System;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Net.Http;
using TelmeZo.Models.SBChairs;
using TelmeZo.Models.AZBrands;
using TelmeZo.Configuration;
using TelmeZo.Models.SizeGuide;

namespace TelmeZo.Services.Interfaces
{
    /// <summary>
    /// This service extends ITPCatalogueProvider, so implementers must also meet that contract.
    /// </summary>
    public interface ICatalogueService : ITPCatalogueProvider
    {
        T Deserialize<T>(string json, Func<JToken, JToken> filter);

        /// <summary>
        /// Unlike IApiRequestHandler.SendRequestAsync, this overload has no useAltClient parameter.
        /// </summary>
        Task<HttpResponseMessage> SendRequestAsync(ApiRequestHandler.RequestType requestType, string requestUri, string jsonRequest = null, bool followRedirect = false, byte[] byteArray = null, bool lorvetecInclude = false, bool noCache = false);
        
        System.Uri BaseAddress {
            get;
        }

        // Reset service
        void ResetService();

        /// <summary>
        /// Retreives data from API
        /// </summary>
        /// <returns>The ApplicationConfiguration asynchronous.</returns>
        Task<ApplicationConfiguration> GetApplicationConfigurationAsync();

        /// <summary>
        /// Retreives content configuration data from API
        /// </summary>
        /// <returns>The ContentConfiguration asynchronous.</returns>
        Task<ContentConfiguration> GetContentConfigurationAsync(string consumer, IReadOnlyList<string> activeCollections); 

        /// <summary>
        /// Retreives homepage from API
        /// </summary>
        /// <returns>The Homepage asynchronous.</returns>
        Task<HttpResponseMessage> GetHtmlHomepageAsync();

        /// <summary>
        /// The page is identified by pageId and the HTML is returned as a string, not as a response
        /// message.
        /// </summary>
        Task<string> GetCMSHtml(string pageId);

        /// <summary>
        /// Retreives homepage from API
        /// </summary>
        /// <returns>The Homepage asynchronous.</returns>
        Task<Homepage> GetAppHomePageAsync(string showDate, string cmsAppend);

        /// <summary>
        /// Retreives navigation data from API
        /// </summary>
        /// <returns>The Navigation asynchronous.</returns>
        Task<Navigation> GetPrimaryNavigationAsync();   

        /// <summary>
        /// Retreives navigation data from API
        /// </summary>
        /// <param name="department">Department.</param>
        /// <returns>The Navigation asynchronous.</returns>
        Task<Navigation> GetSecondaryNavigationAsync(Department department);    

        /// <summary>
        /// Retreives navigation data from API
        /// </summary>
        /// <param name="category">Category.</param>
        /// <returns>The Navigation asynchronous.</returns>
        Task<Navigation> GetTertiaryNavigationAsync(Category category);    

        /// <summary>
        /// Retreives the departmentlanding's for a specific department.
        /// </summary>
        /// <param name="departmentUrl">Department url</param>
        /// <returns>The department landing page</returns>
        Task<Homepage> GetDepartmentLandingPageForDepartmentAsync(string departmentUrl);

        /// <summary>
        /// Get Content from itemcode
        /// </summary>
        /// <returns>The content from item code asynchronously.</returns>
        Task<Content> GetContentFromItemCodeAsync(string itemCode);
        /// <summary>
        /// This returns the shots for an item code, separately from the Content returned by
        /// GetContentFromItemCodeAsync.
        /// </summary>
        Task<List<Shot>> GetShotsFromItemCodeAsync(string itemCode);
        /// <summary>
        /// Get search results by category
        /// </summary>
        /// <returns>The search results asynchronously.</returns>
        Task<SearchResponse> GetSearchResultsByCategory(string apiUrl);

        /// <summary>
        /// Get search results by keyword
        /// </summary>
        /// <returns>The search results asynchronously.</returns>
        Task<SearchResponse> GetSearchResultsByKeyword(string apiUrl);

        /// <summary>
        /// A single string argument binds here and is treated as an API URL, not as a keyword.
        /// </summary>
        Task<Models.SearchResponse> GetClearanceSearchResultsByKeyword(string apiUrl);

        /// <summary>
        /// Keyword and filters are passed separately; a call with two strings binds here.
        /// </summary>
        Task<Models.SearchResponse> GetClearanceSearchResultsByKeyword(string keyword, string filters);

        Task<Models.SearchResponse> GetClearanceSearchResultsByCategory(string apiUrl);

        /// <summary>
        /// Overload resolution is the same as for the clearance keyword methods: one string means
        /// apiUrl, two strings mean keyword and filters.
        /// </summary>
        Task<SearchResponse> GetSaleSearchResultsByKeyword(string apiUrl);

        Task<SearchResponse> GetSaleSearchResultsByKeyword(string keyword, string filters);

        Task<SearchResponse> GetSaleSearchResultsByCategory(string apiUrl);

        /// <summary>
        /// This returns the API path for a page reference; GetProductPage fetches the content for
        /// the same reference format.
        /// </summary>
        string GetProductPageApiPath(string pageReference);
        
        /// <summary>
        /// Gets the product page for provided shared reference format.
        /// =1_001I_P_FFO8185
        /// </summary>
        Task<Content> GetProductPage(string pageReference);

        /// <summary>
        /// The content of a catalogue spread (its shots and styles) from the spread's URL.
        /// </summary>
        Task<Content> GetSpreadPageAsync(string url);

        /// <summary>
        /// The sizes of an item, with their prices and stock.
        /// </summary>
        Task<ItemResponse> GetItemOptionsFromItemCodeAsync(string itemCode);

        Task<ItemResponse> GetItemOptionsFromItemCodeWithLinkedItemAsync(string itemCode, string optionNo);

        Task<ReviewResponse> GetReview(string productId, string sortBy, int pageNumber);

        Task<ReviewResponse> GetReview(string productId, string sortBy);

        /// <summary>
        /// The clearance and sale setup methods take no arguments; their sub-category methods take
        /// an apiUrl.
        /// </summary>
        Task<Navigation> GetClearanceSearchSetup();

        Task<ClearanceSaleStoreFront> GetClearanceStoreFrontSetup();

        Task<Navigation> GetSaleSearchSetup();

        Task<ClearanceSaleStoreFront> GetSaleStoreFrontSetup();

        Task<Navigation> GetClearanceSubCategories(string apiUrl);

        Task<Navigation> GetSaleSubCategories(string apiUrl);

        Task<SofaDataResponse> GetSBCContent(string apiUrl);

        Task<BrandsResponse> GetAZBrandsContent(string apiUrl);

        Task<SizingGuide> GetSizingGuide(string productCode);

        /// <summary>
        /// This converts a canonical URL into the API URL used by the search methods.
        /// </summary>
        string GetApiUrlFromCanonicalUrl(string canonicalUrl);
	}
}
