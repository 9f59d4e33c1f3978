/*
 * Holds one recycled row of three async image views that all have the same size. Each view shows
 * one item of a three-item tuple and reports taps through a shared callback. Whoever binds the row
 * assigns columnData. Each click handler reads it at tap time, so a tap passes the item bound most
 * recently, not one captured at construction. ReleaseImages clears the bitmaps and backgrounds so
 * a reused row shows nothing stale.
 */
using System;
using Android.Graphics;
using Android.Widget;
using FFImageLoading.Views;
using FFImageLoading.Work;
using TelmeZo.Models;
using Android.Views;
using Android.Support.V7.Widget;

namespace NorviVio.Adapters.BrowseCollections
{
    public class BrowseCollectionsImageItemHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Must be assigned before any tap is handled, because all three click handlers dereference
        /// it when they run.
        /// </summary>
        public Tuple<SpreadCarouselItem, SpreadCarouselItem, SpreadCarouselItem> columnData;
        public ImageViewAsync ImageViewFirst;
        public ImageViewAsync ImageViewSecond;
        public ImageViewAsync ImageViewThird;
        public IScheduledWork LoadingTaskFirst;
        public IScheduledWork LoadingTaskSecond;
        public IScheduledWork LoadingTaskThird;

        /// <summary>
        /// The Xamarin runtime uses this constructor to wrap an existing Java peer. It leaves every
        /// view field unset.
        /// </summary>
        protected BrowseCollectionsImageItemHolder(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// imageHeight and imageWidth overwrite each view's layout params in place, so all three
        /// cells take these sizes whatever the layout resource says.
        /// </summary>
        public BrowseCollectionsImageItemHolder(View itemView, ItemClickCallback itemCallback, int imageHeight, int imageWidth) : base(itemView)
        {
            ImageViewFirst = itemView.FindViewById<ImageViewAsync>(Resource.Id.CarouselImageViewFirst);
            ImageViewFirst.LayoutParameters.Height = imageHeight;
            ImageViewFirst.LayoutParameters.Width = imageWidth;
            ImageViewFirst.Click += (o, s) =>
            {
                itemCallback(columnData.Item1);
            };

            ImageViewSecond = itemView.FindViewById<ImageViewAsync>(Resource.Id.CarouselImageViewSecond);
            ImageViewSecond.LayoutParameters.Height = imageHeight;
            ImageViewSecond.LayoutParameters.Width = imageWidth;
            ImageViewSecond.Click += (o, s) =>
            {
                itemCallback(columnData.Item2);
            };

            ImageViewThird = itemView.FindViewById<ImageViewAsync>(Resource.Id.CarouselImageViewThird);
            ImageViewThird.LayoutParameters.Height = imageHeight;
            ImageViewThird.LayoutParameters.Width = imageWidth;
            ImageViewThird.Click += (o, s) =>
            {
                itemCallback(columnData.Item3);
            };
        }

        public void ReleaseImages()
        {
            ImageViewFirst.SetImageBitmap(null);
            // default(int) is 0, and passing 0 to SetBackgroundResource removes the background
            // instead of loading a resource.
            ImageViewFirst.SetBackgroundResource(default(int));

            ImageViewSecond.SetImageBitmap(null);
            ImageViewSecond.SetBackgroundResource(default(int));

            ImageViewThird.SetImageBitmap(null);
            ImageViewThird.SetBackgroundResource(default(int));
        }


        /// <summary>
        /// Receives the item of the tapped cell: Item1, Item2 or Item3 of columnData.
        /// </summary>
        public delegate void ItemClickCallback(SpreadCarouselItem spreadItem);
    }
}
