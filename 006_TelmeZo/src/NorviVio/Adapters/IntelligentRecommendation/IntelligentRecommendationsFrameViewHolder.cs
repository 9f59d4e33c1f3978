/*
 * Sets up a titled frame holding a horizontal list of recommended products. Its height depends on
 * whether items exist and whether it serves keyword search. InitView sets the title, height and
 * adapter, and in keyword-search mode it also shows a see-all button. That button's click tracks
 * analytics and runs a full search for the stored keyword through IKeywordSearch. All setup runs
 * from the constructor, so a new instance is ready to show.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NorviVio.Helpers;
using NorviVio.Interfaces;
using TelmeZo.Extensions;
using TelmeZo.ViewModels;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TelmeZo.Enumerations;

namespace NorviVio.Adapters.IntelligentRecommendation
{
    public class IntelligentRecommendationsFrameViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
    {
        private IKeywordSearch keywordSearch;
        private View itemView;
        /// <summary>
        /// Search text used by the see-all button; when it is null or empty, the button only
        /// records analytics.
        /// </summary>
        private string keyword;

        public IntelligentRecommendationsFrameViewHolder(View itemView, 
            List<IRecommendedItem> recommendedItems,
            SourceContextType sourceContextType, 
            string? title = null, 
            string? keyword = null,
            IKeywordSearch keywordSearch = null) : base(itemView)
        {
            this.itemView = itemView;
            this.keyword = keyword;
            this.keywordSearch = keywordSearch;
            InitView(title, recommendedItems, sourceContextType);
        }

        public void InitView(string? title, List<IRecommendedItem> recommendedItems, SourceContextType sourceContextType)
        {
            // A blank title leaves whatever text the layout already has.
            if (!string.IsNullOrWhiteSpace(title))
            {
                var rectitletext = itemView.FindViewById<TextView>(Resource.Id.rectitletext);
                rectitletext.Text = title;
            }

            // Height in dp: 0 with no items, 270 with items, and 330 for keyword search with
            // items, which adds room for the see-all button.
            var viewHeight = 0;
            if (recommendedItems.Any())
            {
                viewHeight = 270;
                if (sourceContextType == SourceContextType.KeywordSearch)
                {
                    viewHeight += 60;
                    InitSeeAllResultsButton();
                }
            }

            var pixelDIPConverterProvider = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
            // Keeps the current width and sets the height in pixels from the dp value, replacing
            // the earlier layout parameters with LinearLayout ones.
            itemView.LayoutParameters = new LinearLayout.LayoutParams(itemView.LayoutParameters.Width, pixelDIPConverterProvider.GetPixelFromDips(viewHeight));

            // Each call builds a fresh adapter over the given list, passing the source type and
            // the keyword search on to its tap handling.
            var intellAdapter = new IntelligentRecommendationAdapter(recommendedItems, sourceContextType,
                keywordSearch);
            var intelliRecImageRecyclerView = itemView.FindViewById<RecyclerView>(Resource.Id.IntelliRecImageRecyclerView);
            intelliRecImageRecyclerView.SetAdapter(intellAdapter);
            intelliRecImageRecyclerView.SetLayoutManager(new LinearLayoutManager(itemView.Context, LinearLayoutManager.Horizontal, false));
        }

        private void InitSeeAllResultsButton()
        {
            var actionButton = itemView.FindViewById<Button>(Resource.Id.actionbutton);
            actionButton.Visibility = ViewStates.Visible;
            actionButton.Text = KeywordSearchViewModel.SeeAllResultsTitle;
            // The holder handles the button's click itself, through its explicit OnClick.
            actionButton.SetOnClickListener(this);
        }

        async void View.IOnClickListener.OnClick(View v)
        {
            // Tracked before the keyword check, so a tap with no keyword is still recorded, with
            // an empty label.
            TelmeZo.Analytics.TrackEvent(
                "EnrichedSearchAutoComplete",
                "Search All Selected",
                keyword ?? string.Empty);
            
            if (!string.IsNullOrEmpty(keyword))
                await keywordSearch.Search(keyword, false);
        }
    }
}
