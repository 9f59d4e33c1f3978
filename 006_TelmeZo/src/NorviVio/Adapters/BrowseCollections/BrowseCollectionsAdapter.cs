/*
 * Lays out a carousel as a RecyclerView of columns, where each adapter item is a triple of
 * SpreadCarouselItem values drawn as up to three stacked images. The first item's Type picks the
 * view type: dividers get their own layout, and the image types share one holder built with sizes
 * from SetParentHeight. SetParentHeight must therefore run before holders are created. Images load
 * through FFImageLoading into handles kept on the holder, and those handles are cancelled when the
 * holder is rebound or recycled. Taps come back through OnClick and are passed to the Callback
 * delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using Java.Interop;
using Java.Lang;
using NorviVio.Adapters.SpreadCarousel;
using TelmeZo.Enumerations;
using TelmeZo.Models;

namespace NorviVio.Adapters.BrowseCollections
{
    /// <summary>
    /// A horizontal scroll view that users cannot drag, because its touch handler never passes
    /// events to the base class.
    /// </summary>
    public class BrowseCollectionHeaderScroll : HorizontalScrollView
    {
        public BrowseCollectionHeaderScroll(Context context) : base(context)
        {

        }

        public BrowseCollectionHeaderScroll(Context context, IAttributeSet attrs) : base(context, attrs)
        {

        }

        public BrowseCollectionHeaderScroll(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {

        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Reports every touch as handled without calling the base handler, so a finger drag
            // never scrolls this view.
            return true;
        }
    }

    public class BrowseCollectionsAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Width-to-height ratio used to turn an image's height into the holder width in
        /// SetParentHeight.
        /// </summary>
        public readonly float AspectRatioSpread = 1.4819102f;
        /// <summary>
        /// One entry per column: up to three items stacked top to bottom. The adapter reads this
        /// list directly, so it must be replaced or changed alongside a data-changed notification.
        /// </summary>
        public List<Tuple<SpreadCarouselItem, SpreadCarouselItem, SpreadCarouselItem>> TargetCollectionItemSet;
        public List<Tuple<string, int>> subSectionCounts;
        int parentHeight;
        int maxImageHeight;
        public int holderWidth;
        public Collection TargetCollection { get; set; }

        public BrowseCollectionsAdapter.SelectionCallback Callback;

        /// <summary>
        /// A null item set counts as zero columns instead of throwing.
        /// </summary>
        public override int ItemCount => TargetCollectionItemSet?.Count() ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Divider holders fall through and get no binding.
            if (holder is BrowseCollectionsImageItemHolder browseCollectionsHolder)
            {
                // Browse - Cancel current task
                browseCollectionsHolder?.ReleaseImages();

                var columnData = TargetCollectionItemSet.ElementAt(position);
                // Stores the column on the holder, where it is available to the holder's own click
                // handling.
                browseCollectionsHolder.columnData = columnData;

                // The second and third slots are nested inside this check, so a column whose first
                // item is null shows no images at all.
                if (columnData.Item1 != null)
                {
                    if (columnData.Item1.ImageUrl != null)
                    {
                        if (columnData.Item1.Selected)
                        {
                            browseCollectionsHolder.ImageViewFirst.SetBackgroundResource(Resource.Color.PINK);
                        }
                        // Position is zero-based, so the column at position 0 is described as
                        // "Image 1 of" the collection name.
                        browseCollectionsHolder.ImageViewFirst.ContentDescription = string.Format("Image {0} of {1}", position + 1, columnData.Item1.CollectionName);
                        // Retry(3, 300) tries a failed download up to three more times, 300 ms
                        // apart. The returned handle is kept so recycling can cancel it.
                        browseCollectionsHolder.LoadingTaskFirst = ImageService.Instance
                                                                                .LoadUrl(columnData.Item1.CollectionUrl)
                                                                                .Retry(3, 300)
                                                                                .FadeAnimation(true)
                                                                                .Into(browseCollectionsHolder.ImageViewFirst);
                    }

                    if (columnData.Item2 != null)
                    {
                        if (columnData.Item2.Selected)
                        {
                            browseCollectionsHolder.ImageViewSecond.SetBackgroundResource(Resource.Color.PINK);
                        }
                        if (columnData.Item2.ImageUrl != null)
                        {
                            browseCollectionsHolder.ImageViewSecond.ContentDescription = string.Format("Image {0} of {1}", position + 1, columnData.Item2.CollectionName);
                            browseCollectionsHolder.LoadingTaskSecond = ImageService.Instance
                                                                                    .LoadUrl(columnData.Item2.CollectionUrl)
                                                                                    .Retry(3, 300)
                                                                                    .FadeAnimation(true)
                                                                                    .Into(browseCollectionsHolder.ImageViewSecond);
                        }
                    }

                    if (columnData.Item3 != null)
                    {
                        if (columnData.Item3.Selected)
                        {
                            browseCollectionsHolder.ImageViewThird.SetBackgroundResource(Resource.Color.PINK);
                        }
                        if (columnData.Item3.ImageUrl != null)
                        {
                            browseCollectionsHolder.ImageViewThird.ContentDescription = string.Format("Image {0} of {1}", position + 1, columnData.Item3.CollectionName);
                            browseCollectionsHolder.LoadingTaskThird = ImageService.Instance
                                                                                    .LoadUrl(columnData.Item3.CollectionUrl)
                                                                                    .Retry(3, 300)
                                                                                    .FadeAnimation(true)
                                                                                    .Into(browseCollectionsHolder.ImageViewThird);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Cancels all three pending loads and clears the bitmaps, so a download that finishes late
        /// cannot draw an old image into a reused holder.
        /// </summary>
        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            if(holder is BrowseCollectionsImageItemHolder)
            {
                var browseCollectionsHolder = (BrowseCollectionsImageItemHolder)holder;
                browseCollectionsHolder.LoadingTaskFirst?.Cancel();
                browseCollectionsHolder.LoadingTaskSecond?.Cancel();
                browseCollectionsHolder.LoadingTaskThird?.Cancel();

                browseCollectionsHolder.ImageViewFirst.SetImageBitmap(null);
                browseCollectionsHolder.ImageViewSecond.SetImageBitmap(null);
                browseCollectionsHolder.ImageViewThird.SetImageBitmap(null);
            }
            base.OnViewRecycled(holder);
        }

        public override int GetItemViewType(int position)
        {
            // The view type is the first item's ItemType cast to int, and OnCreateViewHolder casts
            // it back. This assumes Item1 is never null, unlike the null checks in
            // OnBindViewHolder.
            int itemSetType = (int)TargetCollectionItemSet[position].Item1.Type;
            return itemSetType;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            RecyclerView.ViewHolder holder = null;

            ItemType imageType = (ItemType)viewType;

            // A view type outside these four cases leaves the holder null.
            switch (imageType)
            {
                case ItemType.Divider:
                    View layout = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.spread_carousel_divider, parent, false);
                    //To have a wider Margin between the items to denote rows
                    layout.SetPadding(5, 0, 30, 5);
                    RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams(layout.LayoutParameters);
                    lp.SetMargins(0, 0, 0, 30);
                    layout.LayoutParameters = lp;
                    holder = new SpreadCarouselDividerItemViewHolder(layout);
                    break;
                case ItemType.Storefront:
                case ItemType.Spread:
                case ItemType.Blank:
                    View layoutBrowse = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.spread_carousel_image_item, parent, false);
                    // Every image holder gets the same width, taken from the last SetParentHeight
                    // call. It is 0 if that call has not happened yet.
                    layoutBrowse.LayoutParameters.Width = holderWidth;
                    // Passes OnClick so each holder reports taps back through this adapter.
                    holder = new BrowseCollectionsImageItemHolder(layoutBrowse, OnClick, maxImageHeight, holderWidth);
                    break;
            }

            return holder;
        }
        public void OnClick(SpreadCarouselItem spreadItem)
        {
            // Null items are ignored. A non-null tap calls Callback directly, so Callback must be
            // assigned before any holder can be tapped.
            if(spreadItem != null)
            {
                Callback(spreadItem);
            }
        }

        public void SetParentHeight(int prtHeight)
        {
            this.parentHeight = prtHeight;
            // The height is split into three rows using integer division before scaling. For
            // example, 900 becomes 300, and 300 × 1.4819102 ≈ 444.57 rounds to a width of 445.
            holderWidth = Convert.ToInt32((parentHeight / 3) * AspectRatioSpread);
            maxImageHeight = Convert.ToInt32(parentHeight / 3);
        }
        /// <summary>
        /// Signature of the handler that receives a tapped carousel item.
        /// </summary>
        public delegate void SelectionCallback(SpreadCarouselItem selectedItem);
    }
}
