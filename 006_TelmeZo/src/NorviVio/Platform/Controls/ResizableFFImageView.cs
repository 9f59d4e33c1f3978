/*
 * An image view that sizes itself to keep an aspect ratio. One side comes from the measure spec
 * and the other is derived, either from the loaded drawable's intrinsic size or, when there is no
 * usable drawable, from a fallback orientation. ImageResizePriority picks which side is kept. The
 * fallback orientation is fixed at construction, from a parameter or a layout attribute.
 */
using Android.Runtime;
using System;
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using FFImageLoading.Views;
using TelmeZo.Enumerations;
using Orientation = TelmeZo.Enumerations.Orientation;

namespace NorviVio.Platform.Controls
{
    public class ResizableFFImageView : ImageViewAsync
    {
        private Orientation defaultOrientation;

        public ImageResizePriority ImageResizePriority { get; set; }

        /// <summary>
        /// Constructor used when the runtime wraps an existing Java instance; defaultOrientation
        /// keeps the enum's default value.
        /// </summary>
        protected ResizableFFImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ResizableFFImageView(Context context, Orientation imageOrientation = Orientation.Portrait) : base(context)
        {
            defaultOrientation = imageOrientation;
        }

        /// <summary>
        /// The orientation is read from the WelvalinLoadingSpinner styleable and defaults to portrait
        /// when the attribute is absent. The TypedArray is not recycled here.
        /// </summary>
        public ResizableFFImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            TypedArray imageOrientationAttribute = context.ObtainStyledAttributes(attrs, Resource.Styleable.WelvalinLoadingSpinner);
            defaultOrientation = (Orientation)imageOrientationAttribute.GetInt(Resource.Styleable.WelvalinLoadingSpinner_ImageOrientation, (int) Orientation.Portrait);
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Only the size part of each spec is read; the mode is not consulted, and the computed
            // sizes go to SetMeasuredDimension as they are.
            int measureSpecX = MeasureSpec.GetSize(widthMeasureSpec);
            int measureSpecY = MeasureSpec.GetSize(heightMeasureSpec);

            //If it has an underlying drawable, use it to deduce the W/H 
            if (this.Drawable != null 
                && Drawable.IntrinsicWidth > 0 
                && Drawable.IntrinsicHeight > 0)
            {
                // Width priority keeps the width and scales the height: width 600 with a 400x300
                // drawable gives 600*300/400 = 450. Any other priority keeps the height: height
                // 300 gives width 300*400/300 = 400. Integer division truncates.
                if (ImageResizePriority == ImageResizePriority.Width)
                {
                    measureSpecY = measureSpecX * Drawable.IntrinsicHeight / Drawable.IntrinsicWidth;
                }
                else
                {
                    measureSpecX = measureSpecY * Drawable.IntrinsicWidth / Drawable.IntrinsicHeight;
                }
            }
            else if (defaultOrientation == Orientation.Square)
            {
                // Square makes the height equal the width size, whatever the priority.
                measureSpecY = MeasureSpec.GetSize(widthMeasureSpec);
            }
            else
            {
                //Use a default orientation of 6:4
                int commonWidth = defaultOrientation == Orientation.Landscape ? 6 : 4;
                int commonHeight = defaultOrientation == Orientation.Landscape ? 4 : 6;

                //No underlying drawable, use a default size (6:4)
                if (ImageResizePriority == ImageResizePriority.Width)
                {
                    // Landscape uses 6 wide by 4 high, and any other orientation 4 by 6: with
                    // width priority and width 600, landscape gives height 400 and portrait gives
                    // 900.
                    measureSpecY = measureSpecX * commonHeight / commonWidth;
                }
                else
                {
                    measureSpecX = measureSpecY * commonWidth / commonHeight;
                }
            }
            
            SetMeasuredDimension(measureSpecX, measureSpecY);
        }
    }
}
