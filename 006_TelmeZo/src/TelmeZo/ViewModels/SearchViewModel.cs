/*
 * Runs a product search results screen. Init reads the values that GetNavData packed. InitAsync
 * builds a keyword URL or takes a menu URL and hands it to GetResultsAsync, which fetches the
 * first page through the catalogue call chosen by SearchType. UpdateFromLoadedSearch then stores
 * the config, filters, totals and image URLs, and SetupModels makes one pagination model per page.
 * Later pages come from GetResultsForPagingModel, usually through LoadMoreItems; each replaces
 * Search so its welvalin-page URL moves forward, and only items not yet sent are pushed to the
 * shared ProductListViewModel. SearchType is worked out again from URLs at several points and
 * decides titles, page size, sale and clearance handling and the message SelectItem publishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.Models.PixelSearch;
using TelmeZo.Enumerations;
using TelmeZo.Messages;
using TelmeZo.Services.Interfaces;
using Newtonsoft.Json.Linq;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Shared.Services.Interfaces;
using TotalPlatformCommon.Shared.ViewModels;
using TotalPlatformCommon.Shared.ViewModels.ProductList;
using ProductSelectedMessage = TotalPlatformCommon.Shared.Messages.ProductSelectedMessage;
using SearchFilter = TotalPlatformCommon.Shared.Models.SearchFilter;
using ShoppingListItem = TelmeZo.Models.ShoppingList.ShoppingListItem;
using MonetatePageType = TelmeZo.Models.Monetate.MonetatePageType;

namespace TelmeZo.ViewModels
{
    /// <summary>
    /// Registers itself as the listener of its own ProductListViewModel in InitAsync, so list
    /// callbacks reach this instance before the first load starts.
    /// </summary>
    public class SearchViewModel : BaseViewModel, IProductListListener
    {
        /// <summary>
        /// Navigation keys shared by GetNavData, which writes them, and Init, which reads them
        /// back; both sides must use these same constants.
        /// </summary>
        private static readonly string s_SearchTypeNavKey = "SearchTypeNavKey";
        private static readonly string s_ApiUrlNavKey = "ApiUrlNavKey";
        private static readonly string s_DepartmentNavKey = "DepartmentNavKey";
        private static readonly string s_UrlNavKey = "s_UrlNavKey";
        private static readonly string s_IsSuggestionNavKey = "IsSuggestionNavKey";
        private static readonly string s_FilterNavKey = "FilterNavKey";
        private static readonly string s_KeywordNavKey = "KeywordNavKey";
        /// <summary>
        /// Cast to the concrete ClientSession so FeatureIncluded, ContentConfig and AppConfig are
        /// reachable; the cast throws at construction if the container returns another
        /// IClientSession implementation.
        /// </summary>
        readonly ClientSession _clientSession = (ClientSession)IoCContainer.Current.Resolve<IClientSession>();
        readonly IStringFormatProvider _stringFormatProvider = IoCContainer.Current.Resolve<IStringFormatProvider>();
        readonly ITranslationProvider _translationProvider = IoCContainer.Current.Resolve<ITranslationProvider>();
        readonly IInternationalService _internationalService = IoCContainer.Current.Resolve<IInternationalService>();

        /// <summary>
        /// Fully qualified platform analytics service, used here for Firebase events; tag, track
        /// and pixel events go through the Analytics member instead.
        /// </summary>
        readonly TotalPlatformCommon.Shared.Providers.Interfaces.IAnalyticsService _analytics =
            IoCContainer.Current.Resolve<TotalPlatformCommon.Shared.Providers.Interfaces.IAnalyticsService>();

        readonly IFirebaseStrings _firebaseStrings = IoCContainer.Current.Resolve<IFirebaseStrings>();
        readonly IMonetateService _monetateService = IoCContainer.Current.Resolve<IMonetateService>();

        #region === SearchViewModel Properties ===================================

        /// <summary>
        /// Holds one pagination model per results page, built by SetupModels; the section numbers
        /// used by GetResultsForPagingModel and LoadMoreItems are indices into this list.
        /// </summary>
        private List<SearchPaginationModel> searchResults = new List<SearchPaginationModel>();
        private string searchTitle = string.Empty;

        /// <summary>
        /// Defaults to a no-op so DetectedOneSearchItem can call it without a null check when the
        /// view has not supplied one.
        /// </summary>
        public Action RemoveFromBackStack { get; set; } = () => { };

        public bool IsSuggestion { get; set; }
        public SearchType SearchType { get; set; }
        /// <summary>
        /// The Initial values are set once by Init from navigation data and are read later for
        /// titles, quick-buy rules, wildcard replacement and failure logging.
        /// </summary>
        public string InitialApiUrl { get; set; }
        public string InitialUrl { get; set; }
        public string InitialKeyword { get; set; }
        public string InitialFilter { get; set; }
        public Department InitialDepartment { get; set; }
        /// <summary>
        /// URL of the most recent request; it is included in the exception message when a page load
        /// fails.
        /// </summary>
        public string CurrentApiUrl { get; set; }
        /// <summary>
        /// Page number of the last first-page request, derived from the srt offset; GetResultsAsync
        /// skips any request whose page is not beyond it. Sorting and ClearResults reset it to 0.
        /// </summary>
        public int LastRequestedPageIndex { get; set; }
        public SearchResultsColumnLayout ColumnLayout { get; set; }

        public string SearchTitle
        {
            get => searchTitle;
            set { RaiseAndUpdate(ref searchTitle, value); }
        }

        public SearchStatus Status
        {
            get => _status;

            set { RaiseAndUpdate(ref _status, value); }
        }

        /// <summary>
        /// Index into SortByChoiceArray, recorded by SortAtIndexSelectedAsync and cleared by
        /// ClearResults.
        /// </summary>
        public int? CurrentSortByIdx { get; set; }

        /// <summary>
        /// Null when no config or sort list is loaded; otherwise the display names in server order,
        /// so an index here matches the position in SearchResultsSortBy.
        /// </summary>
        public string[] SortByChoiceArray => SearchConfig?.SearchResultsSortBy?.Select(x => x.DisplayName).ToArray();

        public Search Search
        {
            get => _search;
            set { RaiseAndUpdate(ref _search, value); }
        }

        public SearchSearchConfiguration SearchConfig
        {
            get => searchConfig;
            set { RaiseAndUpdate(ref searchConfig, value); }
        }

        /// <summary>
        /// Set from each first-page response in GetResultsAsync; its footer title feeds
        /// SetSearchTitle.
        /// </summary>
        SEO SEO { get; set; }

        public List<SearchFilter> SearchFilters
        {
            get => _searchFilters;
            set { RaiseAndUpdate(ref _searchFilters, value); }
        }

        public List<SearchPaginationModel> SearchResults
        {
            get => searchResults;
            set { RaiseAndUpdate(ref searchResults, value); }
        }

        /// <summary>
        /// Created once per view model; every load resets it and then feeds it only new items.
        /// </summary>
        public IProductListViewModel ProductListViewModel { get; } =
            IoCContainer.Current.Resolve<IViewModelProvider>()
                .CreateViewModel<IProductListViewModel>();

        /// <summary>
        /// Items already handed to ProductListViewModel. UpdateProductListViewModel sends only
        /// loaded items missing from this list, using SearchItem equality, and then replaces it
        /// with every loaded item.
        /// </summary>
        IList<SearchItem> itemsAlreadyUpdated = new List<SearchItem>();

        #endregion

        public float currentContentOffset { get; set; }
        /// <summary>
        /// Copied from the latest results block in UpdateFromLoadedSearch; later pages do not
        /// update them.
        /// </summary>
        public string BaseUrl { get; set; }
        public string SearchImageBaseUrl { get; set; }
        public string SearchImageHighResBaseUrl { get; set; }
        public string SearchImageLowResBaseUrl { get; set; }
        public string SwatchImageBaseUrl { get; set; }
        public string SwatchImageHighResBaseUrl { get; set; }
        public string ShotImageBaseUrl { get; set; }

        /// <summary>
        /// Invoked at the end of InitAsync, after the first page and any immediate second-page load
        /// have finished.
        /// </summary>
        public Action InitialLoadComplete { get; set; }
        private SearchStatus _status;
        public bool isBrandedPlp;
        /// <summary>
        /// Shows quick buy only when both features are enabled, the item name does not contain
        /// "personalised" in any case, the screen was not opened by keyword, and the department is
        /// one of the listed ones while the search term is not excluded. For example, department
        /// "Women" gives "women", which is included, but a term of "Men's Gifts" gives
        /// "men'sgifts", which is excluded, so the result is false.
        /// </summary>
        public bool ShowQuickBuy(SearchItem item)
        {
            if (_clientSession.FeatureIncluded("QuickBuyPLPv2") &&
                _clientSession.FeatureIncluded("CheckOut"))
            {
                if (item?.Name != null && item.Name.ToLower().Contains("personalised"))
                {
                    return false;
                }

                if (InitialKeyword != null) return false;
                if (IncludedDepartment() && !ExcludedCategory())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True only for domestic sessions with a discounted item; a null item gives false.
        /// </summary>
        public bool IsSpecialEventItem(SearchItem item)
        {
            return !_internationalService.IsInternational && (item?.IsDiscount ?? false);
        }

        /// <summary>
        /// Lower-cases and strips whitespace before the lookup, so "Men's Gifts" and "men's gifts"
        /// both match "men'sgifts"; no search term means nothing is excluded.
        /// </summary>
        bool ExcludedCategory()
        {
            if (string.IsNullOrEmpty(searchConfig?.SearchTerm)) return false;
            var submittedSearch = _stringFormatProvider.RemoveWhitespace(searchConfig.SearchTerm.ToLower());

            var excludedCats = new List<string>
            {
                "men'sgifts"
            };

            return excludedCats.Contains(submittedSearch);
        }

        /// <summary>
        /// Uses the same normalising as ExcludedCategory, so a department named "Girls " matches
        /// "girls"; a missing department name never qualifies.
        /// </summary>
        bool IncludedDepartment()
        {
            if (string.IsNullOrEmpty(InitialDepartment?.Name))
            {
                return false;
            }

            var initialSearch = _stringFormatProvider.RemoveWhitespace(InitialDepartment.Name.ToLower());

            var restrictedCategories = new List<string>
            {
                "men",
                "women",
                "boys",
                "girls",
                "beauty"
            };

            return restrictedCategories.Contains(initialSearch);
        }

        /// <summary>
        /// Page counter for analytics. GetResultsAsync sets it to the first requested page, and
        /// each further page loaded adds one before TrackPageDepth reports it.
        /// </summary>
        private int currentPageDepth;

        /// <summary>
        /// Resolved on first use in FavouriteTapped and kept for later taps.
        /// </summary>
        private FavouritesDataContext favouritesViewModel;

        /// <summary>
        /// Set by LoadMoreItems and cleared in the finally block of UpdateProductListViewModel, so
        /// a load that reaches that method allows the next one.
        /// </summary>
        bool isLoadingMoreItems;

        /// <summary>
        /// Number of result pages, taken from PageTotal or computed from the result count; it
        /// decides how many pagination models SetupModels creates.
        /// </summary>
        int totalPages;

        /// <summary>
        /// Parsed from the string TotalResults; a missing or non-numeric value leaves 0, which
        /// counts as no results.
        /// </summary>
        int totalResults;

        List<SearchFilter> _searchFilters;

        Search _search;
        SearchSearchConfiguration searchConfig;

        public int TotalPages { get => totalPages; set => totalPages = value; }

        /// <summary>
        /// Empty when no config is loaded; otherwise the title-cased term from the server.
        /// </summary>
        public string HeaderSearchTerm => searchConfig != null ? searchConfig.SearchTerm.ToTitleCase() : "";

        /// <summary>
        /// Branded results show the raw count followed by the translated "Products", for example
        /// "57 Products". Other results use the provider's count header, passing null when no count
        /// is known.
        /// </summary>
        public string HeaderRecordCount
        {
            get
            {
                if (!string.IsNullOrEmpty(searchConfig?.TotalResults))
                {
                    if (searchConfig?.IsBrandedResults == true)
                    {
                        return searchConfig.TotalResults + " " + "Products".Translate().ToTitleCase();
                    }
                    return _translationProvider.Translate(_stringFormatProvider.FormatProductListItemCountHeaderString(searchConfig.TotalResults));
                }
                else
                {
                    return _translationProvider.Translate(_stringFormatProvider.FormatProductListItemCountHeaderString(null));
                }
            }
        }

        /// <summary>
        /// Gets the default navigation data.
        /// </summary>
        /// <returns>The navigation data.</returns>
        /// <param name="searchType">The SearchType to expect when this viewmodel initializes.</param>
        /// <param name="apiUrl">API URL from generately from user's search criteria.</param>
        /// <param name="department">User's selected department.</param>
        /// <param name="url">URL from generately from user's search criteria.</param>
        /// <param name="isSuggestion">Whether the search is from a user generated suggestion tap.</param>
        /// <param name="filter">Selected SearchFilter value.</param>
        /// <param name="keyword">User submitted keyword.</param>
        public static IDictionary<string, string> GetNavData(
            SearchType searchType,
            string apiUrl = null,
            Department department = null,
            string url = null,
            bool? isSuggestion = null,
            string filter = null,
            string keyword = null)
        {
            // Every argument is stored, with nulls for omitted optionals, and PrepareNavData turns
            // the object values into the string dictionary that Init reads back.
            return PrepareNavData(new Dictionary<string, object>
            {
                [s_SearchTypeNavKey] = searchType,
                [s_ApiUrlNavKey] = apiUrl,
                [s_DepartmentNavKey] = department,
                [s_UrlNavKey] = url,
                [s_IsSuggestionNavKey] = isSuggestion,
                [s_FilterNavKey] = filter,
                [s_KeywordNavKey] = keyword
            });
        }

        /// <summary>
        /// Reads back each key written by GetNavData. SearchType uses the two-argument form, while
        /// the other keys pass false as the third argument.
        /// </summary>
        public override void Init(IDictionary<string, string> navData)
        {
            base.Init(navData);

            SearchType = GetNavValue<SearchType>(navData, s_SearchTypeNavKey);
            InitialApiUrl = GetNavValue<string>(navData, s_ApiUrlNavKey, false);
            InitialDepartment = GetNavValue<Department>(navData, s_DepartmentNavKey, false);
            InitialUrl = GetNavValue<string>(navData, s_UrlNavKey, false);
            IsSuggestion = GetNavValue<bool>(navData, s_IsSuggestionNavKey, false);
            InitialFilter = GetNavValue<string>(navData, s_FilterNavKey, false);
            InitialKeyword = GetNavValue<string>(navData, s_KeywordNavKey, false);
        }

        /// <summary>
        /// Registers the listener before loading so product list callbacks during the first load
        /// reach this instance. The Monetate page view is started and not awaited.
        /// </summary>
        public override async Task InitAsync()
        {
            ProductListViewModel.SetProductListListener(this);
            _monetateService.TrackPageView(MonetatePageType.searchResults).FireAndForget(null, nameof(InitAsync));

            if (SearchType == SearchType.Keyword)
            {
                // The pixel submit event is sent only for typed searches; searches started by
                // tapping a suggestion skip it.
                if (!IsSuggestion)
                {
                    Analytics.PixelSearchTrack(new PixelTrackData(PixelTrackType.SearchEvent) { EventType = "submit", GroupType = "suggest", SearchTerm = InitialKeyword ?? string.Empty });
                }

                // The URL is built from the keyword and optional filter; for example, "boots" with
                // no filter becomes "search?Keyword=boots&DirectPIDEnabled=true".
                await GetResultsAsync(formatKeywordApiUrl(InitialKeyword, InitialFilter), searchType: SearchType, source: SourceContextType.Search);
            }
            else
            {
                await GetResultsAsync(InitialApiUrl, searchType: SearchType, source: SourceContextType.Menu);
            }

            InitialLoadComplete?.Invoke();
        }

        /// <summary>
        /// Fetches the page for the model at index section in searchResults; the paginationModel
        /// argument does not pick the model. An index outside the list, such as -1 from
        /// LoadMoreItems when every model is loaded, finds no model, so nothing is fetched, but
        /// UpdateProductListViewModel still runs.
        /// </summary>
        public async Task GetResultsForPagingModel(SearchPaginationModel paginationModel, int section, bool excludeFilters, bool isSortOrFilter = false)
        {
            try
            {
                // No welvalin page means the list is finished. Raising Status lets the view stop its
                // loading state without starting a request.
                if (Search?.SearchConfig?.WelvalinPage == null)
                {
                    Raise(nameof(Status));
                    return;
                }

                // ElementAtOrDefault returns null for any out-of-range index, including negative
                // ones.
                var model = searchResults.ElementAtOrDefault(section);

                if (model != null)
                {
                    // Assigns the field directly, so no property change is raised for SearchConfig
                    // here.
                    searchConfig = Search.SearchConfig;

                    // If the request fails, the model stays with loaded false, so LoadMoreItems
                    // picks the same section again on the next call.
                    model.loaded = false;
                    model.loading = true;

                    // A model without its own URL takes the current welvalin-page URL. This assumes
                    // sections are loaded in order.
                    if (string.IsNullOrEmpty(model.apiURL))
                    {
                        model.apiURL = searchConfig.WelvalinPage.ApiUrl;
                    }

                    CurrentApiUrl = model.apiURL;

                    // With excludeFilters, ExcludeDataElements=filters-suggestions is appended so
                    // the page omits those blocks.
                    var url = excludeFilters
                        ? AddExcludedDataElementsToUrl(
                            model.apiURL,
                            new string[] { "filters", "suggestions" })
                        : model.apiURL;
                    // Category URLs with an srt offset are rewritten so the offset becomes the
                    // last path segment.
                    url = FixSrtFilter(url);

                    // The catalogue call is chosen by the current SearchType property, which
                    // earlier loads may have changed from the original type.
                    var searchTask = GetTaskFromSearchType(SearchType, url);
                    // Runs the request through TaskRunner.RunSafe; the task state is checked
                    // afterwards rather than relying on an exception.
                    await TaskRunner.RunSafe(searchTask);

                    if (searchTask.IsCompleted && !searchTask.IsFaulted && searchTask?.Result != null &&
                        searchTask?.Result?.Search?.SearchResults?.Items != null && searchConfig != null)
                    {
                        // Search is replaced by each newly loaded page, so the welvalin-page URL moves
                        // forward with every load.
                        Search = searchTask.Result.Search;
                        // The model keeps the list from this response, and every item is then
                        // stamped with the type held in searchConfig.
                        model.items = Search.SearchResults.Items;
                        // Unlike TrackPageItems, this Monetate call is awaited before the items
                        // are stamped and the model is marked loaded.
                        await _monetateService.TrackProductsViewed(Search.SearchResults.Items.Select(x => x.ItemNumber).ToList()).ConfigureAwait(false);
                        model.items.ForEach(i => i.SearchType = searchConfig.SearchType);
                        model.loaded = true;
                        model.loading = false;
                        currentPageDepth++;
                        TrackPageDepth();
                    }
                }
            }
            catch (Exception e)
            {
                // Wraps any failure with the URL and section, so a crash report shows which page
                // broke; the list update below is outside this try.
                throw new Exception($"{CurrentApiUrl} crashed in section {section}", e);
            }

            // Pushes the new items to the product list; the early return for a missing welvalin
            // page skips this step.
            UpdateProductListViewModel(Search, isSortOrFilter);
        }

        /// <summary>
        /// Only one load runs at a time; later calls return at once until
        /// UpdateProductListViewModel clears the flag.
        /// </summary>
        public async Task LoadMoreItems()
        {
            if (isLoadingMoreItems) return;
            isLoadingMoreItems = true;

            // Picks the first model still not loaded. For example, with three models and only the
            // first loaded, section 1 is requested.
            var paginationModelNotLoaded = SearchResults.FirstOrDefault(s => !s.loaded);
            var indexOfNotLoadedPaginationModel = SearchResults.IndexOf(paginationModelNotLoaded);

            await GetResultsForPagingModel(null, indexOfNotLoadedPaginationModel, false);
        }

        /// <summary>
        /// The search term becomes the Firebase list name only when one exists. Null items send an
        /// empty list to Monetate but are still passed as null to Firebase.
        /// </summary>
        public void TrackPageItems(List<SearchItem> items)
        {
            Dictionary<object, object> gtag = null;
            if (!string.IsNullOrEmpty(Search?.SearchConfig?.SearchTerm))
            {
                gtag = new Dictionary<object, object>();
                gtag.Add("list_name", Search?.SearchConfig?.SearchTerm ?? "");
            }
            var itemNumbers = items == null ? new List<string>() : items.Select(x => x.ItemNumber).ToList();
            _monetateService.TrackProductsViewed(itemNumbers).FireAndForget(null, nameof(TrackPageItems));
            _analytics.SendEventToFirebase(_firebaseStrings.ViewItemList, items, gtag);
        }

        public void ResetScroll()
        {
            ProductListViewModel.ResetScroll();
        }

        /// <summary>
        /// Branches on the SearchType property. Sale and clearance types first replace every "*" in
        /// the URL with InitialKeyword; for example, a keyword of "coat" turns each "*" into
        /// "coat". Any other type falls back to matching "/category/" or "search?Keyword=" in the
        /// URL and leaves the task null when neither matches.
        /// </summary>
        private Task<SearchResponse> GetTaskFromSearchType(SearchType type, string apiUrl)
        {
            var catalogueService = IoCContainer.Current.Resolve<ICatalogueService>();
            Task<SearchResponse> searchTask = null;

            switch (SearchType)
            {
                case SearchType.Keyword:
                    searchTask = catalogueService.GetSearchResultsByKeyword(apiUrl);
                    break;
                case SearchType.Category:
                    searchTask = catalogueService.GetSearchResultsByCategory(apiUrl);
                    break;
                case SearchType.ClearanceByKeyword:
                    if (!string.IsNullOrEmpty(InitialKeyword))
                    {
                        apiUrl = apiUrl.Replace("*", InitialKeyword);
                    }
                    searchTask = catalogueService.GetClearanceSearchResultsByKeyword(apiUrl);
                    break;
                case SearchType.ClearanceByCategory:
                    if (!string.IsNullOrEmpty(InitialKeyword))
                    {
                        apiUrl = apiUrl.Replace("*", InitialKeyword);
                    }
                    searchTask = catalogueService.GetClearanceSearchResultsByCategory(apiUrl);
                    break;
                case SearchType.SaleByKeyword:
                    if (!string.IsNullOrEmpty(InitialKeyword))
                    {
                        apiUrl = apiUrl.Replace("*", InitialKeyword);
                    }
                    searchTask = catalogueService.GetSaleSearchResultsByKeyword(apiUrl);
                    break;
                case SearchType.SaleByCategory:
                    if (!string.IsNullOrEmpty(InitialKeyword))
                    {
                        apiUrl = apiUrl.Replace("*", InitialKeyword);
                    }
                    searchTask = catalogueService.GetSaleSearchResultsByCategory(apiUrl);
                    break;
                default:
                    if (apiUrl.Contains("/category/"))
                    {
                        searchTask = catalogueService.GetSearchResultsByCategory(apiUrl);
                    }
                    else if (apiUrl.Contains("search?Keyword="))
                    {
                        searchTask = catalogueService.GetSearchResultsByKeyword(apiUrl);
                    }

                    break;
            }

            {
                // Sets the clearance flag on the product list before the task is returned, so the
                // flag follows the type used for this request.
                ProductListViewModel.IsClearance = IsClearance();
                return searchTask;
            }
        }

        /// <summary>
        /// Resets the page guard to 0 so the sorted first page, usually page 1, is not skipped as
        /// already requested.
        /// </summary>
        public async Task GetSortedResultsAsync(string apiURL)
        {
            LastRequestedPageIndex = 0;
            await GetResultsAsync(apiURL, source: SourceContextType.Sort);
        }

        /// <summary>
        /// Loads a first page and rebuilds every pagination model from it. Filter, sort and
        /// pull-to-refresh sources count as sort-or-filter, which later keeps the branded header
        /// off.
        /// </summary>
        public async Task GetResultsAsync(
            string apiUrl,
            bool excludeFilters = false,
            SearchType searchType = SearchType.Undefined,
            SourceContextType source = SourceContextType.Other,
            bool keywordOverride = false)
        {
            var isSortOrFilter = source == SourceContextType.FilterMenu ||
                                    source == SourceContextType.Sort ||
                                    source == SourceContextType.PullToRefresh;

            // Clears the product list and shows loading before any request, so earlier items do
            // not stay visible while the new search runs.
            ProductListViewModel.ResetProducts();
            Status = SearchStatus.Loading;
            // An explicit type wins; Undefined means the type is worked out from the URL.
            SearchType = searchType != SearchType.Undefined ? searchType : DiscoverSearchTypeFromUrl(apiUrl);
            CurrentApiUrl = apiUrl;
            var url = excludeFilters
                ? AddExcludedDataElementsToUrl(apiUrl, new string[] { "filters", "suggestions" })
                : apiUrl;
            apiUrl = url;
            // The page guard compares the srt offset page with the last one requested. With
            // LastRequestedPageIndex at 0, a URL without srt gives page 1 and loads; the same URL
            // again gives 1 against 1 and returns early, only restoring LoadedResults when results
            // were counted before.
            var currentPageIndex = GetPageNoFromApiUrl(apiUrl);
            if (currentPageIndex <= LastRequestedPageIndex)
            {
                if (totalResults > 0)
                {
                    Status = SearchStatus.LoadedResults;
                }

                return;
            }

            LastRequestedPageIndex = currentPageIndex;
            currentPageDepth = currentPageIndex;

            // The busy marker lasts until this method returns, because of the using declaration.
            using var busy = new Busy(this);

            Task<SearchResponse> searchTask;
            // keywordOverride ignores the URL and searches sale results for SaleByKeyword, and
            // clearance results for any other type, using InitialKeyword.
            if (keywordOverride)
            {
                var catalogueService = IoCContainer.Current.Resolve<ICatalogueService>();
                searchTask = SearchType == SearchType.SaleByKeyword
                    ? catalogueService.GetSaleSearchResultsByKeyword(InitialKeyword, string.Empty)
                    : catalogueService.GetClearanceSearchResultsByKeyword(InitialKeyword, string.Empty);
            }
            else
            {
                searchTask = GetTaskFromSearchType(searchType, apiUrl);
            }

            await TaskRunner.RunSafe(searchTask);

            if (searchTask?.IsCompleted == true && searchTask?.IsFaulted == false && searchTask?.Result?.Search != null)
            {
                //Fix categories
                if (SearchType == SearchType.Keyword && searchTask.Result.Search.SearchConfig?.CurrentPage?.ApiUrl is { } newApiUrl)
                {
                    SearchType = DiscoverSearchTypeFromUrl(newApiUrl);
                    if (SearchType != SearchType.Keyword)
                        CurrentApiUrl = newApiUrl;
                }

                // Runs before Search is replaced, so the title here uses the new type with the
                // previous result list; UpdateFromLoadedSearch sets the title again afterwards.
                SetSearchTitle(searchTask?.Result?.SEO?.FooterTitle);

                // A Looks item as the first result opens that item directly instead of showing a
                // list.
                if (searchTask.Result.Search.SearchResults?.Items?.FirstOrDefault()?.SearchType == SearchType.Looks)
                {
                    DetectedOneSearchItem(searchTask.Result.Search.SearchResults.Items.First());
                }
                else
                {
                    Search = searchTask?.Result?.Search;
                    SEO = searchTask?.Result?.SEO;

                    if (Search != null)
                    {
                        UpdateFromLoadedSearch(Search, isSortOrFilter);

                        // Requests section 1 at once, so a multi-page result shows two pages on
                        // first load. With a single page, section 1 does not exist and nothing
                        // more is fetched.
                        await GetResultsForPagingModel(null, 1, false, isSortOrFilter);

                        var dict = new Dictionary<string, string>();
                        dict.Add("Keyword", Search.SearchConfig?.SearchTerm ?? string.Empty);
                        dict.Add("Results", Search.SearchConfig?.TotalResults ?? "0");
                        dict.Add("Source", source.ToString());
                        Analytics.TagEvent("Search", _firebaseStrings.Search, dict);

                        var parameters = new Dictionary<object, object>
                        {
                            { "search_results_count", Search.SearchConfig?.TotalResults ?? "0" },
                            { _firebaseStrings.SearchTerm, Search.SearchConfig?.SearchTerm ?? string.Empty },
                        };

                        _analytics.SendEventToFirebase(_firebaseStrings.ViewItemList, Search.SearchResults.Items,
                            parameters);
                    }
                }
            }
            else
            {
                // On failure the pagination list is emptied and the initial URL is logged, not the
                // URL that was requested.
                SearchResults = new List<SearchPaginationModel>();
                Status = SearchStatus.LoadedNoResults;
                LogSearchFailure(InitialApiUrl);
            }
        }

        public void SendSearchBannerFirebaseEvent(string filterName)
        {
            _analytics.SendEventToFirebase(_firebaseStrings.Search, "search_pill_name", filterName);
        }

        public void SendSearchBannerGaEvent(IDictionary<string, string> localyticsAttributes)
        {
            Analytics.TagEvent("QuickFilter-Menu", "Tap", localyticsAttributes);
        }

        /// <summary>
        /// Takes the third '/' segment of the URL and its last '-' part as the category key. For
        /// example, "/shop/gender-women-category-dresses" gives "dresses"; a null URL or one with
        /// fewer than three segments gives "Null Category".
        /// </summary>
        public IDictionary<string, string> CreateSearchBannerGaEvent(string filterName, string filterUrl)
        {
            var localyticsCategory = filterUrl?.Split('/')?.ElementAtOrDefault(2)?.Split('-')?.LastOrDefault() ??
                                     "Null Category";
            var localyticsAttributes = new Dictionary<string, string>();
            localyticsAttributes.Add(localyticsCategory, filterName);

            return localyticsAttributes;
        }

        /// <summary>
        /// The title is picked by the first matching branch, so the order of the checks below
        /// decides which title wins.
        /// </summary>
        private void SetSearchTitle(string title)
        {
            var returnedTitle = string.Empty;

            var searchModels = SearchResults;
            // Personalised results always take the fixed title. Keyword, clearance and sale types
            // come welvalin, then the footer title from the server, and after that the fallbacks in
            // order.
            if (searchModels?.ElementAtOrDefault(0)?.items?.ElementAtOrDefault(0)?.SearchType == SearchType.Personalised)
            {
                returnedTitle = "SOFAS";
            }
            else if (SearchType.IsKeyword())
            {
                // Encoded spaces are restored before title casing; for example, "red%20dress"
                // becomes "red dress" first.
                returnedTitle = _stringFormatProvider.ToTitleCase((InitialKeyword ?? HeaderSearchTerm ?? string.Empty).Replace("%20", " "));
            }
            else if (SearchType.IsClearance())
            {
                returnedTitle = "Clearance";
            }
            else if (SearchType.IsSale())
            {
                returnedTitle = "Sale";
            }
            else if (!string.IsNullOrWhiteSpace(title))
            {
                returnedTitle = title;
            }
            else if (SearchFilters?.Any(sf => sf?.FilterOptions?.Any(fo => fo.Selected == "true") == true) == true)
            {
                returnedTitle = Search?.SearchResults?.Items?.FirstOrDefault()?.Brand ?? "Products Available";
            }
            else if (!string.IsNullOrWhiteSpace(InitialKeyword))
            {
                returnedTitle = InitialKeyword;
            }
            else if (!string.IsNullOrWhiteSpace(HeaderSearchTerm))
            {
                returnedTitle = HeaderSearchTerm;
            }
            else if (!string.IsNullOrWhiteSpace(InitialDepartment?.Name))
            {
                returnedTitle = InitialDepartment.Name;
            }
            else
            {
                returnedTitle = Search?.SearchResults?.Items?.FirstOrDefault()?.Brand ?? "Products Available";
            }

            SearchTitle = returnedTitle;
        }

        /// <summary>
        /// The parameter named Search hides the property of the same name, so every Search in this
        /// method means the passed search and not the stored one.
        /// </summary>
        public void UpdateFromLoadedSearch(Search Search, bool isSortOrFilter = false)
        {
            if (Search.SearchConfig is not null)
            {
                SearchConfig = Search.SearchConfig;
                // The search type is only worked out again from the current page URL when a welvalin
                // page exists.
                if (!string.IsNullOrEmpty(SearchConfig.WelvalinPage?.Url))
                {
                    SearchType = DiscoverSearchTypeFromUrl(SearchConfig.CurrentPage?.Url ?? "");
                }

                // For domestic sessions whose results include a discounted item, sale and
                // clearance types fall back to plain Category or Keyword.
                if (IsSpecialEventItem(Search?.SearchResults?.Items?.FirstOrDefault(x => x.IsDiscount)))
                {
                    if (SearchType.IsSaleClearance() && SearchType.IsCategory())
                    {
                        SearchType = SearchType.Category;
                    }
                    else if (SearchType.IsSaleClearance() && SearchType.IsKeyword())
                    {
                        SearchType = SearchType.Keyword;
                    }
                }

                // Writes the final type back into the config so SetupModels and later page loads
                // stamp items with it.
                SearchConfig.SearchType = SearchType;

                int.TryParse(Search.SearchConfig.TotalResults, out totalResults);

                // Without a PageTotal, pages are computed at 25 per page for sale and clearance
                // and 24 otherwise. For example, 50 results give ceil(50/24)=3 pages, or 2 pages
                // for a sale search. Otherwise PageTotal is parsed, and an unparsable value gives
                // 0.
                if (Search.SearchConfig.PageTotal == null && totalResults > 0)
                {
                    TotalPages = GetTotalPages(this, totalResults, SearchType.IsSaleClearance() ? 25 : 24);
                }
                else
                {
                    int.TryParse(Search.SearchConfig.PageTotal, out totalPages);
                }

                if (totalResults > 0)
                {
                    Status = SearchStatus.LoadedResults;
                }
                else
                {
                    Status = SearchStatus.LoadedNoResults;
                    LogSearchFailure(InitialApiUrl);
                }

                // A keyword search with exactly one result and a term shaped like an item code
                // opens that item directly.
                if (totalResults == 1 && SearchType.IsKeyword() && !SearchType.IsClearance() && !SearchType.IsSale()
                    && !string.IsNullOrWhiteSpace(InitialKeyword) && InitialKeyword.IsAlmostValidItemCodeFormat())
                {
                    DetectedOneSearchItem(null);
                }
            }

            if (Search.SearchFilter is not null)
            {
                SearchFilters = Search.SearchFilter;

                TrackFiltersForAnalytics();
            }

            // A missing config counts as Personalised, which gives one page and no trimming in
            // SetupModels.
            var searchType = Search?.SearchConfig?.SearchType ?? SearchType.Personalised;

            if (Search.SearchResults != null)
            {
                SetupModels(Search, searchType);

                // An empty results block keeps the LoadedNoResults value set above.
                if (totalResults > 0)
                {
                    Status = SearchStatus.LoadedResults;
                }

                BaseUrl = Search.SearchResults.BaseUrl;
                SearchImageBaseUrl = Search.SearchResults.SearchImageBaseUrl;
                SearchImageHighResBaseUrl = Search.SearchResults.SearchImageHighResBaseUrl;
                SearchImageLowResBaseUrl = Search.SearchResults.SearchImageLowResBaseUrl;
                SwatchImageBaseUrl = Search.SearchResults.SwatchImageBaseUrl;
                SwatchImageHighResBaseUrl = Search.SearchResults.SwatchImageHighResBaseUrl;
                ShotImageBaseUrl = Search.SearchResults.StudioShotBaseUrl;

                // SetupModels changes the list in place without calling the setter, so the change
                // is raised here by hand.
                Raise(nameof(SearchResults));
            }

            // Sets the title again now that SEO and the filters are stored.
            SetSearchTitle(SEO?.FooterTitle);

            UpdateProductListViewModel(Search, isSortOrFilter);
        }

        public void UpdateBrandedHeaderHeight(int brandedHeaderHeight)
        {
            ProductListViewModel.UpdateBrandedHeaderHeight(brandedHeaderHeight);
        }

        /// <summary>
        /// Reads the stored Search for branding and type, and uses the search argument only for
        /// image URLs. The sequence of loaded items is evaluated again at each use. For example,
        /// after page 1 sends 24 items and page 2 loads, the difference holds only page 2's 24
        /// items.
        /// </summary>
        void UpdateProductListViewModel(Search search, bool isSortOrFilter)
        {
            try
            {
                bool isBrandedPlp = Search?.SearchConfig?.IsBrandedResults == true && Search?.SearchResults?.BannerContent?.BrandedResultsBanner?.GenericBanner?.Any() == true && !isSortOrFilter;

                var searchType = Search?.SearchConfig?.SearchType ?? SearchType.Personalised;
                var searchModels = SearchResults.Where(s => s.loaded).SelectMany(s => s.items);

                var searchItemsToUpdate = searchModels.Except(itemsAlreadyUpdated).ToList();

                // Personalised results are never passed to the product list from here; the finally
                // block still clears the loading flag.
                if (searchType == SearchType.Personalised) return;

                // With nothing new, the list is still told to update with null, so its loading
                // state can end.
                if (!searchItemsToUpdate.Any())
                {
                    ProductListViewModel.UpdateProductsAsync(null).FireAndForget(null, nameof(UpdateProductListViewModel));
                    return;
                }

                ProductListViewModel.SetImageUrls(search.SearchResults.StudioShotBaseUrl,
                                                   search.SearchResults.SearchImageBaseUrl,
                                                   search.SearchResults.SwatchImageBaseUrl);

                ProductListViewModel.UpdateBrandedState(isBrandedPlp, SearchTitle, HeaderRecordCount);

                // The page count lets the list size itself for every page, not just the loaded
                // ones.
                ProductListViewModel.UpdateProductsAsync(searchItemsToUpdate, SearchResults.Count).FireAndForget(null, nameof(UpdateProductListViewModel));
                
                itemsAlreadyUpdated = searchModels.ToList();
            }
            finally
            {
                isLoadingMoreItems = false;
            }
        }

        /// <summary>
        /// Price filter options carry their bounds in Value "from" and "to"; with both present, for
        /// example "10" and "50", one "10 - 50" event is sent. A selected option whose name equals
        /// its filter's name is sent with an empty label.
        /// </summary>
        void TrackFiltersForAnalytics()
        {
            string minPrice = null, maxPrice = null;
            foreach (var sf in SearchFilters)
            {
                foreach (var f in sf.FilterOptions)
                {
                    if (sf.Name == "price")
                    {
                        if (f.Value == "from")
                            minPrice = f.Name;
                        if (f.Value == "to")
                            maxPrice = f.Name;
                    }

                    if (f.Selected == "true")
                    {
                        if(sf.Name == f.Name)
                            Analytics.TrackEvent("Filter", sf.Name, "");
                        else
                            Analytics.TrackEvent("Filter", sf.Name, f.Name);
                    }
                }
            }

            if (!string.IsNullOrEmpty(minPrice) && !string.IsNullOrEmpty(maxPrice))
            {
                Analytics.TrackEvent("Filter", "price", minPrice + " - " + maxPrice);
            }
        }

        /// <summary>
        /// Rounds up so a part page counts; 48 results at 24 per page give 2, 49 give 3 and 0 gives
        /// 0.
        /// </summary>
        static int GetTotalPages(SearchViewModel instance, int totalSearchResults, int searchResultsPerPage)
        {
            return (int)Math.Ceiling((decimal)totalSearchResults / (decimal)searchResultsPerPage);
        }

        /// <summary>
        /// Without a target, the first item of the stored search is used; it is opened as an
        /// auto-redirect and this page is removed from the back stack.
        /// </summary>
        void DetectedOneSearchItem(SearchItem targetSearchItem)
        {
            var searchItem = targetSearchItem ?? Search?.SearchResults?.Items?.FirstOrDefault();

            if (searchItem != null)
            {
                SelectItem(searchItem, 0, true);
                RemoveFromBackStack();
            }
        }

        /// <summary>
        /// The existing list is cleared in place, so its reference stays the same. Personalised
        /// results always get exactly one page.
        /// </summary>
        void SetupModels(Search data, SearchType searchType)
        {
            if (searchResults != null)
            {
                searchResults.Clear();
            }
            else
            {
                searchResults = new List<SearchPaginationModel>();
            }

            if (searchType == SearchType.Personalised)
            {
                totalPages = 1;
            }

            // One empty pagination model is created per page, and only the first is filled here,
            // so there is always one, even for no results without a page total (totalPages 0).
            // LoadMoreItems later fills the first model whose loaded flag is still false.
            for (var i = 0; i < Math.Max(totalPages, 1); i++)
            {
                searchResults.Add(new SearchPaginationModel());
            }
            
            var model = searchResults.First();

            if (searchType != SearchType.Personalised)
            {
                // This is to remove any 25th item which can given in clearance and sale searches
                if (data.SearchResults.Items.Count > 24)
                {
                    data.SearchResults.Items.RemoveAt(24);
                }
                
                // Reaching this branch means the search config was present, so SearchConfig was
                // assigned earlier in UpdateFromLoadedSearch.
                data.SearchResults.Items.ForEach(i => i.SearchType = SearchConfig.SearchType);
            }

            model.items = data.SearchResults.Items;
            
            // Only the first page is tracked here; later pages are reported by
            // GetResultsForPagingModel through Monetate and page depth.
            TrackPageItems(model.items);

            model.loaded = true;
            model.loading = false;
        }

        /// <summary>
        /// Goes through the property setters so the view sees the cleared state, and resets the
        /// page guard so the next search is not skipped.
        /// </summary>
        public void ClearResults()
        {
            Search = null;
            totalPages = 0;
            SearchConfig = null;
            SearchFilters = null;
            SearchResults = null;
            CurrentSortByIdx = null;
            LastRequestedPageIndex = 0;
        }

        public string GetCurrentSortByTitle()
        {
            // Matches "true" in any case; null when no option is selected or no config is loaded.
            return SearchConfig?.SearchResultsSortBy?.FirstOrDefault(x => x.Selected != null && x.Selected.ToLower().Equals("true"))?.DisplayName;
        }

        public string GetSearchImageBaseUrl(bool IsSBC = false)
        {
            if (IsSBC)
            {
                // The high-res base URL is preferred when asked for, falling back to the normal
                // one when it is missing.
                return SearchImageHighResBaseUrl ?? SearchImageBaseUrl;
            }
            else
            {
                return SearchImageBaseUrl;
            }
        }

        public string GetSwatchImageBaseUrl()
        {
            return SwatchImageBaseUrl;
        }

        /// <summary>
        /// A null item is only logged, with department, category and term, and nothing is
        /// published. The Firebase event uses the base item's price before any colour swap.
        /// </summary>
        public void SelectItem(SearchItem searchItem, int selectedItemPosition, bool IsAutoRedirect = false, object imagedata = null)
        {
            if (searchItem == null)
            {
                var logger = new AppCenterLoggingHelper();
                logger.Error(
                    "Null" + " Item" + " | " + (
                        searchConfig?.Department?.Name ?? string.Empty) + " " + (
                        searchConfig?.Category?.Name ?? string.Empty) + " - SearchTerm: " + (
                        searchConfig?.SearchTerm ?? string.Empty), "SearchViewModel - SelectItem()");
                return;
            }

            var selectedSearchItem = searchItem;

            var parameters = new Dictionary<object, object>
            {
                { _firebaseStrings.Currency, _clientSession.ContentConfig.Currency.Code },
                { _firebaseStrings.Value, selectedSearchItem.Price },
            };
            _analytics.SendEventToFirebase(_firebaseStrings.SelectItem, new List<SearchItem>() { selectedSearchItem }, parameters);
            // A position above 0 selects the colour at position minus one; for example, position 2
            // uses Colours[1], and a missing colour keeps the base item.
            if (selectedItemPosition > 0)
            {
                var colour = searchItem.Colours.ElementAtOrDefault(selectedItemPosition - 1);
                if (colour != null)
                    selectedSearchItem = colour;
            }

            // Falls back to the base item number when the chosen colour has none.
            var navItemCode = !string.IsNullOrEmpty(selectedSearchItem.ItemNumber) ? selectedSearchItem.ItemNumber : searchItem.ItemNumber;

            ProductSelectedMessage message;
            // Sale and clearance items open with clearance item info built from the base item,
            // plus placeholder data.
            if (SearchType.IsSaleClearance())
            {
                message = new ProductSelectedMessage(null, navItemCode, null, CreateClearanceItemInfoItemFromSearchItem(searchItem), null, null, null, selectedSearchItem.Colour, SourceContextType.ClearanceWallDeepLink);
                message.PlaceholderImageData = imagedata;
                message.PlaceholderItemNumber = navItemCode;
                message.PlaceholderItemPrice = _clientSession.ContentConfig.Currency.FormattedPrice(searchItem.Price);
                message.PlaceholderItemTitle = searchItem.Name;
            }
            else if ((searchItem.SearchType == SearchType.Personalised) || _clientSession.AppConfig.IsConfigurablePDP(searchItem.ApiUrl))
            {
                message = new ProductSelectedMessage(selectedSearchItem.Url, SourceContextType.Configurator);
                message.PlaceholderImageData = imagedata;
                message.PlaceholderItemNumber = navItemCode;
                message.PlaceholderItemPrice = _clientSession.ContentConfig.Currency.FormattedPrice(searchItem.Price);
                message.PlaceholderItemTitle = searchItem.Name;
                _analytics.SendEventToFirebase("sofa", "plp_sofa_selected", searchItem?.ItemFit ?? string.Empty);
            }
            else if (searchItem.SearchType == SearchType.Looks)
            {
                message = new ProductSelectedMessage(null,
                                                     navItemCode,
                                                     selectedSearchItem.SetItems,
                                                     null,
                                                     FavoritesTabletViewModel.Favourites?.Where(fav => fav.ItemCode == selectedSearchItem.ItemNumber.AddDashesInItemCode())?.FirstOrDefault(),
                                                     searchItem.Url,
                                                     null,
                                                     selectedSearchItem.Colour,
                                                     source: SourceContextType.ProductListPage,
                                                     searchType: searchItem.SearchType);
            }
            else
            {
                message = new ProductSelectedMessage(null,
                                                     navItemCode,
                                                     selectedSearchItem.SetItems,
                                                     null,
                                                     FavoritesTabletViewModel.Favourites?.Where(fav => fav.ItemCode == selectedSearchItem.ItemNumber.AddDashesInItemCode())?.FirstOrDefault(),
                                                     searchItem.Url,
                                                     null,
                                                     selectedSearchItem.Colour,
                                                     source: SourceContextType.ProductListPage);
                message.PlaceholderImageData = imagedata;
                message.PlaceholderItemNumber = navItemCode;
                message.PlaceholderItemPrice = _clientSession.ContentConfig.Currency.FormattedPrice(searchItem.Price);
                message.PlaceholderItemTitle = searchItem.Name;
            }

            // The message is published without being awaited.
            message.IsAutoRedirect = IsAutoRedirect;

            MessageHub.Current.PublishAsync(message);
        }

        /// <summary>
        /// Saves the layout once per search type, together with the orientation it was chosen in,
        /// so LoadColumnLayout can translate it later.
        /// </summary>
        public async Task SaveColumnLayout(Orientation orientation)
        {
            await Akavache.BlobCache.LocalMachine.InsertObject($"SearchResultsColumnLayoutCache_{SearchType.GetDescription()} ",
                                                              new ColumnLayoutCache
                                                              {
                                                                  ColumnLayout = ColumnLayout,
                                                                  Orientation = orientation
                                                              });
        }

        /// <summary>
        /// A missing or failing cache read becomes an empty entry through Catch, which leads to the
        /// device default.
        /// </summary>
        public async Task LoadColumnLayout(Orientation orientation)
        {
            var columnLayoutCache = await Akavache.BlobCache.LocalMachine
                                                             .GetObject<ColumnLayoutCache>($"SearchResultsColumnLayoutCache_{SearchType.GetDescription()} ")
                                                             .Catch(Observable.Return(new ColumnLayoutCache
                                                             {
                                                                 ColumnLayout = null,
                                                                 Orientation = null
                                                             }));

            if (columnLayoutCache.ColumnLayout.HasValue &&
               (columnLayoutCache.ColumnLayout != SearchResultsColumnLayout.Undefined))
            {
                // A layout saved in another orientation is translated. Saved in landscape, two
                // columns become one and anything else becomes two; saved in portrait, one column
                // becomes two and anything else becomes three. For example, two columns saved in
                // portrait and loaded in landscape give three columns.
                if (columnLayoutCache.Orientation.HasValue &&
                    columnLayoutCache.Orientation != orientation)
                {
                    ColumnLayout =
                        columnLayoutCache.Orientation == Orientation.Landscape
                          ? columnLayoutCache.ColumnLayout == SearchResultsColumnLayout.TwoColumn
                                                         ? SearchResultsColumnLayout.OneColumn
                                                         : SearchResultsColumnLayout.TwoColumn
                          : columnLayoutCache.ColumnLayout == SearchResultsColumnLayout.OneColumn
                                                    ? SearchResultsColumnLayout.TwoColumn
                                                    : SearchResultsColumnLayout.ThreeColumn;
                }
                else
                {
                    ColumnLayout = columnLayoutCache.ColumnLayout.Value;
                }
            }
            else
            {
                // Tablets always default to three columns; phones use three in landscape and two
                // in portrait.
                if (DeviceDetail.Current.Client.AppMode == AppMode.Tablet)
                {
                    ColumnLayout = SearchResultsColumnLayout.ThreeColumn;
                }
                else
                {
                    ColumnLayout = orientation == Orientation.Landscape
                                                       ? SearchResultsColumnLayout.ThreeColumn
                                                       : SearchResultsColumnLayout.TwoColumn;
                }
            }
        }

        /// <summary>
        /// The keyword and filter are appended unencoded; Trim removes the trailing space of the
        /// filter branch. For example, "boots" with filter "colour-black" gives
        /// "search?Keyword=boots&amp;filters=colour-black&amp;DirectPIDEnabled=true".
        /// </summary>
        string formatKeywordApiUrl(string keyword, string filter)
        {
            string apiUrl = "search?Keyword=" + keyword;
            if (!string.IsNullOrEmpty(filter))
            {
                apiUrl += ("&filters=" + filter + "&DirectPIDEnabled=true ");
            }
            else
            {
                apiUrl += "&DirectPIDEnabled=true";
            }

            return apiUrl.Trim();
        }

        /// <summary>
        /// Uses case-insensitive substring checks. Keyword beats category, and sale is checked
        /// before clearance, so a URL holding both is a sale URL. International sessions never get
        /// sale or clearance types. A null URL counts as Category.
        /// </summary>
        SearchType DiscoverSearchTypeFromUrl(string url)
        {
            if (url == null)
                return SearchType.Category;

            var hasKeyword = url.Contains("keyword", StringComparison.OrdinalIgnoreCase);
            var hasSale = url.Contains("sale", StringComparison.OrdinalIgnoreCase);
            var hasClearance = url.Contains("clearance", StringComparison.OrdinalIgnoreCase);

            var isInternational = _internationalService.IsInternational;

            if (hasKeyword && hasSale && !isInternational)
                return SearchType.SaleByKeyword;
            if (hasKeyword && hasClearance && !isInternational)
                return SearchType.ClearanceByKeyword;
            if (hasKeyword)
                return SearchType.Keyword;
            if (hasSale && !isInternational)
                return SearchType.SaleByCategory;
            if (hasClearance && !isInternational)
                return SearchType.ClearanceByCategory;

            return SearchType.Category;
        }

        /// <summary>
        /// Rewrites only when the URL contains "category" and "srt" and nothing after "category/"
        /// holds a further "/".
        /// </summary>
        private string FixSrtFilter(string apiUrl)
        {
            if (apiUrl?.ToLower().Contains("category") == true &&
                apiUrl.ToLower().Contains("srt"))
            {
                // Element 1 is the lower-cased text after "category/".
                var categoryString = apiUrl?.ToLower().Split(new string[] { "category/" }, StringSplitOptions.RemoveEmptyEntries)?.ElementAtOrDefault(1);

                if (categoryString != null && !categoryString.Contains("/"))
                {
                    var srtIndex = apiUrl.IndexOf("_srt", StringComparison.OrdinalIgnoreCase);

                    if (srtIndex >= 0)
                    {
                        // The filter runs from "_srt" up to the welvalin "_" or to the end of the URL.
                        // For example ".../category/shoes_srt-24_red" becomes
                        // ".../category/shoes_red/srt-24".
                        var endIndex = apiUrl.IndexOf("_", srtIndex + 1, StringComparison.InvariantCultureIgnoreCase);
                        if (endIndex < 0)
                            endIndex = apiUrl.Length;

                        var theFilter = apiUrl.Substring(srtIndex, endIndex - srtIndex);

                        // Replace removes every occurrence of the filter text, and the filter is
                        // then appended as a final segment with its underscores removed.
                        apiUrl = apiUrl.Replace(theFilter, "");

                        apiUrl = apiUrl + "/" + theFilter.Replace("_", "");
                    }
                }
            }

            return apiUrl;
        }

        /// <summary>
        /// Treats the number after "srt-" as a record offset, read up to the next "/", "?", "&amp;"
        /// or "_". A multiple of 24 that is at least 24 maps to offset/24+1, so "srt-48" gives page
        /// 3; any other value, no srt, or an unparsable number gives page 1.
        /// </summary>
        private int GetPageNoFromApiUrl(string url)
        {
            if (!string.IsNullOrWhiteSpace(url)
                && url.ToLower().Contains("srt-"))
            {
                var splitUrl = url.ToLower().Split(new string[] { "srt-" }, StringSplitOptions.RemoveEmptyEntries);
                if (splitUrl.Length > 1)
                {
                    int.TryParse(
                        splitUrl[1].Split(new string[] { "/", "?", "&", "_" }, StringSplitOptions.RemoveEmptyEntries)[0],
                        out int recordCount);

                    if (recordCount >= 24 && recordCount % 24 == 0)
                    {
                        return (recordCount / 24) + 1;
                    }
                }
            }

            return 1;
        }

        /// <summary>
        /// Keyword URLs already carry a query string, so '&amp;' is used; other URLs get '?'. The
        /// choice follows the current SearchType property, and the elements are joined with '-'.
        /// </summary>
        private string AddExcludedDataElementsToUrl(string url, string[] dataElements)
        {
            if (SearchType.IsKeyword())
            {
                url += " &ExcludeDataElements=" + string.Join("-", dataElements);
            }
            else
            {
                url += " ?ExcludeDataElements=" + string.Join("-", dataElements);
            }
            return url;
        }

        /// <summary>
        /// Copies the item's fields and builds a media block holding one main image based on the
        /// current search image base URL; history is set only when the item has one.
        /// </summary>
        private ClearanceItemInfoItem CreateClearanceItemInfoItemFromSearchItem(SearchItem searchItem)
        {
            var clearanceItemInfoItem = new ClearanceItemInfoItem();
            clearanceItemInfoItem.ApiUrl = searchItem.ApiUrl;
            clearanceItemInfoItem.Composition = searchItem.Composition;
            clearanceItemInfoItem.FurtherReductions = searchItem.FurtherReductions;
            if (searchItem.History != null)
            {
                clearanceItemInfoItem.History = new ClearanceItemInfoItemHistory { PriceHistory = searchItem.History?.PriceHistory };
            }
            clearanceItemInfoItem.ItemNumber = searchItem.ItemNumber;
            clearanceItemInfoItem.ItemOptions = searchItem.ItemOptions;
            clearanceItemInfoItem.Name = searchItem.Name;
            clearanceItemInfoItem.Url = searchItem.Url;
            clearanceItemInfoItem.Media = new ShotMedia
            {
                ImageBaseUrl = SearchImageBaseUrl,
                ValidImageTypes = new List<string>
                {
                    ValidImageType.XXL.ToString(),
                    ValidImageType.XL.ToString()
                },
                MediaItems = new List<MediaItem>
                {
                    new MediaItem
                    {
                        FileName = searchItem.SearchImage,
                        Name = searchItem.ItemNumber,
                        Type = ValidImageType.Main.ToString()
                    }
                }
            };

            return clearanceItemInfoItem;
        }

        /// <summary>
        /// The index must be inside SortByChoiceArray. The URL is found by display name, so
        /// duplicate names resolve to the first one; the index is recorded even when no URL is
        /// found and nothing is fetched.
        /// </summary>
        public async Task SortAtIndexSelectedAsync(int index)
        {
            var selectedOption = SortByChoiceArray[index];

            CurrentSortByIdx = index;
            var apiUrl = SearchConfig?.SearchResultsSortBy?.FirstOrDefault(x => x.DisplayName == selectedOption)?.ApiUrl;

            if (!string.IsNullOrWhiteSpace(apiUrl))
                await GetSortedResultsAsync(apiUrl);
        }

        /// <summary>
        /// The heart toggles at once, before the add or remove finishes; the callback passed to
        /// AddFavourite or RemoveFavourite flips it again when invoked. A full favourites list
        /// shows an alert and leaves the item unchanged.
        /// </summary>
        public void FavouriteTapped(SearchItem ActiveItem)
        {
            if (favouritesViewModel == null)
            {
                favouritesViewModel = IoCContainer.Current.Resolve<FavouritesDataContext>();
            }

            if (!ActiveItem.IsFavourite)
            {
                if (!favouritesViewModel.CheckFavouritesHasExceeded())
                {
                    IoCContainer.Current.Resolve<ShoppingBagViewModel>();
                    var formatedPrice = _clientSession.ContentConfig.Currency.FormattedPrice(ActiveItem.Price, ActiveItem.MinPrice, ActiveItem.Price);
                    // The image URL is the normal search image base followed by the item's image
                    // name.
                    var item = new ShoppingListItem(ActiveItem.ItemNumber, "-1", ActiveItem.Name, GetSearchImageBaseUrl() + ActiveItem.SearchImage, formatedPrice);
                    favouritesViewModel.AddFavourite(item, SourceContextType.ProductListPage, () =>
                    {
                        ActiveItem.IsFavourite = !ActiveItem.IsFavourite;
                    }).ConfigureAwait(false);
                    ActiveItem.IsFavourite = !ActiveItem.IsFavourite;
                }
                else
                {
                    MessageHub.Current.PublishAsync(new DisplayAlertMessage()
                    {
                        AlertType = AlertType.FavouritesFull
                    });
                    Analytics.TrackEvent("Favourites", "Exceeded Max Items Alert Shown", "PLP");
                }
            }
            else
            {
                favouritesViewModel.RemoveFavourite(ActiveItem.ItemNumber, "-1", SourceContextType.ProductListPage, () =>
                {
                    ActiveItem.IsFavourite = !ActiveItem.IsFavourite;
                }).ConfigureAwait(false);
                ActiveItem.IsFavourite = !ActiveItem.IsFavourite;
            }
        }

        /// <summary>
        /// Slashes are removed from the term before it is sent with the current page depth.
        /// </summary>
        public void TrackPageDepth()
        {
            Analytics.TrackEvent(
                "Search Results",
                "Page Depth",
                SearchTermWithoutSlash(Search?.SearchConfig?.SearchTerm ?? ""),
                currentPageDepth);
        }

        private string SearchTermWithoutSlash(string searchTerm)
        {
            searchTerm = searchTerm.Replace("/", "");
            return searchTerm;
        }

        /// <summary>
        /// Sale types count as clearance here too, so the product list's clearance flag is also
        /// true for sale searches.
        /// </summary>
        public bool IsClearance()
        {
            return SearchType == SearchType.ClearanceByCategory
                || SearchType == SearchType.ClearanceByKeyword
                || SearchType == SearchType.SaleByCategory
                || SearchType == SearchType.SaleByKeyword;
        }

        /// <summary>
        /// Logs only when a URL is present; a missing initial URL records nothing.
        /// </summary>
        private void LogSearchFailure(string url)
        {
            if (!ListExtensions.IsNullOrEmpty(url))
            {
                var appCenterLoggingHelper = new AppCenterLoggingHelper();
                appCenterLoggingHelper.Error(url, $"{nameof(SearchViewModel)} - No Search Results for Url");
            }
        }

        /// <summary>
        /// True only for a keyword search whose loaded "gender" filter has at least one option
        /// selected as "true".
        /// </summary>
        public bool ShouldRemoveAllFilters()
        {
            if (!InitialKeyword.IsNullOrEmpty() && SearchFilters?.Count > 0)
            {
                var filters = SearchFilters.Where(x => x.Name == "gender").FirstOrDefault();
                return filters?.FilterOptions.Count(a => a.Selected == "true") > 0;

            }
            return false;
        }
    }

}
