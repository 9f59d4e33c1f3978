using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using Bumptech.Glide;
using NorviVio.Platform.Controls;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;

namespace NorviVio.Adapters.SearchResults
{
    /// <summary>
    /// Pages of a search result tile: the item's own image, then one image per other colourway.
    /// In right-to-left languages the pages are mirrored, so the item's own image is the last page.
    /// </summary>
    public class SearchResultImagePagerAdapter : PagerAdapter
    {
        private readonly bool isSBC;
        private List<string> imageUrls = new List<string>();

        /// <summary>
        /// Called once the pages of a new item are known, so the tile can load its swatches.
        /// </summary>
        public Action loadSwatchCallback;

        public SearchResultImagePagerAdapter(bool isSBC)
        {
            this.isSBC = isSBC;
        }

        public override int Count => imageUrls.Count;

        /// <summary>
        /// Loads an item of the backup search, whose image names are used as they are.
        /// </summary>
        public void LoadItem(SearchResultView searchResultView, SearchItem searchItem)
        {
            SetPages(searchItem, string.Empty);
        }

        /// <summary>
        /// Loads the item at a position of the primary search results.
        /// </summary>
        public void LoadItem(SearchResultView searchResultView, SearchViewModel searchViewModel, int searchPos)
        {
            SetPages(searchResultView.GetSearchItem(0), searchViewModel?.GetSearchImageBaseUrl(isSBC) ?? string.Empty);
        }

        private void SetPages(SearchItem searchItem, string imageBaseUrl)
        {
            var items = new List<SearchItem>();
            if (searchItem != null)
            {
                items.Add(searchItem);
                items.AddRange(searchItem.Colours ?? new List<SearchItem>());
            }

            imageUrls = items.Select(item => imageBaseUrl + item?.SearchImage).ToList();
            NotifyDataSetChanged();
            loadSwatchCallback?.Invoke();
        }

        private bool IsRightToLeft => ClientSession.Current?.Country?.SelectedLanguage?.IsRightToLeft == true;

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            int index = IsRightToLeft ? Count - position - 1 : position;

            var imageView = new ImageView(container.Context);
            imageView.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            imageView.SetScaleType(ImageView.ScaleType.FitCenter);
            imageView.Clickable = false;

            var url = imageUrls.ElementAtOrDefault(index);
            if (!string.IsNullOrEmpty(url))
            {
                Glide.With(container.Context).Load(url).Into(imageView);
            }

            container.AddView(imageView);
            return imageView;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object objectValue)
        {
            container.RemoveView((View)objectValue);
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object objectValue) => view == objectValue;

        public override int GetItemPosition(Java.Lang.Object objectValue) => PositionNone;
    }
}
