/*
 * View model for one search-result tile. It holds a SearchItem and its SearchViewModel and derives
 * display values from them and from the client session's currency: prices, rating, badge
 * visibility, and swatch and image URLs. In every index-based member, index 0 means the item
 * itself and index n means Colours[n - 1]. UpdateModels binds a new item and resets the selection
 * to 0, which also sets ActiveItem; many members dereference Item without a null check, so it must
 * be called before they are read. StoredFilters and PreselectedFilters are static lists shared by
 * every instance.
 */
using System.Collections.Generic;
using System.Linq;
using TotalPlatformCommon.Shared.Models;
using TelmeZo.ViewModels;
using TelmeZo.Infrastructure;
using TelmeZo.Helpers;
using TotalPlatformCommon.Shared.Services;
using TelmeZo.Models;
using TotalPlatformCommon.Shared.Services.Interfaces;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared;

namespace TelmeZo
{

    public class SearchResultViewModel : BaseViewModel
    {
        public static List<string> StoredFilters = new List<string>();
        public static List<string> PreselectedFilters = new List<string>();
        /// <summary>
        /// True only for discounted items when the international service is not in international
        /// mode.
        /// </summary>
        public bool IsSpecialEventItem => Item.IsDiscount && !_internationalService.IsInternational;

        public SearchItem Item;
        public SearchViewModel SearchViewModel;
        public bool IsSBC;

        FavouritesDataContext favouritesViewModel;
        private readonly IInternationalService _internationalService;
        private readonly IClientSession _clientSession;
        private readonly ClientSession clientSession;

        public void UpdateModels(SearchItem item, SearchViewModel searchViewModel)
        {
            Item = item;
            SearchViewModel = searchViewModel;
            SelectedImageIndex = 0;
        }

        public SearchResultViewModel(IInternationalService internationalService, IClientSession clientSession) :
            base()
        {
            // This assigns the constructor parameter, so _clientSession below stores the
            // container's session rather than the argument that was passed in.
            clientSession = (ClientSession)IoCContainer.Current.Resolve<IClientSession>();
            _internationalService = internationalService;
            _clientSession = clientSession;
            // Every construction replaces both static lists, for all instances.
            StoredFilters = new List<string>();
            PreselectedFilters = new List<string>();
        }

        public bool ShowQuickBuy { get; set; }
        public bool SuitResultItem => (Item?.SetItems.Count ?? 0) > 0;
        public string LandscapeImageUrl { get; set; }
        /// <summary>
        /// Adds one for the item's own colour, so three extra colours give 4. A null Item or
        /// Colours gives 0.
        /// </summary>
        public int SwatchCount => Item?.Colours?.Count + 1 ?? default;

        private int selectedImageIndex;
        public int SelectedImageIndex
        {
            get => selectedImageIndex;
            set
            {
                selectedImageIndex = value;
                // For example, index 2 selects Colours[1]. An index past the end makes ActiveItem
                // null through ElementAtOrDefault.
                if (SelectedImageIndex > 0)
                {
                    ActiveItem = Item.Colours.ElementAtOrDefault(SelectedImageIndex - 1);
                }
                else
                {
                    ActiveItem = Item;
                }
            }
        }

        public SearchItem ActiveItem { get; set; }

        public string ColourFormatting(string Colour, string Title, string ColourFixedInTitle)
        {
            if (!string.IsNullOrEmpty(ColourFixedInTitle))
            {
                // Replaces every occurrence. For example, Title "Red Dress" with fixed text "Red"
                // and Colour "Blue" gives "Blue Dress".
                return Title.Replace(ColourFixedInTitle, Colour);
            }
            else
            {
                return Title;
            }
        }

        /// <summary>
        /// Hidden when there are no ratings or the average rating string has length 0.
        /// </summary>
        public bool RatingViewHidden => Item.Ratings == null || Item.Ratings.AverageOverallRating.Length == default;

        /// <summary>
        /// The base URL depends on IsSBC, and the item's image path is appended to it.
        /// </summary>
        public string PlaceHolderImageURL => Item?.SearchImage != null ? SearchViewModel?.GetSearchImageBaseUrl(IsSBC) + Item.SearchImage : string.Empty;

        public bool PetiteImageHidden => Item.PetiteItemNumber == null;

        public bool TallImageHidden => Item.TallItemNumber == null;

        public bool NewInnImageHidden => Item.NewIn == null;

