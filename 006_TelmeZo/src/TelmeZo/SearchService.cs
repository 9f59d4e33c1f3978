/*
 * Fetches search suggestions for a keyword from one of two back ends chosen by country code. Codes
 * containing 'gb' in any case use BloomReachAutosuggestDomain with account and domain key
 * parameters; other codes use the v2 search path under BaseApiUrl with the country and language.
 * ResetService fixes the domain on the request handler, while GetSearchSuggestions tests the
 * country again on each call, so after a country change ResetService has to run before the next
 * request.
 */
using TelmeZo.Configuration;
using TelmeZo.Models;
using TelmeZo.Services;
using TelmeZo.Services.Interfaces;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace TelmeZo
{
    public class SearchService : BaseService, ISearchService
    {
        private const string ApiVersion = "v2";

        private readonly ClientSession clientSession;

        public SearchService() 
        {
            clientSession = (ClientSession)TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<TotalPlatformCommon.Shared.Providers.IClientSession>();
            ResetService();
        }

        public void ResetService()
        {
            InitBaseApiUrl();

            var domain = (CountryCode?.ToLower().Contains("gb") ?? false) ? clientSession?.ContentConfig?.BloomReachAutosuggestDomain : $"{BaseApiUrl}/search/{ApiVersion}/{CountryCode}/{LanguageCode}/";
            InitializeApiRequestHandler(domain, BuildConfiguration.ConfigAPIKey);
        }

        public Task<SearchSuggestionsResponse> GetSearchSuggestions(string keyword)
        {
            if (CountryCode?.ToLower().Contains("gb") ?? false)
            {
                var accountId = clientSession.ContentConfig?.BloomReachAccountID;
                var domainKey = clientSession.ContentConfig?.BloomReachDomainKey;
                // Uses local time down to ten-millionths of a second, giving a 21-digit id:
                // fourteen date and time digits followed by seven fraction digits.
                var requestId = DateTime.Now.ToString("yyyyMMddHHmmssfffffff");
                return apiRequestHandler.GetAsync<SearchSuggestionsResponse>($"?account_id={accountId}&auth_key=&domain_key={domainKey}&request_id={requestId}&request_type=suggest&q={keyword}", response => response["response"]);
            }

            return apiRequestHandler.GetAsync<SearchSuggestionsResponse>($"autocomplete?word={keyword}", response => response["response"]);
        }
    }

    public class SearchSuggestionsResponse
    {
        /// <summary>
        /// Only 'q' and 'numfound' are mapped by attribute; Suggestions and Products rely on
        /// Json.NET's default case-insensitive name matching.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("q")]
        public string Query { get; set; }
        public List<Suggestion> Suggestions { get; set; }
        [Newtonsoft.Json.JsonProperty("numfound")]
        public int NumberFound { get; set; }
        public List<Product> Products { get; set; }
    }
}
