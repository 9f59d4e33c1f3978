using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using TelmeZo.Models;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// Lays its children out left to right and wraps to a new line when the welvalin one does not fit,
    /// like words in a paragraph. Holds the fit, colour and size chips of the product page.
    /// </summary>
    public class FlowLayout : ViewGroup
    {
        /// <summary>
        /// Gap between chips, across and down, in dips.
        /// </summary>
        private const int SpacingDips = 8;

        private int spacing;

        protected FlowLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public FlowLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }

        public FlowLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            spacing = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>().GetPixelFromDips(SpacingDips);
        }

        /// <summary>
        /// Shows the colour chip of the given colour as not selected; other chips are left as they
        /// are.
        /// </summary>
        public void DeselectColour(CustomColor colour)
        {
            for (int i = 0; i < ChildCount; i++)
            {
                if (GetChildAt(i) is ColourChip chip && chip.Colour?.Colour == colour?.Colour)
                {
                    chip.SetSelectedAppearance(false);
                }
            }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var widthMode = MeasureSpec.GetMode(widthMeasureSpec);
            int availableWidth = widthMode == MeasureSpecMode.Unspecified
                ? int.MaxValue
                : MeasureSpec.GetSize(widthMeasureSpec) - PaddingLeft - PaddingRight;

            int lineWidth = 0;
            int lineHeight = 0;
            int widestLine = 0;
            int totalHeight = 0;

            for (int i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (child.Visibility == ViewStates.Gone)
                {
                    continue;
                }

                MeasureChild(child, widthMeasureSpec, heightMeasureSpec);

                // A chip that does not fit starts a new line, unless it is the first on its line.
                if (lineWidth > 0 && lineWidth + spacing + child.MeasuredWidth > availableWidth)
                {
                    widestLine = Math.Max(widestLine, lineWidth);
                    totalHeight += lineHeight + spacing;
                    lineWidth = 0;
                    lineHeight = 0;
                }

                lineWidth += (lineWidth > 0 ? spacing : 0) + child.MeasuredWidth;
                lineHeight = Math.Max(lineHeight, child.MeasuredHeight);
            }

            widestLine = Math.Max(widestLine, lineWidth);
            totalHeight += lineHeight;

            int width = widthMode == MeasureSpecMode.Exactly
                ? MeasureSpec.GetSize(widthMeasureSpec)
                : widestLine + PaddingLeft + PaddingRight;
            int height = MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.Exactly
                ? MeasureSpec.GetSize(heightMeasureSpec)
                : totalHeight + PaddingTop + PaddingBottom;

            SetMeasuredDimension(width, height);
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            int availableWidth = right - left - PaddingLeft - PaddingRight;
            int x = 0;
            int y = PaddingTop;
            int lineHeight = 0;

            for (int i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (child.Visibility == ViewStates.Gone)
                {
                    continue;
                }

                if (x > 0 && x + spacing + child.MeasuredWidth > availableWidth)
                {
                    x = 0;
                    y += lineHeight + spacing;
                    lineHeight = 0;
                }

                if (x > 0)
                {
                    x += spacing;
                }

                child.Layout(PaddingLeft + x, y, PaddingLeft + x + child.MeasuredWidth, y + child.MeasuredHeight);
                x += child.MeasuredWidth;
                lineHeight = Math.Max(lineHeight, child.MeasuredHeight);
            }
        }
    }
}