        public decimal RatingValue
        {
            get
            {
                decimal rating = default;
                if (Item?.Ratings?.AverageOverallRating?.Length > 0)
                {
                    // Parsing uses the current culture, and text that cannot be parsed leaves the
                    // rating at 0.
                    decimal.TryParse(Item.Ratings?.AverageOverallRating, out rating);
                }
                return rating;
            }
        }


        public string SearchItemPrice
        {
            get
            {
                // A price range that is not discounted: with the currency shown on the right the
                // whole string is formatted, otherwise the symbol goes before each bound, so "10 -
                // 20" with "$" becomes "$10 - $20".
                if (Item.Price.Contains("-") && !Item.IsDiscount)
                {
                    if (_clientSession.Country.SelectedLanguage.CurrencyAlignRight)
                    {
                        return _clientSession.ContentConfig.Currency.FormattedPrice(Item.Price);
                    }
                    var price = Item.Price.Replace("- ", "- " + _clientSession.ContentConfig.Currency.Symbol);
                    return _clientSession.ContentConfig.Currency.Symbol + price;
                }

                if (Item.IsDiscount)
                {
                    return _clientSession.ContentConfig.Currency.FormattedPrice(Item.Price);
                }

                // A minimum price that differs from Price is passed to the four-argument
                // FormattedPrice overload.
                if (!string.IsNullOrWhiteSpace(Item.MinPrice) && Item.Price != Item.MinPrice)
                {
                    return _clientSession.ContentConfig.Currency.FormattedPrice(Item.Price, Item.MinPrice, Item.Price, false);
                }

                return _clientSession.ContentConfig.Currency.FormattedPrice(Item.Price);
            }
        }

        /// <summary>
        /// True when Colours has at least one entry. A null Colours gives 0, and so false.
        /// </summary>
        public bool SwatchUnderlineViewHidden => (Item.Colours?.Count + 1 ?? 0) > 1;

        public string FormatPrice(string original)
        {
            if (string.IsNullOrEmpty(original)) return string.Empty;

            return _clientSession.ContentConfig.Currency.Symbol + original;
        }

        public string FormattedPriceRange(string original)
        {
            // Text without "-" returns null. Otherwise spaces are removed and the first and last
            // parts are joined, so "10 - 20" with "$" becomes "$10-20".
            if (!original.Contains("-")) return null;

            var priceParts = original.Replace(" ", "").Split(new string[]
            {
                "-"
            }, System.StringSplitOptions.None);

            return _clientSession.ContentConfig.Currency.Symbol + priceParts.First() +
                "-" + priceParts.Last();
        }

        /// <summary>
        /// Index 0 uses the item's own swatch, and any other index must lie between 1 and the
        /// number of colours.
        /// </summary>
        public string SwatchUrlForColorAtIndex(int index) => $"{SearchViewModel.GetSwatchImageBaseUrl()}{(index < 1 ? Item.SwatchImage : Item.Colours[index - 1].SwatchImage)}";

        public string GetColourNameForCurrentItemSetItemAtIndex(int index)
        {
            if (Item != null)
            {
                // An index past the end of Colours falls back to the item's colour. With two
                // colours, index 2 gives Colours[1].Colour and index 3 gives Item.Colour.
                return index > Item?.Colours?.Count
                    ? Item?.Colour ?? string.Empty
                    : (index >= 1 ? Item?.Colours?.ElementAt(index - 1)?.Colour : Item?.Colour) ?? string.Empty;
            }
            else return string.Empty;
        }


        public List<string> SwatchUrlList()
        {
            var urls = new List<string>();
            // Builds one URL per swatch, the item's own swatch first, then each colour in order.
            for (var i = 0; i < (Item.Colours?.Count + 1 ?? default); i++)
            {
                urls.Add(SwatchUrlForColorAtIndex(i));
            }
            return urls;
        }

        public string ImageUrlForItemAtIndex(int index)
        {
            // Index 0 asks for element -1, and ElementAtOrDefault returns null for that as for any
            // index out of range, so the item itself is used.
            var item = Item?.Colours?.ElementAtOrDefault(index - 1) ?? Item;
            var result = string.Empty;
            if (item?.SearchImage != null)
            {
                // SBC items put "/NeutralImage_Large/" between the base URL and the image path.
                if (IsSBC == true)
                {
                    result = SearchViewModel?.GetSearchImageBaseUrl() + "/NeutralImage_Large/" + item?.SearchImage;
                }
                else
                {
                    result = SearchViewModel?.GetSearchImageBaseUrl() + item?.SearchImage;
                }
            }
            return result;
        }

        public void FavouriteTapped()
        {
            // Passes the selected colour variant, which may differ from Item.
            SearchViewModel.FavouriteTapped(ActiveItem);
        }
    }
}
