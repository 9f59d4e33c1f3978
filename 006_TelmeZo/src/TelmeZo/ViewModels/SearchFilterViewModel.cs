/*
 * Drives a filter panel for product search results. LoadData copies the configuration, filter
 * groups and current API URL from a linked SearchViewModel, then records preselected filters,
 * parses the price slider bounds and prunes the expanded-panel lists. Option taps, price range
 * changes and clearing all build an API URL that FilterSelected passes to one of two places. When
 * IsModal is set it fetches here through GetFiltersAsync; otherwise it hands the URL to the
 * GetResults callback. GetFiltersAsync may refetch using the linked view model's sort, merges the
 * returned groups into SearchFilters and can push the search into the linked view model.
 * Selections are tracked in SelectedFilters and in lists on SearchResultViewModel, many methods
 * emit analytics events, and PrepareForRecycle and PrepareForReUse cache and restore the panel
 * state under matching keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared.Services;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared;
using TelmeZo.Enumerations;
using Xamarin.Essentials;

namespace TelmeZo.ViewModels
{
    /// <summary>
    /// View model for the filter panel, built on BaseViewModel, whose RaiseAndUpdate, CacheValue,
    /// GetFromCache and Busy support this class relies on.
    /// </summary>
    public class SearchFilterViewModel : BaseViewModel
    {
        /// <summary>
        /// Replaced from the linked SearchViewModel in LoadData and from every successful fetch in
        /// GetFiltersAsync.
        /// </summary>
        private SearchSearchConfiguration searchConfig;
        /// <summary>
        /// Backing list for SearchFilters; LoadData assigns it directly, without going through
        /// RaiseAndUpdate.
        /// </summary>
        private List<SearchFilter> searchFilters;
        /// <summary>
        /// Holds the URL cut off before any "_srt-" marker; the setter and GetFiltersAsync both
        /// clean it before storing.
        /// </summary>
        private string currentApiUrl;
        private readonly IClientSession clientSession;
        private readonly IAnalyticsService _analytics;

        /// <summary>
        /// The four price bounds are filled by ExtractPriceFilterOptions and compared in
        /// PriceRangeChange. Slider values given without pence are multiplied by 100 before they
        /// are compared against them.
        /// </summary>
        public int PriceFilterMinValue;
        public int PriceFilterMaxValue;
        public int PriceFilterFromValue;
        public int PriceFilterToValue;
        /// <summary>
        /// Parsed with int.TryParse from SearchConfig.TotalResults, so null or non-numeric text
        /// leaves it at 0.
        /// </summary>
        public int TotalResults;
        /// <summary>
        /// Holds filter group names; TidyExpandedArrays removes any that no longer match a group
        /// Name.
        /// </summary>
        public List<string> ExpandedPanels { get; set; } = new List<string>();
        public List<string> ExpandedOptions { get; set; } = new List<string>();

        /// <summary>
        /// For integration with regular views
        /// </summary>
        public bool IsModal;
        /// <summary>
        /// Receives a cleaned URL and a flag, which is true from FilterSelected and false from
        /// ApplySelection. It is invoked without a null check, so it must be assigned before either
        /// call path runs.
        /// </summary>
        public Action<string, bool> GetResults { get; set; }
        /// <summary>
        /// Invoked when a fetch completes without faulting but carries no Search.
        /// </summary>
        public Action NoResults { get; set; }

        public SearchType SearchType { get; set; }
        public Currency Currency { get; set; }
        /// <summary>
        /// Built by GetSortedBrandFilterOptions as ordered groups: the five most common brands,
        /// then names starting with a digit, then one group per letter A to Z.
        /// </summary>
        public List<List<FilterOption>> BrandFilterOptions { get; set; }
        /// <summary>
        /// Flat, searchable view of the brand groups, rebuilt by UpdateFilteredBrands.
        /// </summary>
        public List<FilterOption> FilteredBrandOptions { get; set; }
        /// <summary>
        /// Groups with a selected option that were not preselected, filled by
        /// PrepareSelectedFilters and read by both analytics string builders.
        /// </summary>
        public List<SearchFilter> SelectedFilters = new List<SearchFilter>();

        /// <summary>
        /// Both services are resolved from the container, so they must be registered before this
        /// view model is created.
        /// </summary>
        public SearchFilterViewModel()
        {
            clientSession = IoCContainer.Current.Resolve<IClientSession>();
            _analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
        }

        /// <summary>
        /// When true and a view model is linked, GetFiltersAsync writes each fetched search
        /// straight into that view model.
        /// </summary>
        public bool LinkFilterResponsesDirectToSearchResults { get; set; }

        /// <summary>
        /// Set by LoadData; read for the current sort index and as the target of pushed results.
        /// </summary>
        private SearchViewModel _linkedSearchResultsViewModel { get; set; }

        public SearchSearchConfiguration SearchConfig
        {
            get => searchConfig;
            // Setting this goes through RaiseAndUpdate so bound views are notified.
            set => RaiseAndUpdate(ref searchConfig, value);
        }

        /// <summary>
        /// The getter never returns null, because it creates an empty list on demand.
        /// </summary>
        public List<SearchFilter> SearchFilters
        {
            get
            {
                if (searchFilters != null)
                {

                    // Every read replaces each group's FilterOptions with a new list ordered by
                    // Name (null names sort first). A reference to the old list taken earlier
                    // keeps the previous order.
                    searchFilters?.ForEach(cat =>
                    {
                        cat.FilterOptions = cat?.FilterOptions?.OrderBy(opt => opt?.Name).ToList();
                    });
                }
                else
                {
                    searchFilters = new List<SearchFilter>();
                }
                return searchFilters;
            }
            set
            {
                RaiseAndUpdate(ref searchFilters, value);
            }
        }

        public string CurrentApiUrl
        {
            get => currentApiUrl;
            set => currentApiUrl = CleanFiltersPagingApiUrl(value);
        }
        /// <summary>
        /// Counts every option whose Selected is non-null, whatever its text, and adds one when the
        /// "price" group has more than two options. Example: two brand options with Selected set
        /// and a price group of four options gives 3. With no price group, the comparison with 2 is
        /// false and the plain count is used.
        /// </summary>
        public int SelectedFilterCount => SearchFilters?.FirstOrDefault(obj => obj.Name.ToLower() == "price")?.FilterOptions?.Count > 2 ?
            SearchFilters?.SelectMany(x => x?.FilterOptions?.Where(y => y?.Selected != null))?.Count() + 1 ?? 0 :
            SearchFilters?.SelectMany(x => x?.FilterOptions?.Where(y => y?.Selected != null))?.Count() ?? 0;

        /// <summary>
        /// True once ten or more selections are counted by SelectedFilterCount.
        /// </summary>
        public bool ShouldShowMaxNotification => SelectedFilterCount >= 10;

        public string ViewResultsTitle
        {
            get
            {
                // The en-gb language gets fixed upper-case English, for example "VIEW 42 RESULTS".
                // Any other language gets the translated "View Results" followed by "(42)" with no
                // space. The count is shown only when SelectedFilterCount is above zero.
                if (clientSession.Country.SelectedLanguage.LanguageCode == "en-gb")
                {
                    return SelectedFilterCount <= 0 ? "VIEW RESULTS" : $"VIEW {TotalResults} RESULTS";
                }
                else
                {
                    return SelectedFilterCount <= 0 ? "View Results".Translate() : "View Results".Translate() + $"({TotalResults})";
                }
            }
        }

        /// <summary>
        /// Removes the pagination and filters from the API URL, in order to be used to call the API correctly and apply client side filters to the results view model (if active/required)
        /// </summary>
        /// <param name="apiUrl"></param>
        public string CleanFiltersPagingApiUrl(string apiUrl)
        {
            // Null input returns an empty string rather than null.
            var cleanedUrl = string.Empty;
            if (apiUrl != null)
            {
                // Everything from the first "_srt-" onward is dropped, so "a/b/_srt-x_pageindex-2"
                // becomes "a/b/". A URL without the marker is returned unchanged.
                if (apiUrl.Contains("_srt-"))
                {
                    var filtersPaginationIndex = apiUrl.IndexOf("_srt-");
                    cleanedUrl = apiUrl.Substring(0, filtersPaginationIndex);
                }
                else
                {
                    cleanedUrl = apiUrl;
                }
            }
            return cleanedUrl;
        }

        /// <summary>
        /// Checks whether the first option of the named filter is selected
        /// </summary>
        /// <param name="filterName"></param>
        public bool IsFilterSelected(string filterName)
        {
            // Matching is on DisplayName, compared in lower case.
            filterName = filterName?.ToLower();
            if (!filterName.IsNullOrEmpty() && searchFilters != null && searchFilters.Count > 0)
            {
                if (searchFilters?.Count(a => a.DisplayName.ToLower() == filterName) > 0)
                {
                    // Single throws if two groups share a DisplayName once lower-cased, so
                    // DisplayNames are expected to be unique; the count check above only guards
                    // against zero matches.
                    var selectedFilter = searchFilters?.Single(a => a.DisplayName.ToLower() == filterName);
                    if (selectedFilter.FilterOptions.Count > 0)
                    {
                        // Only the first option is inspected, and only the text "true" in any case
                        // counts; a null or any other value gives false.
                        if (selectedFilter.FilterOptions.ElementAtOrDefault(0)?.Selected != null)
                        {
                            return selectedFilter.FilterOptions.ElementAtOrDefault(0).Selected.ToLower() == "true";
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Used to hide filters based on the currently selected filters
        /// </summary>
        /// <param name="stockOption"></param>
        public bool ShouldShowFilter(SearchFilter stockOption)
        {
            if (stockOption != null)
            {
                // A group with no options is always hidden.
                if (stockOption.FilterOptions.IsNullOrEmpty()) return false;
                if (!string.IsNullOrEmpty(stockOption.Name))
                {
                    // The switch is on Name, while IsFilterSelected matches DisplayName. "new in"
                    // hides while "back in stock" or "sale" is selected, and those two hide while
                    // "new in" is selected; every other group shows.
                    switch (stockOption.Name.ToLower())
                    {
                        case "new in":
                            return !(IsFilterSelected("back in stock") || IsFilterSelected("sale"));
                        case "sale":
                        case "back in stock":
                            return !IsFilterSelected("new in");
                        default:
                            return true;
                    }
                }
            }
            // A null group, or one with an empty Name, is hidden.
            return false;
        }

        /// <summary>
        /// Must run before the panel is used, since it sets the linked view model, the filter list
        /// and the URL the other methods build on.
        /// </summary>
        public void LoadData(SearchViewModel searchViewModal)
        {
            _linkedSearchResultsViewModel = searchViewModal;
            SearchConfig = searchViewModal.SearchConfig;
            SearchType = searchViewModal.SearchType;

            if (SearchType.IsSaleClearance())
            {
                RemovePriceSliderOption();
            }

            //Important that configured Search Filters are used so that select height is set correctly.
            searchFilters = searchViewModal.SearchFilters;

            // The setter applies the same "_srt-" trimming, so the stored URL ends before any sort
            // or paging marker.
            CurrentApiUrl = CleanFiltersPagingApiUrl(searchViewModal.CurrentApiUrl);
            // TryParse writes 0 when the configuration is missing or its count is not numeric.
            int.TryParse(searchConfig?.TotalResults, out TotalResults);

            // Preselected groups are recorded first, then the price bounds are parsed from the new
            // list, then the expanded lists are pruned against it.
            PreparePreselectedFilters();
            ExtractPriceFilterOptions();
            TidyExpandedArrays();
        }

        /// <summary>
        /// Removes only the last group whose Name contains "price" in any case. When none matches,
        /// Remove receives null, finds no null entry and leaves the list unchanged.
        /// </summary>
        private void RemovePriceSliderOption()
        {
            if (searchFilters != null)
            {
                var priceSliderOption = searchFilters.FindLast(y => y.Name.ToLower().Contains("price"));
                searchFilters.Remove(priceSliderOption);
            }
        }

        /// <summary>
        /// Fetches filters and results for apiUrl, merges the returned filter groups into
        /// SearchFilters, and refreshes the price bounds, selections and brand groups. The
        /// excludeResults flag asks the API to leave out results and suggestions.
        /// </summary>
        public async Task GetFiltersAsync(string apiUrl, bool excludeResults = false)
        {
            // The unmodified URL is kept for the analytics label and for currentApiUrl, so the
            // exclusion parameters are never stored.
            var requestedApi = apiUrl;

            // Item-number URLs get no exclusion parameters appended.
            if (!apiUrl.ToLower().Contains("getsearchresultsforitemnumbers"))
            {
                apiUrl = excludeResults ? AddExcludedDataElementsToUrl(apiUrl, new[] { "results", "suggestions" }) : apiUrl;
            }

            using (new Busy(this))
            {
                var catalogueService = IoCContainer.Current.Resolve<ICatalogueService>();

                //CheckIdx should be the position in the attached SortSearchBy enum of the first entry with a default if missing
                var CheckIdx = 0;

                // The service call creates the task, and it is awaited through TaskRunner.RunSafe.
                // Success is judged afterwards from IsCompleted and IsFaulted, not by reading
                // Result straight away.
                Task<SearchResponse> searchTask;

                // set up task
                switch (SearchType)
                {
                    case SearchType.Keyword:
                        searchTask = catalogueService.GetSearchResultsByKeyword(apiUrl);

                        //since first idx of keyword search sort list that gets sort by relevance is a default we want our check to skip it 
                        CheckIdx = 1;
                        break;
                    case SearchType.KeywordSale:
                        searchTask = catalogueService.GetSaleSearchResultsByKeyword(apiUrl);
                        break;
                    case SearchType.KeywordClearance:
                        searchTask = catalogueService.GetClearanceSearchResultsByKeyword(apiUrl);
                        break;
                    // Any other SearchType, SubCategory among them, uses the category endpoint.
                    default:
                        searchTask = catalogueService.GetSearchResultsByCategory(apiUrl);
                        break;
                }

                await TaskRunner.RunSafe(searchTask);

                // Firebase analytics Event
                string[] parts = requestedApi?.Split("/");
                // Joins the last two path segments of the requested URL, then turns "_" into
                // spaces and "-" into ":". For example, ".../shoes/brand-nike_size-8" becomes
                // "shoes brand:nike size:8". The event is sent before the fetch result is checked.
                string ApiUrl = (parts?.ElementAtOrDefault(parts.Length - 2) + " " + parts?.LastOrDefault())
                    .Replace("_", " ").Replace("-", ":");
                _analytics.SendEventToFirebase("filter", "filter_used", ApiUrl);


                // Both checks must pass before Result is read; otherwise nothing below runs except
                // the two refresh calls at the end.
                if (searchTask.IsCompleted && !searchTask.IsFaulted)
                {
                    var search = searchTask?.Result?.Search;

                    if (search != null)
                    {
                        // For Keyword, CheckIdx is 1, so sort index 1 keeps the first response
                        // while index 0 or 2 triggers a refetch. For every other type, only index
                        // 0 keeps the first response.
                        if (_linkedSearchResultsViewModel?.CurrentSortByIdx != null && _linkedSearchResultsViewModel.CurrentSortByIdx != CheckIdx)
                        {
                            //If we're arrived via filters with a different sort selected we need to pull new results and update update results viewmodel - so filter and respect sort order
                            apiUrl = CleanFiltersPagingApiUrl(search.SearchConfig.SearchResultsSortBy.ElementAtOrDefault((int)_linkedSearchResultsViewModel.CurrentSortByIdx)?.ApiUrl);

                            if (!string.IsNullOrEmpty(apiUrl))
                            {
                                Task<SearchResponse> srcTask;

                                // Only Keyword uses the keyword endpoint here; KeywordSale and
                                // KeywordClearance use the category endpoint for this refetch.
                                if (SearchType == SearchType.Keyword)
                                {
                                    srcTask = catalogueService.GetSearchResultsByKeyword(apiUrl);
                                }
                                else
                                {
                                    srcTask = catalogueService.GetSearchResultsByCategory(apiUrl);
                                }

                                await TaskRunner.RunSafe(srcTask);

                                // A failed refetch leaves search as the first response.
                                if (srcTask.IsCompleted && !srcTask.IsFaulted)
                                {
                                    search = srcTask?.Result?.Search;
                                }
                            }
                        }
                    }

                    if (search != null)
                    {
                        // Currency always comes from the first response, even when search was
                        // replaced by the refetch.
                        Currency = searchTask?.Result?.Currency;

                        if (search.SearchConfig != null)
                        {
                            SearchConfig = search.SearchConfig;
                            int.TryParse(search.SearchConfig.TotalResults, out TotalResults);
                        }

                        if (search.SearchFilter != null)
                        {
                            // Union yields the current groups first, then adds any returned group
                            // that SearchFilterCompare does not judge equal to one already
                            // yielded. Existing groups therefore keep their position, and new
                            // groups are appended.
                            var localFilters = SearchFilters.Clone();
                            var data = localFilters
                                .Union(search.SearchFilter.Clone(), new SearchFilterCompare())
                                .ToList();

                            // Reorders the merged list so that stock groups come first and all
                            // other groups follow, each part keeping its relative order.
                            var StockList = data.Where(group => IsStockFilter(group)).ToList();
                            var OtherList = data.Where(group => !IsStockFilter(group)).ToList();
                            if (StockList != null && OtherList != null)
                            {
                                StockList.AddRange(OtherList);
                            }
                            data = StockList;

                            // Check for empty filters
                            foreach (var localFilter in data)
                            {
                                // Every group is first hidden and emptied, then shown again with
                                // the options of the returned group whose DisplayName matches
                                // exactly. Groups the response lacks stay listed but hidden and
                                // empty. If several returned groups match, the last one wins.
                                localFilter.Display = false;
                                localFilter.FilterOptions.Clear();
                                foreach (var searchFilter in search.SearchFilter)
                                {
                                    if (localFilter.DisplayName == searchFilter.DisplayName)
                                    {
                                        localFilter.Display = true;
                                        localFilter.FilterOptions = searchFilter.FilterOptions;
                                    }
                                }
                            }

                            // Only set the values for the filters when there are found search values.
                            // For the first load this will always be true.
                            SearchFilters = data;

                            // The price group is removed after the merge because the returned
                            // groups can bring it back.
                            if (SearchType.IsSaleClearance())
                            {
                                RemovePriceSliderOption();
                            }

                            // Price bounds are re-parsed from the merged groups so the slider
                            // follows the new response.
                            ExtractPriceFilterOptions();
                        }
                        // The linked view model gets both the raw search and an
                        // UpdateFromLoadedSearch call, and only when the direct link is switched
                        // on.
                        if (_linkedSearchResultsViewModel != null && LinkFilterResponsesDirectToSearchResults)
                        {
                            // Only do this when we have set the option to update the search results view. 
                            _linkedSearchResultsViewModel.Search = search;
                            _linkedSearchResultsViewModel.UpdateFromLoadedSearch(search, false);
                        }

                        // Writes the field, not the property, with the original requested URL
                        // cleaned of its "_srt-" part.
                        currentApiUrl = CleanFiltersPagingApiUrl(requestedApi);
                    }
                    else
                    {
                        // Passes the existing list back through the setter, and so through
                        // RaiseAndUpdate, without changing the filters.
                        SearchFilters = searchFilters;
                        NoResults?.Invoke();
                    }
                }
            }

            // These two run after the Busy scope ends, even when the fetch failed, so selections
            // and brand groups reflect whatever SearchFilters now holds.
            PrepareSelectedFilters();
            GetSortedBrandFilterOptions();
        }

        /// <summary>
        /// Adds the DisplayName of each group that has an option whose Selected is "true" (any
        /// case) to SearchResultViewModel.PreselectedFilters, skipping names already present.
        /// </summary>
        public void PreparePreselectedFilters()
        {
            if (SearchFilters != null)
            {
                foreach (var item in SearchFilters)
                {
                    if (item.FilterOptions != null && item.DisplayName != null)
                    {
                        if (item.FilterOptions.Where(a => a?.Selected?.ToLower() == "true").Count() > 0)
                        {
                            // If PreselectedFilters is null, the comparison with false fails, so
                            // nothing is added.
                            if (SearchResultViewModel.PreselectedFilters?.Contains(item.DisplayName) == false)
                            {
                                SearchResultViewModel.PreselectedFilters.Add(item.DisplayName);
                            }
                        }
                    }
                }
            }
            else
            {
                Analytics.TrackEvent("Filters", "Filter Selected", "prepare-preselected-filters-failed");
            }
        }

        /// <summary>
        /// Collects the groups selected on top of the preselected ones into SelectedFilters and
        /// records their DisplayNames in SearchResultViewModel.StoredFilters. Groups that have lost
        /// their selection are not removed by this method.
        /// </summary>
        public void PrepareSelectedFilters()
        {
            if (SearchFilters != null)
            {
                foreach (var item in SearchFilters)
                {
                    if (item.FilterOptions != null)
                    {
                        if (item.FilterOptions.Where(a => a?.Selected?.ToLower() == "true").Count() > 0
                            && !SearchResultViewModel.PreselectedFilters.Contains(item.DisplayName))
                        {
                            // The remove-then-add pair keeps one SelectedFilters entry per
                            // DisplayName, holding the newest group object, so a later refresh
                            // replaces stale option states.
                            if (!SelectedFilters.Where(a => a.DisplayName == item.DisplayName).ToList().IsNullOrEmpty())
                            {
                                SelectedFilters.RemoveAll(i => i.DisplayName == item.DisplayName);
                            }

                            if (SelectedFilters.Where(a => a.DisplayName == item.DisplayName).ToList().IsNullOrEmpty())
                            {
                                SelectedFilters.Add(item);
                            }

                            if (!SearchResultViewModel.StoredFilters.Contains(item.DisplayName))
                            {
                                SearchResultViewModel.StoredFilters.Add(item.DisplayName);
                            }
                        }
                    }
                }
            }
            else
            {
                Analytics.TrackEvent("Filters", "Filter Selected", "prepare-selected-filters-failed");
            }
        }

        /// <summary>
        /// Counts the groups that IsStockFilter accepts; an empty list gives 0.
        /// </summary>
        public int GetNumberOfStockFilters()
        {
            var stockFiltersCount = 0;
            if (SearchFilters != null)
            {
                // Find if these flags are present
                foreach (var searchFilter in SearchFilters)
                {
                    if (IsStockFilter(searchFilter)) stockFiltersCount++;
                }
            }
            return stockFiltersCount;
        }

        /// <summary>
        /// Reads the "price" group, matched by lower-cased Name. Its options carry numbers in Name
        /// and their role in Value. If there is no price group, all four fields keep their previous
        /// values.
        /// </summary>
        private void ExtractPriceFilterOptions()
        {
            var priceFilterOption = SearchFilters?.FirstOrDefault(obj => obj.Name.ToLower() == "price")?.FilterOptions;

            if (priceFilterOption != null)
            {
                // Value is compared exactly and case-sensitively. A missing role or non-numeric
                // Name makes TryParse write 0.
                int.TryParse(priceFilterOption.FirstOrDefault(x => x.Value.Equals("min"))?.Name, out PriceFilterMinValue);
                int.TryParse(priceFilterOption.FirstOrDefault(x => x.Value.Equals("max"))?.Name, out PriceFilterMaxValue);
                int.TryParse(priceFilterOption.FirstOrDefault(x => x.Value.Equals("from"))?.Name, out PriceFilterFromValue);
                int.TryParse(priceFilterOption.FirstOrDefault(x => x.Value.Equals("to"))?.Name, out PriceFilterToValue);

                // The "min_price" and "max_price" options are used only when both "from" and "to"
                // came out as 0.
                if (PriceFilterFromValue == 0 && PriceFilterToValue == 0)
                {
                    int.TryParse(priceFilterOption.FirstOrDefault(x => x.Value.Equals("min_price"))?.Name, out PriceFilterFromValue);
                    int.TryParse(priceFilterOption.FirstOrDefault(x => x.Value.Equals("max_price"))?.Name, out PriceFilterToValue);
                }

                // Values out of range snap to the bounds. Example: min 500, max 20000, from 0 and
                // to 25000 become from 500 and to 20000.
                if (PriceFilterFromValue < 1 || PriceFilterFromValue <= PriceFilterMinValue)
                {
                    PriceFilterFromValue = PriceFilterMinValue;
                }

                if (PriceFilterToValue < 1 || PriceFilterToValue >= PriceFilterMaxValue)
                {
                    PriceFilterToValue = PriceFilterMaxValue;
                }
            }
        }

        /// <summary>
        /// Manages what should happen on filter select
        /// </summary>
        /// <param name="apiUrl">the api url to search with</param>
        public async Task FilterSelected(string apiUrl)
        {
            // Both paths strip a trailing "&Filters=" and underscores, then trim at "_srt-". The
            // modal path fetches with results excluded. The other path calls GetResults
            // synchronously, so the returned task is already complete.
            if (IsModal)
            {
                await GetFiltersAsync(CleanFiltersPagingApiUrl(CleanApiUrl(apiUrl)), true);
            }
            else
            {
                GetResults.Invoke(CleanFiltersPagingApiUrl(CleanApiUrl(apiUrl)), true);
            }
        }

        /// <summary>
        /// Convenience path for a tapped option: builds its URL, then follows the same route as the
        /// string overload.
        /// </summary>
        public async Task FilterSelected(FilterOption filterOption)
        {
            var apiUrl = GetApiUrlForFilterOption(filterOption);
            await FilterSelected(apiUrl);
        }

        public string GetApiUrlForFilterOption(FilterOption filterOption)
        {
            // Builds the request URL for an option. Returns an empty string when the option or the
            // filter list is missing.
            if (filterOption != null && SearchFilters != null)
            {
                // Finds the group whose option list contains this option, so that its BaseUrl can
                // prefix a relative Url.
                var selectedFilter = SearchFilters.FirstOrDefault(f => f.FilterOptions.Contains(filterOption));

                // Outside the "gb" country, a selected option whose name contains "sale" has its
                // Url cleared on the object itself. Unless ApiUrl is set, the request then becomes
                // the group's BaseUrl alone.
                if (filterOption.Selected == "true" && filterOption.Name.ToLower().Contains("sale") && clientSession.Country.CountryCode != "gb")
                {
                    filterOption.Url = string.Empty;
                }
                // A non-blank ApiUrl wins; otherwise the group's BaseUrl is joined with the
                // option's Url, and nulls concatenate as empty text.
                var RequestUrl = string.IsNullOrWhiteSpace(filterOption?.ApiUrl) ? selectedFilter?.BaseUrl + filterOption.Url : filterOption.ApiUrl;
                //Replace capitialised tags in urls with lower cased tags
                RequestUrl = RequestUrl.ToLower();
                // Item-number URLs get the exclusion marker turned into a "&" parameter and
                // "&filters=" inserted after "pageindex=0". Example:
                // "...&pageindex=0?excludedataelements=results" becomes
                // "...&pageindex=0&filters=&excludedataelements=results".
                if (RequestUrl.Contains("getsearchresultsforitemnumbers"))
                {
                    RequestUrl = RequestUrl.Replace("%3fexcludedataelements=", "&excludedataelements=");
                    RequestUrl = RequestUrl.Replace("?excludedataelements=", "&excludedataelements=");
                    RequestUrl = RequestUrl.Replace("pageindex=0", "pageindex=0&filters=");
                }
                return CleanFiltersPagingApiUrl(RequestUrl);
            }
            return string.Empty;
        }

        /// <summary>
        /// Sends the analytics string for SelectedFilters as they stand, then asks for results from
        /// the stored URL with the flag false. GetResults must be assigned before this is called.
        /// </summary>
        public void ApplySelection()
        {
            Analytics.SendFilterUsageToGA(BuildFiltersAnalyticsString());
            // Reset the ApiUrl for the SearchResultsViewModel and stop any pagination
            GetResults.Invoke(CleanFiltersPagingApiUrl(currentApiUrl), false);
        }

        /// <summary>
        /// Flattens the brand groups and keeps names containing the term, ignoring case; a null
        /// term matches everything. BrandFilterOptions must already be built by
        /// GetSortedBrandFilterOptions.
        /// </summary>
        public void UpdateFilteredBrands(string searchTerm, bool isAndroid = false)
        {
            FilteredBrandOptions = BrandFilterOptions.SelectMany(i => i).ToList();

            FilteredBrandOptions = FilteredBrandOptions.FindAll(option => option.Name.ToLower().Contains(searchTerm?.ToLower()?? string.Empty));
            // On Android, a "SearchBar" placeholder carrying the term is inserted first. If it
            // ends up as the only entry, "No results found…" is appended and an event is sent.
            // Example: term "zz" with no match gives those two entries. An empty term with no
            // brands inserts nothing.
            if (isAndroid)
            {
                if (FilteredBrandOptions.Count > 0 || !string.IsNullOrEmpty(searchTerm))
                {
                    FilteredBrandOptions.Insert(0, new FilterOption
                    {
                        Name = "SearchBar",
                        Value = searchTerm
                    });
                }
                if (FilteredBrandOptions.Count == 1)
                {
                    FilteredBrandOptions.Add(new FilterOption
                    {
                        Name = "No results found…"
                    });
                    NoBrandsForKeywordAnalyticsEvent(searchTerm);
                }
            }
        }

        /// <summary>
        /// Rebuilds BrandFilterOptions from the "brand" group; with no brand group the result is an
        /// empty list of groups.
        /// </summary>
        public void GetSortedBrandFilterOptions()
        {
            var brandFilterOptions = SearchFilters
                ?.FirstOrDefault(a => a.Name?.ToLower() == "brand")
                ?.FilterOptions;

            if (brandFilterOptions == null) brandFilterOptions = new List<FilterOption>();

            BrandFilterOptions = new List<List<FilterOption>>();

            if (brandFilterOptions.Count > 0)
            {
                // Sorts by Count converted with Convert.ToInt32, most common first; a null Count
                // converts to 0. Names are then title-cased in place on the shared option objects.
                var orderedBrandFilterOptions = brandFilterOptions.OrderByDescending(option => Convert.ToInt32(option.Count)).ToList();
                orderedBrandFilterOptions.ForEach(option => option.Name = option.Name.ToTitleCase());

                var popularOptions = new List<FilterOption>();
                var unPopularOptions = orderedBrandFilterOptions;
                // Only with six or more brands are the top five split off. Example: seven brands
                // give a group of five plus two names filed by letter, while five brands are all
                // filed by letter.
                if (orderedBrandFilterOptions.Count() >= 6)
                {
                    popularOptions = orderedBrandFilterOptions?.Take(5)?.ToList() ?? new List<FilterOption>();
                    unPopularOptions = orderedBrandFilterOptions.Skip(5).ToList();
                }

                if (!unPopularOptions.IsNullOrEmpty())
                {
                    // The remaining names are sorted, then grouped by their upper-cased first
                    // character.
                    var optionsByAlphabet = unPopularOptions.ToList().OrderBy(Option => Option.Name)?.GroupBy(x => x.Name.ToUpper()[0])?.ToList();

                    var numberValues = new List<string> { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };
                    var alphaOrdering = new List<string> { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };

                    if (!popularOptions.IsNullOrEmpty())
                        BrandFilterOptions.Add(popularOptions);

                    if (optionsByAlphabet != null)
                    {
                        // All names starting with a digit form one group placed before the
                        // letters. Names starting with any character outside 0-9 and A-Z are left
                        // out of BrandFilterOptions.
                        var numericGroup = optionsByAlphabet.Where((a) => numberValues.Contains(a.Key.ToString().ToUpper())).SelectMany(group => group).ToList();
                        if (numericGroup.Count > 0)
                            BrandFilterOptions.Add(numericGroup);

                        foreach (var item in alphaOrdering)
                        {
                            var group = optionsByAlphabet.Where((a) => a.Key.ToString().ToUpper() == item);
                            //Only if we have results do we add the grouping for the alpabetical order. 
                            if (group.Count() > 0) BrandFilterOptions.Add(group.SelectMany(group => group).ToList());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the GA string from SelectedFilters, numbering only groups that still have a
        /// "true" option. Example: "1_Brand: Nike Adidas|2_Size: 8|". With nothing selected it
        /// returns an empty string.
        /// </summary>
        private string BuildFiltersAnalyticsString()
        {
            var analytics = "";
            var count = 1;

            // Need to build the filter string and the list of selected filters here 
            foreach (var f in SelectedFilters)
            {
                var selectedFilters = f.FilterOptions
                                        .Where(a => a?.Selected?.ToLower() == "true")
                                        .ToList();
                if (selectedFilters.Count() > 0)
                {
                    analytics = $@"{analytics}{count}_{f.DisplayName ?? "No Name"}:";
                    foreach (var sf in selectedFilters)
                    {
                        analytics = $@"{analytics} {sf.Name ?? "No Name"}";
                    }
                    analytics = $@"{analytics}|";
                    count += 1;
                }
            }

            return analytics;
        }

        /// <summary>
        /// Builds the Firebase string, always ending with the result count. Example: "Brand: Nike,
        /// Adidas, Size: 8, Results: 42". With nothing selected it is just "Results: 42".
        /// </summary>
        private string BuildFiltersFirebaseAnalyticsString()
        {
            string FilterString = string.Empty;
            string seperator = ", ";
            string EmptyName = "No Name";

            if (SelectedFilters != null)
            {
                foreach (var filter in SelectedFilters)
                {
                    var selectedFilters = filter.FilterOptions
                                            .Where(a => a?.Selected?.ToLower() == "true")
                                            .ToList();

                    if (selectedFilters.Count() > 0)
                    {
                        FilterString = FilterString + (filter.DisplayName ?? EmptyName) + ": ";

                        foreach (var sf in selectedFilters)
                        {
                            FilterString = FilterString + (sf.Name ?? EmptyName) + seperator;
                        }
                        // Removes the separator after the last option of a group, then adds one
                        // back to divide this group from the next one or from the count.
                        FilterString = FilterString.Remove(FilterString.Length - seperator.Length, seperator.Length);
                        FilterString += seperator;
                    }
                }
            }

            FilterString += $"Results: {TotalResults}";

            return FilterString;
        }

        /// <summary>
        /// Gets the lower cased name of the filter at the given position
        /// </summary>
        /// <param name="position">position of the filter</param>
        public string GetFilterName(int position)
        {
            // A position outside the list yields an empty string.
            return SearchFilters?.ElementAtOrDefault(position)?.Name?.ToLower() ?? string.Empty;
        }

        public bool IsStockFilter(SearchFilter filter)
        {
            // A group counts as stock when its first option's Value is exactly "sale", or when its
            // Name is one of the five listed, ignoring case. A null group is not a stock group.
            if (filter?.FilterOptions?.FirstOrDefault()?.Value == "sale") return true;

            switch (filter?.Name?.ToLower())
            {
                case "new in":
                case "in stock":
                case "back in stock":
                case "offer":
                case "sale":
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Builds a price-range URL from the slider and passes it to FilterSelected. A full-range
        /// selection only refetches when an existing price segment was stripped.
        /// </summary>
        public async Task PriceRangeChange(int fromValue, int toValue, bool valueExcludesPence = false)
        {
            // Slider values without pence are multiplied by 100, so 5 and 90 become 500 and 9000.
            if (valueExcludesPence)
            {
                fromValue = PriceFilterAddPence(fromValue);
                toValue = PriceFilterAddPence(toValue);
            }

            // The event carries the values as they are before clamping.
            _analytics.SendEventToFirebase("filter", "filter_option_select", $"{fromValue} - {toValue}");

            if (fromValue < PriceFilterMinValue)
            {
                fromValue = PriceFilterMinValue;
            }

            if (toValue > PriceFilterMaxValue)
            {
                toValue = PriceFilterMaxValue;
            }

            // The "*" sentinel lets the regexes match a price segment at the very end of the URL.
            // Example: "...brand-nike_minprice-500_maxprice-9000*" loses "minprice-500_" and then
            // "maxprice-9000*", leaving "...brand-nike_".
            var url = currentApiUrl + "*";

            var minReg = @"(minprice-)(.*?)((_)|(\*))";
            var maxReg = @"(maxprice-)(.*?)((_)|(\*))";
            var regex1 = new Regex(minReg);
            var regex2 = new Regex(maxReg);

            url = regex1.Replace(url, "");
            url = regex2.Replace(url, "");
            url = url.Replace("*", "");

            // At full range no price segment is added. A fetch runs only if stripping changed the
            // URL, meaning a price filter was previously applied.
            if (fromValue <= PriceFilterMinValue && toValue >= PriceFilterMaxValue)
            {
                if (url != currentApiUrl)
                {
                    await FilterSelected(CleanFiltersPagingApiUrl(url));
                }
            }
            else
            {
                // This is the segment appended for a partial range, for example
                // "minprice-500_maxprice-9000".
                var urlChanges = $"minprice-{fromValue}_maxprice-{toValue}";

                // FindAPI endpoint required filters in url to be prefixed
                if (SearchType == SearchType.Keyword || SearchType == SearchType.KeywordClearance)
                {
                    // For Keyword and KeywordClearance: if text follows "&filters=" (a 9-character
                    // token), exactly one "_" separator is ensured. If the URL contains "filters"
                    // with nothing after "&filters=", the price follows it directly. If "filters"
                    // is absent, "&Filters=" is appended first.
                    if (url.ToLower().Contains("filters") && url.Substring(url.IndexOf("&filters=", StringComparison.OrdinalIgnoreCase)).Length > 9)
                    {
                        url = url.TrimEnd('_') + "_";
                    }
                    else if (!url.ToLower().Contains("filters"))
                    {
                        url += "&Filters=";
                    }
                }
                else if (url.ToLower().Contains("/category/"))
                {
                    // Splits the path from "/category/" onward. Example:
                    // ".../category/shoes/brand-nike_" gives three parts, so a single "_" is
                    // ensured before the price. ".../category/shoes" gives two parts and gets "/"
                    // appended instead.
                    var tempUrl = url.Substring(url.IndexOf("/category/", StringComparison.OrdinalIgnoreCase))
                        .Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                    // Currently, navigating directly to a URL which has no filters will include the query string '&Filters=' at the end.
                    if (tempUrl.Length == 3)
                    {
                        if (tempUrl[2].Length > 0) // currently selected sort, add '_' to make '*_'
                        {
                            url = url.TrimEnd('_') + "_";
                        }
                    }
                    else
                    {
                        // Something unsual happened. Lets handle it. 
                        url += "/"; // Adding this is safe as we don't append a leading '_'
                    }
                }
                // Search types that match neither branch get the price segment appended directly.
                url += urlChanges;

                // In the case that the value for the filter was de-selected and re-selected fast, to prevent them being added twice.
                if (!SearchResultViewModel.StoredFilters.Contains("price"))
                {
                    SearchResultViewModel.StoredFilters.Add("price");
                }

                // Adding the filter seems to require its value to be applied into the list of existing filters.
                await FilterSelected(CleanFiltersPagingApiUrl(url));
            }
        }

        /// <summary>
        /// Manages clearing filters
        /// </summary>
        public async Task ClearFilters()
        {
            // Prefers the configured cleared-filters URL. Otherwise it uses the current page URL
            // without its "Filters" parameter. If neither is set, nothing happens.
            if (SearchConfig?.ClearedFiltersPage?.ApiUrl != null)
            {
                await FilterSelected(CleanFiltersPagingApiUrl(SearchConfig.ClearedFiltersPage.ApiUrl));
            }
            else if (SearchConfig?.CurrentPage?.ApiUrl != null)
            {
                await FilterSelected(CleanFiltersPagingApiUrl(RemoveQueryStringByKey(SearchConfig.CurrentPage.ApiUrl, "Filters")));
            }
        }

        /// <summary>
        /// Strips API url of a query string
        /// </summary>
        /// <param name="url">The URL</param>
        /// <param name="key">Querystring to remove</param>
        /// <returns>Updated URL</returns>
        public static string RemoveQueryStringByKey(string url, string key)
        {
            // Null input returns an empty string, and a URL without "?" is returned unchanged.
            if (url != null)
            {
                var index = url.IndexOf("?");
                if (index == -1)
                    return url;

                var returnUrl = url.Substring(0, index);

                var opQSs = url.Substring(index + 1).Split('&');
                bool hasQsBeenSet = false;

                for (var i = 0; i < opQSs.Length; i++)
                {
                    // Compares the text before the first "=" with the key, exactly and
                    // case-sensitively. Example: "a?x=1&Filters=b&y=2" with key "Filters" gives
                    // "a?x=1&y=2". Removing the only parameter leaves "a" with no "?".
                    if (!(opQSs[i].Split('=')[0] == key))
                    {
                        if (!hasQsBeenSet)
                        {
                            returnUrl += "?";  // Append query start seporator
                            hasQsBeenSet = true;
                        }
                        else
                        {
                            returnUrl += "&"; // Append query parameter seporator
                        }

                        returnUrl += opQSs[i]; // Append the query string parameter
                    }
                }
                return returnUrl;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Rounds up to whole units, so 1250 gives 13; the round-down variant gives 12.
        /// </summary>
        public static int PriceFilterShedPenceRoundUp(int value)
        {
            return PriceFilterShedPence(value);
        }
        public static int PriceFilterShedPenceRoundDown(int value)
        {
            return PriceFilterShedPence(value, true);
        }
        public static int PriceFilterShedPence(int value, bool roundDown = false)
        {
            if (roundDown)
            {
                // Decimal division keeps the fraction so Floor and Ceiling can round; integer
                // division would always truncate toward zero.
                return (int)Math.Floor((decimal)value / 100);
            }
            else
            {
                return (int)Math.Ceiling((decimal)value / 100);
            }
        }

        /// <summary>
        /// Inverse scaling for slider input: 12 becomes 1200.
        /// </summary>
        public int PriceFilterAddPence(int value)
        {
            return value * 100;
        }

        /// <summary>
        /// Removes categories/filters from the expanded panel and expanded options lists if the user has navigated to another filter group
        /// </summary>

        public void TidyExpandedArrays()
        {
            // Walks backwards so each removal cannot shift entries not yet visited. Names are
            // compared case-sensitively with group Name.
            for (int i = ExpandedPanels.Count - 1; i >= 0; i--)
            {
                var name = ExpandedPanels.ElementAtOrDefault(i);
                if (!string.IsNullOrEmpty(name))
                    if (!SearchFilters?.Any(sf => sf.Name == name) ?? false)
                    {
                        ExpandedPanels.Remove(name);
                    }
            }

            // Expanded option names are pruned against group Name in the same way.
            for (int i = ExpandedOptions.Count - 1; i >= 0; i--)
            {
                var name = ExpandedOptions.ElementAtOrDefault(i);
                if (!string.IsNullOrEmpty(name))
                    if (!SearchFilters?.Any(sf => sf.Name == name) ?? false)
                    {
                        ExpandedOptions.Remove(name);
                    }
            }
        }

        /// <summary>
        /// Caches the view model ready for 'saving state'
        /// </summary>
        public override async Task PrepareForRecycle()
        {
            // The keys here must match those read in PrepareForReUse. SelectedFilters, the brand
            // groups, the callbacks and the linked view model are not part of the cache.
            await CacheValue(SearchConfig, "SearchConfig");
            await CacheValue(SearchFilters, "SearchFilters");
            await CacheValue(TotalResults, "TotalResults");
            await CacheValue(CurrentApiUrl, "CurrentApiUrl");
            await CacheValue(IsModal, "IsModal");
            await CacheValue(PriceFilterMinValue, "PriceFilterMinValue");
            await CacheValue(PriceFilterMaxValue, "PriceFilterMaxValue");
            await CacheValue(PriceFilterFromValue, "PriceFilterFromValue");
            await CacheValue(PriceFilterToValue, "PriceFilterToValue");
            await CacheValue(SearchType, "SearchType");
            await CacheValue(Currency, "Currency");
            await CacheValue(ExpandedPanels, "ExpandedPanels");
            await CacheValue(ExpandedOptions, "ExpandedOptions");
        }

        /// <summary>
        /// Restores the viewmodel
        /// </summary>
        public override async Task PrepareForReUse()
        {
            // Restoring through the properties raises change notification for SearchConfig and
            // SearchFilters, and re-cleans CurrentApiUrl through its setter.
            SearchConfig = await GetFromCache<SearchSearchConfiguration>("SearchConfig");
            SearchFilters = await GetFromCache<List<SearchFilter>>("SearchFilters");
            TotalResults = await GetFromCache<int>("TotalResults");
            CurrentApiUrl = await GetFromCache<string>("CurrentApiUrl");
            IsModal = await GetFromCache<bool>("IsModal");
            PriceFilterMinValue = await GetFromCache<int>("PriceFilterMinValue");
            PriceFilterMaxValue = await GetFromCache<int>("PriceFilterMaxValue");
            PriceFilterFromValue = await GetFromCache<int>("PriceFilterFromValue");
            PriceFilterToValue = await GetFromCache<int>("PriceFilterToValue");
            SearchType = await GetFromCache<SearchType>("SearchType");
            Currency = await GetFromCache<Currency>("Currency");
            ExpandedPanels = await GetFromCache<List<string>>("ExpandedPanels");
            ExpandedOptions = await GetFromCache<List<string>>("ExpandedOptions");
        }

        #region Internal Methods

        /// <summary>
        /// Adds ExcludedDataElements to a provided API url. Although not technically required for all API endpoints, it works just fine.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="dataElements"></param>
        /// <returns></returns>
        private string AddExcludedDataElementsToUrl(string url, string[] dataElements)
        {
            // Uses "&" for any SearchType whose name contains "Keyword" or for SubCategory, since
            // those URLs already carry a query string, and "?" for every other type.
            var filterSeporator = SearchType.ToString().Contains("Keyword") || SearchType == SearchType.KeywordSale || SearchType == SearchType.KeywordClearance || SearchType == SearchType.SubCategory ? "&" : "?";
            // Example: the elements "results" and "suggestions" give
            // "ExcludeDataElements=results-suggestions".
            url = url + filterSeporator + $"ExcludeDataElements={string.Join("-", dataElements)}";
            return url;
        }

        /// <summary>
        /// Removes single '_' that sometimes get's added to url and cuases 500 error
        /// </summary>
        /// <param name="apiUrl">The URL</param>
        /// <returns>Updated URL</returns>
        private string CleanApiUrl(string apiUrl)
        {
            // Strips a trailing "&Filters=" (case-sensitive), then every trailing "_". For
            // example, "...&Filters=brand-nike_" becomes "...&Filters=brand-nike", and
            // "...&Filters=" loses the parameter entirely.
            if (apiUrl.EndsWith("&Filters="))
            {
                apiUrl = apiUrl.Remove(apiUrl.LastIndexOf("&Filters="));
            }
            return apiUrl.TrimEnd('_');
        }

        public static Tuple<string, int> SelectedFiltersList(List<FilterOption> options)
        {
            var output = "";
            var count = 0;
            // Counts options whose Selected is non-null, whatever its text, and joins their names.
            // Example: Nike and Adidas give ("Nike, Adidas", 2).
            foreach (var item in options)
            {
                if (item.Selected != null)
                {
                    // Right to left languages outputted an odd string because the Name is read rtl even with the comma appended to the 
                    // end of the name, but we need to pass the selected filter names without markup with the comma appended, so it renders to the user for language(s) read rtl. 
                    var tempOutput = TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<IClientSession>().Country?.SelectedLanguage?.IsRightToLeft == true ?
                                                             $"{item.Name} ," : $"{item.Name}, ";

                    output = $"{output}{tempOutput}";
                    count++;
                }
            }
            // Trimming removes leading and trailing spaces and commas, so the separator after the
            // last name disappears; a comma at either end of a name is lost too.
            output = output.Trim(' ', ',');
            return new Tuple<string, int>(output, count);
        }

        /// <summary>
        /// ("brand", 3) gives "filter-menu-3-removed-from-brand-filter-grouping". An empty category
        /// name gives an empty tag, and the event method then sends nothing.
        /// </summary>
        public string RemoveFilterGATag(string categoryName, int filterOption)
        {
            if (!categoryName.IsNullOrEmpty())
            {
                // filter-menu-remove-grouping-(selected value element)
                return $"{"filter-menu"}-{filterOption}-removed-from-{categoryName}-filter-grouping";
            }

            return string.Empty;
        }

        /// <summary>
        /// Sends a "Remove" event only when a tag was built.
        /// </summary>
        public void RemoveFilterAnalyticsEvent(string categoryName, int filterOption)
        {
            var gaTag = RemoveFilterGATag(categoryName, filterOption);

            if (!gaTag.IsNullOrEmpty())
            {
                Analytics.TrackEvent("Filter-Menu", "Remove", gaTag);
            }
        }

        /// <summary>
        /// ("brand", 3) gives "filter-menu-3-selected-from-brand-filter-grouping"; an empty
        /// category name gives an empty tag.
        /// </summary>
        public string AddFilterGATag(string categoryName, int filterOption)
        {
            if (!categoryName.IsNullOrEmpty())
            {
                //filter-menu-select-grouping-(selected value element)
                return $"{"filter-menu"}-{filterOption}-selected-from-{categoryName}-filter-grouping";
            }

            return string.Empty;
        }

        /// <summary>
        /// Sends an "Add" event only when a tag was built.
        /// </summary>
        public void AddFilterAnalyticsEvent(string categoryName, int filterOption)
        {
            var gaTag = AddFilterGATag(categoryName, filterOption);

            if (!gaTag.IsNullOrEmpty())
            {
                Analytics.TrackEvent("Filter-Menu", "Add", gaTag);
            }
        }

        /// <summary>
        /// Both bands must be non-zero. (500, 9000) gives "filter-menu-price-range-500-9000", while
        /// (0, 9000) gives an empty tag.
        /// </summary>
        public string PriceFilterAdjustedGATag(int lowband = 0, int highband = 0)
        {
            if (lowband != 0 && highband != 0)
            {
                //filter-menu-price-range-0-100
                return $"{"filter-menu"}-price-range-{lowband}-{highband}";
            }

            return string.Empty;
        }

        /// <summary>
        /// No event is sent when either band is zero.
        /// </summary>
        public void PriceFilterAdjustedAnalyticsEvent(int lowband = 0, int highband = 0)
        {
            var gaTag = PriceFilterAdjustedGATag(lowband, highband);

            if (!gaTag.IsNullOrEmpty())
            {
                Analytics.TrackEvent("Filter-Menu", "Adjusted", gaTag);
            }
        }

        /// <summary>
        /// Requires both the keyword and the brand name; if either is missing the tag is empty.
        /// </summary>
        public string KeywordSearchFilterSelectedGATag(string searchKeyword, string selectedBrandName)
        {
            if (!searchKeyword.IsNullOrEmpty() && !selectedBrandName.IsNullOrEmpty())
            {
                return $"filter-menu-brand-filter-search-{searchKeyword}-{selectedBrandName}";
            }

            return string.Empty;
        }

        public void KeywordSearchFilterSelectedAnalyticsEvent(string searchKeyword, string selectedBrandName)
        {
            var gaTag = KeywordSearchFilterSelectedGATag(searchKeyword, selectedBrandName);

            if (!gaTag.IsNullOrEmpty())
            {
                Analytics.TrackEvent("Filter-Menu", "Search", gaTag);
            }
        }

        /// <summary>
        /// Empty when no keyword is given, so UpdateFilteredBrands never sends this event for a
        /// blank search.
        /// </summary>
        public string NoBrandsForKeywordsGATag(string searchKeyword)
        {
            if (!searchKeyword.IsNullOrEmpty())
            {
                return $"filter-menu-brand-filter-search-{searchKeyword}-noresultsfound";
            }

            return string.Empty;
        }

        public void NoBrandsForKeywordAnalyticsEvent(string searchKeyword)
        {
            var gaTag = NoBrandsForKeywordsGATag(searchKeyword);

            if (!gaTag.IsNullOrEmpty())
            {
                Analytics.TrackEvent("Filter-Menu", "Search", gaTag);
            }
        }

        /// <summary>
        /// Refreshes SelectedFilters first. Returns an empty tag when nothing is selected or
        /// TotalResults is 0, so no GA event is sent in those cases.
        /// </summary>
        public string ApplyFiltersGATag()
        {
            PrepareSelectedFilters();

            var concatenatedFilterTags = BuildFiltersAnalyticsString();

            if (concatenatedFilterTags != "" && TotalResults != 0)
            {
                return $"{"filter-menu"}-brand-filter-search-{concatenatedFilterTags}-resultscount:{TotalResults}";
            }

            return string.Empty;
        }

        /// <summary>
        /// Sends the GA event, refreshes SelectedFilters again, then sends the Firebase string,
        /// which is sent even when the GA tag was empty.
        /// </summary>
        public void ApplyFiltersAnalyticsEvent()
        {
            var gaTag = ApplyFiltersGATag();

            if (!gaTag.IsNullOrEmpty())
            {
                Analytics.TrackEvent("Filter-Menu", "Search", gaTag);
            }

            PrepareSelectedFilters();
            string Filters = BuildFiltersFirebaseAnalyticsString();
            _analytics.SendEventToFirebase("filter", "filter_apply", Filters);
        }

        /// <summary>
        /// Empties SelectedFilters but leaves the StoredFilters and PreselectedFilters lists on
        /// SearchResultViewModel unchanged.
        /// </summary>
        public void ClearAllFiltersAnalyticsEvent()
        {
            Analytics.TrackEvent("Filter-Menu", "Search", "filter-menu-clear-all-filters");
            SelectedFilters.Clear();
            _analytics.SendEventToFirebase("filter", "filter_clear", "All");
        }

        /// <summary>
        /// An empty category name gives an empty tag.
        /// </summary>
        public string FilterTrayExpandedGATag(string categoryName)
        {
            if (!categoryName.IsNullOrEmpty())
            {
                return $"filter-menu-{categoryName}-expanded";
            }
            return string.Empty;
        }

        /// <summary>
        /// Sends an "Expanded" event only for a non-empty category name.
        /// </summary>
        public void FilterTrayExpandedEvent(string categoryName)
        {
            if (!categoryName.IsNullOrEmpty())
            {
                var gaTag = FilterTrayExpandedGATag(categoryName);

                if (!gaTag.IsNullOrEmpty())
                {
                    Analytics.TrackEvent("Filter-Menu", "Expanded", gaTag);
                }
            }
        }

        /// <summary>
        /// Sends the open event to both analytics services.
        /// </summary>
        public void FiltersOpenedEvent()
        {
            Analytics.TrackEvent("Filter-Menu", "Open", "filter-menu-open");
            _analytics.SendEventToFirebase("filter", "filter_box", "Open");
        }

        /// <summary>
        /// Sends the cancel event to both analytics services.
        /// </summary>
        public void FiltersCancelledEvent()
        {
            Analytics.TrackEvent("Filter-Menu", "Search", "filter-menu-cancel");
            _analytics.SendEventToFirebase("filter", "filter_box", "Close");
        }

        #endregion Internal Methods

        #region Stockspeed

        #region Search Filters

        /// <summary>
        /// Each read builds a new list; together the two properties hold every group, each in
        /// exactly one of them.
        /// </summary>
        public IList<SearchFilter> StockSearchFilters => FilterSearchFilters(isStockFilter: true);
        public IList<SearchFilter> NonStockSearchFilters => FilterSearchFilters(isStockFilter: false);

        /// <summary>
        /// Splits groups by IsStockFilter, keeping the order of SearchFilters.
        /// </summary>
        private IList<SearchFilter> FilterSearchFilters(bool isStockFilter)
        {
            return SearchFilters?.Where(filter => IsStockFilter(filter) == isStockFilter).ToList();
        }

        #endregion

        #region Application

        public async Task ClearFiltersAsync()
        {
            // Follows the same fallback as ClearFilters: the cleared-filters URL first, then the
            // current page URL without "Filters".
            if (SearchConfig?.ClearedFiltersPage?.ApiUrl != null)
            {
                await FilterSelected(CleanFiltersPagingApiUrl(SearchConfig.ClearedFiltersPage.ApiUrl));
            }
            else if (SearchConfig?.CurrentPage?.ApiUrl != null)
            {
                await FilterSelected(CleanFiltersPagingApiUrl(RemoveQueryStringByKey(SearchConfig.CurrentPage.ApiUrl, "Filters")));
            }
        }
        #endregion

        /// <summary>
        /// Used by the Union in GetFiltersAsync. Equals compares DisplayName ignoring case, and
        /// GetHashCode hashes Name, with a null Name giving 0.
        /// </summary>
        internal class SearchFilterCompare
            : IEqualityComparer<SearchFilter>
        {
            public bool Equals(SearchFilter x, SearchFilter y)
            {
                //Check whether the SearchFilter's properties are equal.
                if (string.Equals(x.DisplayName, y.DisplayName, StringComparison.OrdinalIgnoreCase)) return true;
                return false;
            }
            public int GetHashCode(SearchFilter obj)
            {
                return obj.Name?.GetHashCode() ?? 0;
            }
        }
        #endregion Stockspeed
    }
}
