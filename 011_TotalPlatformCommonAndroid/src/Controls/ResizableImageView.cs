/*
 * An ImageView that measures itself to keep a fixed aspect ratio. It takes one side from the
 * measure spec and derives the other from it. If a drawable with a positive intrinsic size is set,
 * the ratio is the drawable's own. Otherwise the ratio comes from the orientation given to the
 * constructor or the XML attribute: square, 6:4 or 4:6. ImageResizePriority picks which side is
 * derived.
 */
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using TotalPlatformCommon.Shared.Enumerations;
using NorviVio.Platform.Controls;
using Orientation = TelmeZo.Enumerations.Orientation;

namespace TotalPlatformCommon.Android.Controls
{
    public class ResizableImageView : ImageView
    {
        /// <summary>
        /// Only used when there is no drawable with a positive intrinsic width and height.
        /// </summary>
        private Orientation defaultOrientation;

        /// <summary>
        /// Height makes the height follow the measured width. Any other value makes the width
        /// follow the measured height.
        /// </summary>
        public ImageResizePriority ImageResizePriority { get; set; }

        /// <summary>
        /// The runtime uses this when it re-wraps an existing Java object. defaultOrientation stays
        /// at the enum's zero value.
        /// </summary>
        protected ResizableImageView(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ResizableImageView(Context context, Orientation imageOrientation = Orientation.Automatic) : base(context)
        {
            defaultOrientation = imageOrientation;
        }

        public ResizableImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            TypedArray typedArray = context.ObtainStyledAttributes(attrs, Resource.Styleable.ResizableImages);
            // If the attribute is absent, the orientation falls back to the enum value 0.
            defaultOrientation = (Orientation)typedArray.GetInt(Resource.Styleable.ResizableImages_defaultOrientation, 0);
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Only the size part of each spec is read. The measure mode is not consulted.
            var width = MeasureSpec.GetSize(widthMeasureSpec);
            var height = MeasureSpec.GetSize(heightMeasureSpec);

            if (Drawable != null && Drawable.IntrinsicWidth > 0 && Drawable.IntrinsicHeight > 0)
            {
                if (ImageResizePriority == ImageResizePriority.Height)
                {
                    // Multiplying before dividing keeps integer precision. For example, width 300
                    // with a 200x100 drawable gives 300*100/200 = 150.
                    height = width * Drawable.IntrinsicHeight / Drawable.IntrinsicWidth;
                }
                else
                {
                    width = height * Drawable.IntrinsicWidth / Drawable.IntrinsicHeight;
                }
            }
            else if (defaultOrientation == Orientation.Square)
            {
                // The width spec's size is used for both sides.
                height = MeasureSpec.GetSize(widthMeasureSpec);
            }
            else
            {
                // Portrait gives 6:4 width to height; every other orientation gives 4:6. For
                // example, a Portrait view with Height priority and width 300 gets height 300*4/6
                // = 200.
                int widthFactor = (defaultOrientation == Orientation.Portrait) ? 6 : 4;
                int heightFactor = (defaultOrientation == Orientation.Portrait) ? 4 : 6;
                if (ImageResizePriority == ImageResizePriority.Height)
                {
                    height = width * heightFactor / widthFactor;
                }
                else
                {
                    width = height * widthFactor / heightFactor;
                }
            }
            SetMeasuredDimension(width, height);
        }
    }
}
