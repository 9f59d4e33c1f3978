/*
 * Fetches paged sale or clearance search results from the catalogue service and gathers them as
 * ClearanceItemInfoItems for display. GetResultsAsync takes a given search type or guesses one
 * from words in the URL, can append an ExcludeDataElements query, and reads the page number from
 * an "srt-" offset. It fetches only when that page is above LastRequestedPageIndex. A successful
 * response updates the config, totals, filters and image base URLs, and appends up to 24 converted
 * items. ClearResults resets this state so page 1 can be requested again.
 */
using System;
using System.Collections.Generic;

using System.Text.RegularExpressions;
using System.Linq;
using System.Threading.Tasks;
using TelmeZo.Models;
using TelmeZo.Infrastructure;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Models;
using TelmeZo.Enumerations;
using TelmeZo.Models.SizeGuide;
using TotalPlatformCommon.Shared.Configuration;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;

namespace TelmeZo.ViewModels
{
	public class SaleClearanceResultsViewModel : BaseViewModel
	{
		/// <summary>
		/// Matches a keyword shaped like an item number: a digit or l/L, two digits, an optional
		/// hyphen, three digits, then optionally the same separator plus three alphanumerics.
		/// "123-456-ABC" and "123456ABC" match; "123-456ABC" does not, because the back-reference
		/// requires the same separator.
		/// </summary>
		readonly Regex regexItemNumber = new Regex(@"^[0-9lL]\d{2}(-?)\d{3}(\1[0-9a-zA-Z]{3})?$");

		Search search;
		SearchSearchConfiguration searchConfig;
		List<SearchFilter> searchFilters;
		List<SearchItem> searchResults;
		List<ClearanceItemInfoItem> clearanceItemInfoItems;
		/// <summary>
		/// Set from the config's PageTotal, or computed from totalResults when PageTotal is null.
		/// </summary>
		int totalPages;
		int totalResults;

		public SearchType SearchType { get; set; }
		public string InitialApiUrl { get; set; }
		public string InitialKeyword { get; set; }
		public string InitialFilter { get; set; }

		public string CurrentApiUrl { get; set; }

		public Currency Currency { get; set; }

		/// <summary>
		/// Highest page fetched so far; GetResultsAsync ignores any page at or below it.
		/// </summary>
		public int LastRequestedPageIndex { get; set; }

		public Search Search
		{
			get { return search; }
			set { RaiseAndUpdate(ref search, value); }
		}

		public SearchSearchConfiguration SearchConfig
		{
			get { return searchConfig; }
			set { RaiseAndUpdate(ref searchConfig, value); }
		}

		public List<SearchFilter> SearchFilters
		{
			get { return searchFilters; }
			set { RaiseAndUpdate(ref searchFilters, value); }
		}

		public List<SearchItem> SearchResults
		{
			get { return searchResults; }
			set { RaiseAndUpdate(ref searchResults, value); }
		}

		public List<ClearanceItemInfoItem> ClearanceItemInfoItems
		{
			get { return clearanceItemInfoItems; }
			set { RaiseAndUpdate(ref clearanceItemInfoItems, value); }
		}

		public int TotalResults
		{
			get { return totalResults; }
			set { RaiseAndUpdate(ref totalResults, value); }
		}

		public string BaseUrl { get; set; }
		public string SearchImageBaseUrl { get; set; }
		public string SearchImageHighResBaseUrl { get; set; }
		public string SearchImageLowResBaseUrl { get; set; }
		public string SwatchImageBaseUrl { get; set; }
		public string SwatchImageHighResBaseUrl { get; set; }

		public override async Task InitAsync()
		{
			// Uses the initial URL with filters kept, so the first response also brings filters
			// and suggestions.
			await GetResultsAsync(InitialApiUrl, false, SearchType);
		}

