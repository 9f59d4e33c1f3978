using System.Collections.Generic;
using TelmeZo.Enumerations;
using TelmeZo.Models;
using TinyMessenger;
using TotalPlatformCommon.Shared.Models;

namespace TotalPlatformCommon.Shared.Messages
{
    /// <summary>
    /// Asks the app to show a product page. The item is named by number, by search result or by
    /// url; the other values fill the page before its own data arrives.
    /// </summary>
    public class ProductSelectedMessage : ITinyMessage
    {
        public object Sender { get; private set; }

        public ProductSelectedMessage(SearchItem response, string itemNumber, List<SetItem> combos = null, ClearanceItemInfoItem info = null, Favourite favourite = null, string url = null, Content selectedContent = null, string selectedColour = null, SourceContextType sourceType = SourceContextType.UnknownSource, SearchType searchType = SearchType.None, bool showViewMoreInfoButton = true, RecommendedItem selectedRecommendation = null, bool isDiscountedItem = false)
        {
            Response = response;
            ItemNumber = itemNumber ?? response?.ItemNumber ?? info?.ItemNumber ?? selectedRecommendation?.ItemNumber;
            SetItems = combos ?? response?.SetItems;
            ClearanceItemInfoItem = info;
            Favourite = favourite;
            SpreadUrl = url;
            ShotContent = selectedContent;
            SelectedColour = selectedColour ?? response?.Colour;
            Source = sourceType;
            SearchType = searchType;
            ShowViewMoreInfoButton = showViewMoreInfoButton;
            SelectedRecommendation = selectedRecommendation;
            IsDiscountedItem = isDiscountedItem;
        }

        /// <summary>
        /// For callers that name the source as "source"; the search type comes before it so
        /// positional calls keep binding to the constructor above.
        /// </summary>
        public ProductSelectedMessage(SearchItem response, string itemNumber, List<SetItem> combos, ClearanceItemInfoItem info, Favourite favourite, string url, Content selectedContent, string selectedColour, SearchType searchType = SearchType.None, SourceContextType source = SourceContextType.UnknownSource)
            : this(response, itemNumber, combos, info, favourite, url, selectedContent, selectedColour, sourceType: source, searchType: searchType)
        {
        }

        /// <summary>
        /// The page of the product at the url.
        /// </summary>
        public ProductSelectedMessage(string url, SourceContextType sourceType) : this(null, null, url: url, sourceType: sourceType)
        {
        }

        public ProductSelectedMessage(string itemNumber, SourceContextType contextType, SearchType searchType = SearchType.None) : this(null, itemNumber, sourceType: contextType, searchType: searchType)
        {
        }

        /// <summary>
        /// An item and the page reference of the shot to open it at. The reference is taken as
        /// any object so that a call naming the item by search result, (null, number), still
        /// binds to the search result constructor.
        /// </summary>
        public ProductSelectedMessage(string itemNumber, object pageReference) : this(null, itemNumber)
        {
            PageReference = pageReference?.ToString();
        }

        public ProductSelectedMessage(string productCode, SearchType searchType, SourceContextType sourceContextViewType) : this(null, productCode, sourceType: sourceContextViewType, searchType: searchType)
        {
        }

        public SearchItem Response { get; }
        public string ItemNumber { get; }
        public List<SetItem> SetItems { get; }
        public ClearanceItemInfoItem ClearanceItemInfoItem { get; }
        public Favourite Favourite { get; }
        public string SpreadUrl { get; }
        public Content ShotContent { get; }
        public string SelectedColour { get; }
        public SourceContextType Source { get; }
        public SearchType SearchType { get; }
        public bool ShowViewMoreInfoButton { get; }
        public RecommendedItem SelectedRecommendation { get; }
        public bool IsDiscountedItem { get; }
        public string PageReference { get; set; }
        public string StoreFrontLinkUrl { get; set; }
        public bool IsAutoRedirect { get; set; }
        public object PlaceholderImageData { get; set; }
        public string PlaceholderItemNumber { get; set; }
        public string PlaceholderItemPrice { get; set; }
        public string PlaceholderItemTitle { get; set; }
    }
}
