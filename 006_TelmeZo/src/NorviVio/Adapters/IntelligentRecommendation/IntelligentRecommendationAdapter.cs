/*
 * Binds up to twelve recommended products into a list and routes a tap on any of them. Each row
 * gets its image through Glide and its title and price text. The view holder calls back into
 * IntellRecItem_OnClickAsync with the tapped position. That method raises selectedItemIndex,
 * publishes a ProductSelectedMessage through MessageHub and sends analytics whose names depend on
 * SourceType. Last, it saves the search when a keyword search object was given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Target;
using NorviVio.Activities;
using NorviVio.Interfaces;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Services.Interfaces;
using TelmeZo.ViewModels;
using Plugin.CurrentActivity;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TelmeZo.Enumerations;

namespace NorviVio.Adapters.IntelligentRecommendation
{
    public class IntelligentRecommendationAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Optional; when it is null, taps skip the save-search step.
        /// </summary>
        private IKeywordSearch keywordSearch;
        private readonly IAnalyticsService _analyticsProvider;
        private readonly IFirebaseStrings _firebaseStrings;
        public event EventHandler<int> selectedItemIndex;
        /// <summary>
        /// Backing list, read by position for both binding and clicks; it may be null, which
        /// ItemCount treats as empty.
        /// </summary>
        public List<IRecommendedItem> RecommendedItemList;
        public Action DismissPopUp { get; set; }

        /// <summary>
        /// Caps the visible rows at 12: a list of 15 shows 12, a list of 5 shows 5, and a null list
        /// shows 0.
        /// </summary>
        public override int ItemCount => RecommendedItemList?.Count > 12 ? 12 : RecommendedItemList?.Count ?? 0;
        public SourceContextType SourceType { get; }

        public IntelligentRecommendationAdapter(
            List<IRecommendedItem> items,
            SourceContextType sourceType = SourceContextType.IntelligentRecommendation,
            IKeywordSearch keywordSearch = null)
        {
            RecommendedItemList = items;
            SourceType = sourceType;
            this.keywordSearch = keywordSearch;

            // Both services are resolved from the shared container at construction, so they must
            // be registered before any adapter is created.
            _analyticsProvider = IoCContainer.Current.Resolve<IAnalyticsService>();
            _firebaseStrings = IoCContainer.Current.Resolve<IFirebaseStrings>();
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.cell_intelli_result_rec_product, parent, false);
            // Passes the click method as a delegate so the holder reports tapped positions back to
            // this adapter.
            return new IntelligentRecommendationViewHolder(view, IntellRecItem_OnClickAsync);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is IntelligentRecommendationViewHolder
                viewHolder)
            {
                // Resets the frame background and clears the old image first, because a recycled
                // holder still shows the previous row's picture until Glide loads the new one.
                viewHolder.IntellRecImageFrame.SetBackgroundResource(Resource.Drawable.roundshape);
                viewHolder.ReleaseImage();

                // ElementAtOrDefault returns null for an out-of-range position, and the row is
                // then left blank.
                var recommendedItem = RecommendedItemList?.ElementAtOrDefault(position);

                if (recommendedItem != null)
                {
                    Glide
                        .With(CrossCurrentActivity.Current.Activity)
                        .Load(recommendedItem.ProductImage)
						.Into(viewHolder.IntellRecImage);
                    viewHolder.IntellRecTitleText.Text = recommendedItem.ProductTitle;
                    viewHolder.IntellRecPriceText.Text = recommendedItem.FormattedPrice;
                    // Stores the bound position on the row view as its tag.
                    viewHolder.ItemView.Tag = position;
                }
            }
        }

        private async Task IntellRecItem_OnClickAsync(int position)
        {
            // Raised before the lookup, so subscribers hear about the position even when no item
            // exists there.
            selectedItemIndex?.Invoke(this, position);
            
            var result = RecommendedItemList.ElementAtOrDefault(position);

            if (result != null)
            {
                // For configurable products the item's Url is overwritten in the list itself, so
                // later taps on the same item also see the new target.
                if (KeywordSearchViewModel.IsConfigurableProduct(result))
                    result.Url = KeywordSearchViewModel.GetConfigurableProductTargetUrl(result);

                // Only the item number without dashes, the url, the source type and a fixed
                // catalog search type are filled in; every other argument is null or false.
                MessageHub.Current.PublishAsync(new ProductSelectedMessage(response: null,
                                                                               itemNumber: result.ItemNumber.RemoveDashesInItemCode(),
                                                                               combos: null,
                                                                               info: null,
                                                                               favourite: null,
                                                                               url: result.Url,
                                                                               selectedContent: null,
                                                                               selectedRecommendation: null,
                                                                               sourceType: SourceType,
                                                                               searchType: SearchType.JSCatalogProduct,
                                                                               showViewMoreInfoButton: false));

                SendIntelRecsAnalytics(position);
            }

            // Runs whether or not an item was found at the position.
            if (keywordSearch != null)
                await keywordSearch.SaveSearch();
        }

        /// <summary>
        /// Flattens an item into the RecommendedItem shape the analytics calls take, turning a null
        /// Price into 0.
        /// </summary>
        private RecommendedItem Convert(IRecommendedItem item)
        {
            var intelItem = new RecommendedItem(
                item.ProductTitle,
                item.ProductImage,
                item.ProductType,
                item.Price ?? 0,
                item.ItemNumber,
                item.Url, 0);
            
            return intelItem;
        }

        /// <summary>
        /// Reports a tap twice: first a Firebase event chosen by SourceType, then a TrackEvent
        /// whose category and action names come from the same branch.
        /// </summary>
        private void SendIntelRecsAnalytics(int position)
        {
            RecommendedItem clicked;
            string pageName, containerName;
            if (SourceType == SourceContextType.KeywordSearch)
            {
                clicked = Convert(RecommendedItemList?.ElementAtOrDefault(position));
                containerName = "EnrichedSearchAutoComplete";
                pageName = "Keyword Search Page";
                // Example: the title Shirt and the price 12.5 give "Shirt 12.5".
                var keyword = string.Format("{0} {1}", clicked?.ProductTitle, clicked?.Price);
                if (!string.IsNullOrWhiteSpace(keyword))
                   _analyticsProvider.SendEventToFirebase(
                       _firebaseStrings.Search, 
                       "auto_s_image_select",
                       keyword);
            }
            else
            {
                clicked = Convert(RecommendedItemList?.ElementAtOrDefault(position));
                containerName = "IntelligentRecommendation";
                pageName = "Home Page";

                // Any source other than KeywordSearch is reported as a select-item event tagged
                // with the list name you_may_also_like.
                _analyticsProvider.SendEventToFirebase(
                    _firebaseStrings.SelectItem,
                    new List<RecommendedItem>() { clicked },
                    new Dictionary<object, object>()
                    {
                            { "list_name", "you_may_also_like" }
                    });
            }

            // The position is reported one-based: a home-page tap at position 2 tracks the
            // category "IntelligentRecommendation Home Page" and the action "Home Page 3".
            TelmeZo.Analytics.TrackEvent($"{containerName} {pageName}",
                                 $"{pageName} {position + 1}",
                                 clicked?.ItemNumber ?? string.Empty);
        }
    }
}
