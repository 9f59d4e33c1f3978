/*
 * Queries the store API under a path with the country segment fixed to "gb" and the configured
 * language code. ResetService does not call InitBaseApiUrl here, so it builds on whatever
 * BaseApiUrl already holds. Store types are cached locally for ten days. The other lookups go
 * straight to the request handler.
 */
using System;
using System.Net;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Akavache;
using TelmeZo.Configuration;
using TelmeZo.Models;
using TelmeZo.Services.Interfaces;

namespace TelmeZo.Services
{
    public class StoreService : BaseService, IStoreService
    {
        private const string ApiVersion = "v2";

        public StoreService()
        {
            // Initialise the service as soon as the App is started.
            ResetService();
        }

        public void ResetService()
        {
            InitializeApiRequestHandler(BaseApiUrl + "/stores/store/" + ApiVersion + "/gb/" + LanguageCode + "/", BuildConfiguration.ConfigAPIKey);
        }

        public Task<StoreSummaryData> GetAllStoreSummaryDataAsync()
        {
            return apiRequestHandler.GetAsync<StoreSummaryData>("store/all");
        }

        public async Task<StoreTypes> GetAllStoreTypesAsync()
        {
            // Returns the cached "stores" entry if present. Otherwise it fetches the types and
            // stores them with an expiry ten days from now.
            return await BlobCache.LocalMachine.GetOrFetchObject("stores", async () => await apiRequestHandler.GetAsync<StoreTypes>("store/types"), DateTimeOffset.Now.AddDays(10));
        }

        public Task<StoreSummary> GetStoreDetailsForBranchIDAsync(string branchId)
        {
            return apiRequestHandler.GetAsync<StoreSummary>(("store/" + (branchId)), (response) => response["Store"], cacheFor: null, enableCache: false);
        }

        public Task<StoreSummaryData> GetFreeTextStoreSearchResultsAsync(string term, int pageNumber)
        {
            // The keyword is URL-encoded and the page size is fixed at 21. For example, "high
            // street" on page 2 requests
            // search/text/?keyword=high+street&pagenumber=2&pageSize=21.
            return apiRequestHandler.GetAsync<StoreSummaryData>(string.Format("search/text/?keyword={0}&pagenumber={1}&pageSize=21", WebUtility.UrlEncode(term), pageNumber), cacheFor: null, enableCache: false);
        }
    }
}