		public async Task GetResultsAsync(string apiUrl, bool excludeFilters = false, SearchType searchType = SearchType.None)
		{

			if (searchType != SearchType.None)
			{
				SearchType = searchType;
			}
			else
			{
				SearchType = DiscoverSearchTypeFromUrl(apiUrl);
			}

			CurrentApiUrl = apiUrl;

			string newApiUrl = excludeFilters ? AddExcludedDataElementsToUrl(apiUrl, new[] { "filters", "suggestions" }) : apiUrl;

			// The page number is read after exclusion is added, but the appended text does not
			// contain "srt-", so the page is unchanged.
			var pageNo = GetPageNoFromApiUrl(newApiUrl);

			// For example, once page 2 has loaded, requests for page 1 or 2 return immediately
			// without changing any state beyond SearchType and CurrentApiUrl.
			if (pageNo > LastRequestedPageIndex)
			{
				LastRequestedPageIndex = pageNo;

				using (new Busy (this))
				{
					var catalogueService = IoCContainer.Current.Resolve<ICatalogueService>();
					Task<SearchResponse> task = null;

					// The plain Keyword and Category types match no case. They leave task null, so
					// the else branch below empties SearchResults.
					switch (SearchType)
					{
						case SearchType.ClearanceKeyword:
							task = catalogueService.GetClearanceSearchResultsByKeyword(newApiUrl);
							break;
						case SearchType.ClearanceCategory:
							task = catalogueService.GetClearanceSearchResultsByCategory(newApiUrl);
							break;
						case SearchType.SaleKeyword:
							task = catalogueService.GetSaleSearchResultsByKeyword(newApiUrl);
							break;
						case SearchType.SaleCategory:
							task = catalogueService.GetSaleSearchResultsByCategory(newApiUrl);
							break;
					}

					if (task != null)
					{
						// After awaiting through RunSafe, the task's completed and faulted state
						// is checked explicitly below.
						await task.RunSafe();
					}

					if (task != null && task.IsCompleted && !task.IsFaulted && task?.Result != null)
					{
						Search = task?.Result.Search;
						Currency = task?.Result.Currency;

						if (Search != null)
						{
							if (Search.SearchConfig != null)
							{
								SearchConfig = Search.SearchConfig;
								SearchConfig.SearchType = SearchType;

								// A null or non-numeric value leaves the field at 0.
								int.TryParse(Search.SearchConfig.PageTotal, out this.totalPages);
								int.TryParse(Search.SearchConfig.TotalResults, out this.totalResults);

								TotalResults = this.totalResults;

								if (this.totalResults == 1 && SearchType.IsKeyword()
									 && !string.IsNullOrWhiteSpace(InitialKeyword) && this.regexItemNumber.IsMatch(InitialKeyword))
								{
									var searchItem = this.Search?.SearchResults?.Items?.FirstOrDefault();
								}

								// Fallback when the page count is missing: 50 results give 50 / 24
								// = 2 pages, and the remainder of 2 adds one more, for 3.
								if (search.SearchConfig.PageTotal == null && totalResults > 0)
								{
									totalPages = totalResults / 24;

									if (totalResults % 24 != 0)
									{
										totalPages = totalPages + 1;
									}
								}
							}

							if (Search.SearchFilter != null)
							{
								SearchFilters = Search.SearchFilter;
							}

							if (Search.SearchResults != null)
							{
								BaseUrl = Search.SearchResults.BaseUrl;
								SearchImageBaseUrl = Search.SearchResults.SearchImageBaseUrl;
								SearchImageHighResBaseUrl = Search.SearchResults.SearchImageHighResBaseUrl;
								SearchImageLowResBaseUrl = Search.SearchResults.SearchImageLowResBaseUrl;
								SwatchImageBaseUrl = Search.SearchResults.SwatchImageBaseUrl;
								SwatchImageHighResBaseUrl = Search.SearchResults.SwatchImageHighResBaseUrl;

								if (SearchResults == null)
								{
									SearchResults = new List<SearchItem>();
								}

								if (ClearanceItemInfoItems == null)
								{
									ClearanceItemInfoItems = new List<ClearanceItemInfoItem>();
								}

								// Caps each page at 24 items, the same page size
								// GetPageNoFromApiUrl assumes for "srt-" offsets.
								if (Search.SearchResults.Items.Count > 24)
								{
									Search.SearchResults.Items.RemoveRange(24, Search.SearchResults.Items.Count - 24);
								}

								// Items are appended to the existing list rather than replacing
								// it, so successive pages add to what has already loaded.
								foreach (SearchItem item in Search.SearchResults.Items)
								{
									item.SearchType = this.SearchType;
									ClearanceItemInfoItems.Add(CreateClearanceItemInfoItemFromSearchItem(item));
								}

								// Adding to the existing lists does not go through the setters, so
								// change notifications are raised explicitly.
								Raise(nameof(ClearanceItemInfoItems));
								Raise(nameof(SearchResults));
							}
						}
					}
					else
					{
						// Reached when no task was chosen or the call failed;
						// ClearanceItemInfoItems is left as it was.
						SearchResults = new List<SearchItem>();
					}
				}
			}
		}

