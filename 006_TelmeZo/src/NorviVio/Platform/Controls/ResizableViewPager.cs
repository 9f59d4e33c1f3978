using System;
using Android.Content;
using Android.Runtime;
using AndroidX.ViewPager.Widget;
using Orientation = TelmeZo.Enumerations.Orientation;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// Image pager of a search result tile whose height follows its width, with the same ratios as
    /// the tile: a 2:1 banner for shop-by-colour tiles, 6:4 for portrait, 4:6 for the others.
    /// </summary>
    public class ResizableViewPager : ViewPager
    {
        private readonly Orientation imageOrientation;
        private readonly bool isSBC;

        protected ResizableViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public ResizableViewPager(Context context, Orientation imageOrientation, bool isSBC) : base(context)
        {
            this.imageOrientation = imageOrientation;
            this.isSBC = isSBC;
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var width = MeasureSpec.GetSize(widthMeasureSpec);
            int height;
            if (isSBC)
            {
                height = width / 2;
            }
            else if (imageOrientation == Orientation.Portrait)
            {
                height = width * 4 / 6;
            }
            else
            {
                height = width * 6 / 4;
            }

            base.OnMeasure(widthMeasureSpec, MeasureSpec.MakeMeasureSpec(height, Android.Views.MeasureSpecMode.Exactly));
        }
    }
}
