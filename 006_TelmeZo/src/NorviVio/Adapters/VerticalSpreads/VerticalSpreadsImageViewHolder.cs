/*
 * Shows one catalogue image, sizes it from the adapter's display state, and turns touches into
 * grid selections or page-and-coordinate reports for the spread touch listener. On each bind the
 * adapter calls UpdateDisplay and then SetItem, and it calls UnsetItem when the holder is
 * recycled. SetItem and UnsetItem both cancel any unfinished image load before clearing the view.
 */
using System;
using System.Drawing;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Views;
using FFImageLoading.Work;
using NorviVio.Fragments.VerticalSpreads;
using TelmeZo.Models;
using Math = System.Math;

namespace NorviVio.Adapters.VerticalSpreads
{
    public class VerticalSpreadsImageViewHolder : RecyclerView.ViewHolder, View.IOnTouchListener
    {
        private const double ImageRatioWidthOverHeight = 0.67;
        /// <summary>
        /// In grid view the image height is divided by 3; in list view it is kept as is.
        /// </summary>
        private const int GridviewHeightScaleFactor = 3;
        private const int LinearviewHeightScaleFactor = 1;
        private SpreadCarouselItem item;
        private IScheduledWork imageLoad;
        private int width;
        private int height;
        private bool isFullscreen;
        private bool isGridview;
        private readonly int filterHeight;
        private readonly ImageViewAsync itemImage;
        private readonly ISpreadTouchListener spreadTouchListener;

        public VerticalSpreadsImageViewHolder(View view, ISpreadTouchListener spreadTouchListener, int width, int height, int filterHeight) : base(view)
        {
            itemImage = view.FindViewById<ImageViewAsync>(Resource.Id.IndividualVerticalSpreadsImageImage);
            this.spreadTouchListener = spreadTouchListener;
            this.width = width;
            this.height = height;
            this.filterHeight = filterHeight;
            ItemView.SetOnTouchListener(this);
        }

        public void SetItem(SpreadCarouselItem item)
        {
            this.item = item;

            if (imageLoad?.IsCancelled == false)
            {
                imageLoad?.Cancel();
            }
            itemImage.SetImageDrawable(null);
            // Loads the item's image, retrying up to 3 times with a 200 ms pause between attempts.
            imageLoad = ImageService.Instance.LoadUrl(this.item.ImageUrl).Retry(3, 200).Into(itemImage);
        }

        public void UpdateDisplay(int width, int height, bool isFullscreen, bool isGridview, float aspectRatio = 1.48f)
        {
            this.width = width;
            this.height = height;
            this.isFullscreen = isFullscreen;
            this.isGridview = isGridview;
            // The image is expected to sit in a RelativeLayout, as this cast requires.
            var layoutParams = (RelativeLayout.LayoutParams)itemImage.LayoutParameters;

            // Landscape fullscreen at 1920x1080 with aspect 1.48 in list view gives height 1080
            // and width min(1598, 1598.4) = 1598; in grid view it gives height 360 and width
            // min(1598, 532.8) = 532.
            if (this.width > this.height && this.isFullscreen)
            {
                layoutParams.Height = RecalculateHeightForGridview(this.height);
                layoutParams.Width = RecalculateWidth((int)(this.height * aspectRatio), layoutParams.Height);
            }
            else if (this.width > this.height && !this.isFullscreen)
            {
                // Landscape without fullscreen subtracts filterHeight from the height before
                // sizing.
                var adjustedHeight = this.height - this.filterHeight;

                layoutParams.Height = RecalculateHeightForGridview(adjustedHeight);
                layoutParams.Width = RecalculateWidth((int)(adjustedHeight * aspectRatio), layoutParams.Height);
            }
            else
            {
                // Portrait fits the width: at 1080x1920 in list view with aspect 1.48, the height
                // is 1080 / 1.48 = 729 and the width is min(1080, 1078.9) = 1078.
                layoutParams.Height = RecalculateHeightForGridview(this.width / aspectRatio);
                layoutParams.Width = RecalculateWidth(this.width, layoutParams.Height);
            }

            itemImage.LayoutParameters = layoutParams;
        }

        public void UnsetItem()
        {
            if (imageLoad?.IsCancelled == false)
            {
                imageLoad?.Cancel();
            }
            itemImage.SetImageDrawable(null);
        }

        public bool OnTouch(View view, MotionEvent motionEvent)
        {
            var handled = false;

            var y = (int)motionEvent.GetY();
            var x = (int)motionEvent.GetX();

            // Claiming Down is what lets the matching Up reach this listener; Move and all other
            // actions return false.
            if(motionEvent.Action == MotionEventActions.Down)
            {
                handled = true;
            }
            else if(motionEvent.Action == MotionEventActions.Up)
            {
                handled = true;

                if (isGridview)
                {
                    spreadTouchListener.GridItemSelected(AdapterPosition);
                }
                else
                {
                    var tileHeight = ItemView.Height;
                    // Maps the touch into parent coordinates, so a tile 600 tall with its top at
                    // 1200, touched at y 150, gives touchY 1350.
                    var fractional = y % tileHeight;
                    var touchY = fractional + (int)ItemView.GetY();

                    // The tile's bounds in its parent are sent along with the bound item's
                    // navigation page.
                    var itemRectangle = new Rectangle((int)ItemView.GetX(), (int)ItemView.GetY(), ItemView.Width, ItemView.Height);

                    spreadTouchListener.SpreadTouchedAtCoordinates(item.NavigationPage, x, touchY, itemRectangle);
                }
            }

            return handled;
        }

        private int RecalculateHeightForGridview(double initialHeight)
        {
            var scaleFactor = isGridview ? GridviewHeightScaleFactor : LinearviewHeightScaleFactor;
            // The integer cast truncates, so 1080 / 3 = 360 and 1000 / 3 = 333.
            return (int)(initialHeight / scaleFactor);
        }

        private int RecalculateWidth(double preWidth, int preHeight)
        {
            // Caps the width at 1.48 times the height, so the image never gets wider than that
            // width-to-height ratio.
            return (int)Math.Min(preWidth, preHeight * 1.48f);
        }
    }
}
