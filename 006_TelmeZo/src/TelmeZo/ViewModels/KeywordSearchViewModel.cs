/*
 * Backs the keyword search screen: it fetches typed-ahead suggestions and recommended products
 * from the search service, and keeps a most-recent-first list of past searches in a cache under
 * one key. InitAsync starts loading the saved searches in the background. SaveRecentSearch,
 * ClearRecentSearch and ClearAllRecentSearches each rebuild the list through the RecentSearchTerms
 * property and write the trimmed result back to the cache. The two icon images are held in static
 * fields, so every instance shares them once they are loaded.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Newtonsoft.Json;
using TelmeZo.Extensions;
using TelmeZo.Helpers;
using TelmeZo.Services.Interfaces;
using NGraphics;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders;

namespace TelmeZo.ViewModels
{
	public class KeywordSearchViewModel : BaseViewModel
	{
		private readonly ISearchService searchService = IoCContainer.Current.Resolve<ISearchService>();
		private List<string> searchResults = new List<string>();
		private List<IRecommendedItem> recommendedItems;
		private List<RecentSearch> recentSearchTerms;
		private const string recentSearchesKey = "recentSearches";
		private readonly IClientSession clientSession;

		public List<string> SearchResults
		{
			get => searchResults;
			set => RaiseAndUpdate(ref searchResults, value);
		}
		
		public static string RecommendedItemsTitle
        {
		    get { return StringExtensions.Translate("Top results for") + " "; }
		}
		
		public static string SeeAllResultsTitle
		{
			get { return StringExtensions.Translate("SEE ALL RESULTS").ToUpper(); }
		}

        public List<IRecommendedItem> RecommendedItems
        {
	        // The getter builds a new list on each read, capped at MaxRecommendationsToShow, and
	        // never returns null. An unset field gives an empty list.
	        get => recommendedItems?.Take(ESACDynamicContentHelper.MaxRecommendationsToShow())?.ToList() ?? new List<IRecommendedItem>();
	        set => RaiseAndUpdate(ref recommendedItems, value);
		}

		public List<RecentSearch> RecentSearchTerms
		{
			// Each read returns a new copy of at most the 10 newest entries, or null before
			// anything has been assigned. Callers that edit the returned list must assign it back
			// for the change to be kept.
			get => recentSearchTerms?.Take(10)?.ToList();
			set => RaiseAndUpdate(ref recentSearchTerms, value);
		}

        public string Keyword { get; private set; }
        public Department Department { get; set; }

        public override Task InitAsync()
        {
	        // The cache load is not awaited, so InitAsync can finish before RecentSearchTerms is
	        // filled. Until then the getter returns null.
	        Task.Run(async () =>
	        {
		        await GetInitialRecentSearches();
	        });
	        return base.InitAsync();
        }

        private async Task GetInitialRecentSearches()
        {
	        List<RecentSearch> recentSearches;
	        try
	        {
		        recentSearches = await GetFromCache<List<RecentSearch>>(recentSearchesKey);
		        RecentSearchTerms = recentSearches.Take(10).ToList();
	        }
	        catch (KeyNotFoundException)
	        {
		        recentSearches = new List<RecentSearch>();
		        RecentSearchTerms = recentSearches;
	        }
        }

        public KeywordSearchViewModel()
        {
	        clientSession = IoCContainer.Current.Resolve<IClientSession>();
	        ScreenName = "Keyword Search Page";
        }
        
        public async Task SaveRecentSearch(string searchTerm)
        {
	        if (searchTerm.IsNullOrEmpty())
		        return;

	        var recentSearch = new RecentSearch
	        {
		        CreatedDate = DateTime.Now,
		        SearchTerm = searchTerm,
	        };
	        
	        var recentSearchList = RecentSearchTerms ?? new List<RecentSearch>();

	        // Matching ignores case, so re-running a search moves it to the front with the new
	        // spelling and time. For example, if "Shoes" is saved, searching "shoes" removes
	        // "Shoes" and inserts "shoes" at index 0.
	        var sameSearch = recentSearchList.FirstOrDefault(x => x.SearchTerm.ToUpper() == searchTerm.ToUpper());
	        if (sameSearch != null)
	        {
		        recentSearchList.Remove(sameSearch);
	        }
	        recentSearchList.Insert(0, recentSearch);

	        RecentSearchTerms = recentSearchList;
	        // With 10 entries already saved, the insert makes 11 in the field. Reading
	        // RecentSearchTerms here keeps only the newest 10, and those are what get cached, so
	        // the oldest entry drops out.
	        await CacheValue(RecentSearchTerms, recentSearchesKey);
        }

        public async Task ClearRecentSearch(string searchTerm)
        {
	        var recentSearch = RecentSearchTerms.FirstOrDefault(x => x.SearchTerm.ToUpper() == searchTerm.ToUpper());

	        if (recentSearch != null)
	        {
		        var recentSearchList = RecentSearchTerms;
		        recentSearchList.Remove(recentSearch);
		        RecentSearchTerms = recentSearchList;

		        var analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
		        var firebaseStrings = IoCContainer.Current.Resolve<IFirebaseStrings>();
		        analytics.SendEventToFirebase(firebaseStrings.Search, "search_kw_delete", searchTerm);
	        }
	        // The cache is rewritten even when no entry matched.
	        await CacheValue(RecentSearchTerms, recentSearchesKey);
        }

        public async Task ClearAllRecentSearches()
        {
	        var reset = new List<RecentSearch>();
	        RecentSearchTerms = reset;
	        await CacheValue(RecentSearchTerms, recentSearchesKey);
        }

        public async Task GetSearchSuggestionsAsync(string keyword)
        {
	        Debug.WriteLine($"Chars typed: {keyword} {DateTime.Now}");

	        if (clientSession.FeatureIncluded("AutoSearchSuggestions"))
	        {
		        Keyword = keyword ?? string.Empty;
		        // Decoding before encoding keeps input that is already URL-encoded from being
		        // encoded twice. The length check runs on the encoded form: "a b" becomes "a+b"
		        // (3, accepted), and a single "é" becomes "%C3%A9" (6, accepted).
		        var encodedKeyword = WebUtility.UrlEncode(WebUtility.UrlDecode(Keyword));

		        if (encodedKeyword.Length < 3)
		        {
			        SearchResults = new List<string>();
			        RecommendedItems = new List<IRecommendedItem>();
			        return;
		        }
		        
		        // The busy marker is held until the method returns, across the awaited service
		        // call.
		        using var busy = new Busy(this);
		        try
		        {
			        var response = await searchService.GetSearchSuggestions(encodedKeyword);
			        // A null response leaves the previous suggestions and recommendations as they
			        // were.
			        if (response != null)
			        {
				        // The feature flag is checked again after the await, and results are only
				        // shown if it is still on.
				        if (clientSession.FeatureIncluded("AutoSearchSuggestions"))
				        {
					        // Suggestions are capped at MaxSuggestionsToShow, HTML-decoded and
					        // title-cased. A null suggestion or query gives a null entry, and a
					        // null Suggestions list gives an empty list.
					        SearchResults = response.Suggestions
						        ?.Take(ESACDynamicContentHelper.MaxSuggestionsToShow())
						        .Select(suggestion => 
							        WebUtility.HtmlDecode(suggestion?.Query)?.ToTitleCase()).ToList() ?? new List<string>();
				        }
				        if (clientSession.FeatureIncluded("EnrichedSearchAutoComplete"))
				        {
					        RecommendedItems = response.Products?.Select(product => (IRecommendedItem)product).ToList();
					        // ForEach runs over the capped copy that the getter returns, so only
					        // items within the display limit get decoded titles. It changes the
					        // item objects themselves, which the stored list also holds.
					        RecommendedItems?.ForEach(x =>
					        {
						        x.ProductTitle = WebUtility.HtmlDecode(x.ProductTitle)?.ToTitleCase();
					        });
				        }
				        else
				        {
					        RecommendedItems = new List<IRecommendedItem>();
				        }
			        }
		        }
		        catch (InvalidOperationException)
		        {
			        SearchResults = new List<string>();
			        RecommendedItems = new List<IRecommendedItem>();
		        }
	        }
        }

        private static IImage microphone;
        public IImage Microphone
        {
	        get
	        {
		        if (microphone == null)
		        {
			        // The image is loaded on first access and then reused by all instances.
			        microphone = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("MicIconBlack", 25, 25);
		        }
		        return microphone;
	        }
        }

        private static IImage backIconImage;
        [JsonIgnore]
        public IImage BackIconImage
        {
	        get
	        {
		        if (backIconImage == null)
		        {
			        backIconImage = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("BackIconBlack", 48, 48);
		        }
		        return backIconImage;
	        }
        }

        public static bool IsConfigurableProduct(IRecommendedItem recommendedItem)
        {
	        var clientSession = IoCContainer.Current.Resolve<TotalPlatformCommon.Shared.Providers.IClientSession>();
	        // The session is resolved on each call, because this static method cannot use the
	        // instance field.
	        return clientSession.AppConfig.IsConfigurablePDP(recommendedItem.Url);
        }

        public static string GetConfigurableProductTargetUrl(IRecommendedItem recommendedItem)
        {
	        string result = null;
	        if (recommendedItem != null)
	        {
				var index = recommendedItem.Url.IndexOf("homeware", StringComparison.OrdinalIgnoreCase);
		        // For example, a Url ".../c/homeware/bedding" gives "/bedding", and the method
		        // returns "homeware/bedding". If "homeware" is missing, the result is null. If
		        // nothing follows it, the result is an empty string, and either one is returned
		        // unchanged. A null item also returns null.
		        result = index < 0 ? null : recommendedItem.Url.Substring(index + "homeware".Length);
	        }

	        if (result.IsNullOrEmpty())
        	{
		        return result;
        	}
	        return "homeware" + result;
		}
	}
}