		/// <summary>
		/// Resets paging to 0 so the welvalin request, including page 1, is accepted again.
		/// </summary>
		public void ClearResults()
		{
			this.Search = null;
			this.SearchConfig = null;
			this.SearchFilters = null;
			// Nulling the lists makes the next successful fetch create fresh ones instead of
			// appending to old items.
			this.SearchResults = null;
			this.ClearanceItemInfoItems = null;
			this.LastRequestedPageIndex = 0;
		}

	
		ClearanceItemInfoItem CreateClearanceItemInfoItemFromSearchItem(SearchItem searchItem)
		{
			var cliItem = new ClearanceItemInfoItem()
			{
                ApiUrl = searchItem.ApiUrl,
				Composition = searchItem.Composition,
				FurtherReductions = searchItem.FurtherReductions,
				History = searchItem.History != null ? new ClearanceItemInfoItemHistory{ PriceHistory =  searchItem.History?.PriceHistory } : null,
				ItemNumber = searchItem.ItemNumber,
				ItemOptions = searchItem.ItemOptions,
				Name = searchItem.Name,
				Url = searchItem.Url,
				Media = new ShotMedia
				{
					ImageBaseUrl = SearchImageBaseUrl,
					ValidImageTypes = new List<string>
					{
						ValidImageType.Main.ToString(),
						ValidImageType.Large.ToString()
					},
					MediaItems = new List<MediaItem>
					{
						new MediaItem
						{
							FileName = searchItem.SearchImage,
							Name = searchItem.ItemNumber,
							Type = ValidImageType.Small.ToString()
						}
					}
				}
			};

			return cliItem;
		}

		/// <summary>
		/// "sale" is checked before "clearance", so a URL containing both words is treated as a
		/// sale search. A URL without "keyword" is treated as a category search.
		/// </summary>
		SearchType DiscoverSearchTypeFromUrl(string url)
		{
			if (url?.ToLower().Contains("keyword") == true)
			{
				if (url.ToLower().Contains("sale"))
				{
					return SearchType.SaleKeyword;
				}
				else if (url.ToLower().Contains("clearance"))
				{
					return SearchType.ClearanceKeyword;
				}
				return SearchType.Keyword;
			}
			else
			{
				if (url.ToLower().Contains("sale"))
				{
					return SearchType.SaleCategory;
				}
				else if (url.ToLower().Contains("clearance"))
				{
					return SearchType.ClearanceCategory;
				}
				return SearchType.Category;
			}
		}

		/// <summary>
		/// Keyword URLs get the parameter with '&amp;', category URLs with '?'. For example,
		/// keyword URL "x?q=top" becomes "x?q=top&amp;ExcludeDataElements=filters-suggestions".
		/// </summary>
		string AddExcludedDataElementsToUrl(string url, string[] dataElements)
		{
			if (this.SearchType.IsKeyword())
			{
				url = $"{url}&ExcludeDataElements={string.Join("-", dataElements)}";
			}
			else
			{
				url = $"{url}?ExcludeDataElements={string.Join("-", dataElements)}";
			}

			return url;
		}

		/// <summary>
		/// Converts an item offset to a 1-based page of 24 items. For example, ".../srt-48/..."
		/// gives "48", and 48 / 24 + 1 = 3. A missing, unparsable, zero, below-24 or non-multiple
		/// offset gives page 1.
		/// </summary>
		int GetPageNoFromApiUrl(string url)
		{
			if (!string.IsNullOrWhiteSpace(url) && url.ToLower().Contains("srt-"))
			{
				var relevantUrlPart = url.ToLower().Split(new[] { "srt-" }, StringSplitOptions.RemoveEmptyEntries);

				if (relevantUrlPart.Length > 1)
				{
					var strNumber = relevantUrlPart[1].Split(new[] { "/", "?", "&", "_" }, StringSplitOptions.RemoveEmptyEntries)[0];
					var isNumber = int.TryParse(strNumber, out int number);

					if (number >= 24 && number % 24 == 0)
					{
						var pageNo = (number / 24) + 1;

						return pageNo;
					}
				}
			}
			return 1;
		}		
	}
}
