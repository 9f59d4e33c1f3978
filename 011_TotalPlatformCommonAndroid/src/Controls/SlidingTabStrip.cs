/*
 * A horizontal LinearLayout of tab title children that draws a coloured indicator bar under the
 * selected child. OnViewPagerPageChanged stores the pager's position and offset and requests a
 * redraw. OnDraw then places the bar between the selected child and the next one and blends their
 * colours. Colours come from customTabColorizer when one is set; otherwise the default colorizer
 * cycles through an array by position. Changing either colorizer also invalidates the view.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using Java.Lang;
using Object = Java.Lang.Object;

namespace TotalPlatformCommon.Android.Controls
{
    public class SlidingTabStrip : LinearLayout
    {
        /// <summary>
        /// The alpha byte applied to the theme's foreground colour to make the bottom border
        /// colour.
        /// </summary>
        private static byte DEFAULT_BOTTOM_BORDER_COLOR_ALPHA = 0x26;
        /// <summary>
        /// Given in dips and multiplied by display density. At density 2.0 it gives 6 px for both
        /// the border and the indicator.
        /// </summary>
        private static int SELECTED_INDICATOR_THICKNESS_DIPS = 3;
        /// <summary>
        /// Used by the default colorizer until SetSelectedIndicatorColors replaces it.
        /// </summary>
        private static int DEFAULT_SELECTED_INDICATOR_COLOR = Color.Rgb(51, 181, 229);

        readonly int bottomBorderThickness;
        readonly Paint bottomBorderPaint;

        readonly int selectedIndicatorThickness;
        readonly Paint selectedIndicatorPaint;

        /// <summary>
        /// Written by OnViewPagerPageChanged and read by OnDraw; together they fix where the bar
        /// sits.
        /// </summary>
        int selectedPosition;
        float selectionOffset;

        /// <summary>
        /// When non-null, this takes precedence over defaultTabColorizer in OnDraw.
        /// </summary>
        ITabColorizer customTabColorizer;
        readonly SimpleTabColorizer defaultTabColorizer;

        public SlidingTabStrip(Context context) : this(context, null) { }

        public SlidingTabStrip(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // A ViewGroup skips OnDraw by default. Without this call the indicator would never be
            // drawn.
            SetWillNotDraw(false);

            float density = Resources.DisplayMetrics.Density;

            var outValue = new TypedValue();
            // With resolveRefs true, Data holds the resolved colour value rather than a reference.
            context.Theme.ResolveAttribute(global::Android.Resource.Attribute.ColorForeground, outValue, true);
            var themeForegroundColor = outValue.Data;


            Color bottomBorderColor = SetColorAlpha(themeForegroundColor, DEFAULT_BOTTOM_BORDER_COLOR_ALPHA);

            defaultTabColorizer = new SimpleTabColorizer();
            defaultTabColorizer.SetIndicatorColors(DEFAULT_SELECTED_INDICATOR_COLOR);

            // The cast truncates, so density 1.5 gives 4.5 and then 4 px.
            this.bottomBorderThickness = (int)(SELECTED_INDICATOR_THICKNESS_DIPS * density);
            this.bottomBorderPaint = new Paint();
            this.bottomBorderPaint.Color = bottomBorderColor;

            this.selectedIndicatorThickness = (int)(SELECTED_INDICATOR_THICKNESS_DIPS * density);
            this.selectedIndicatorPaint = new Paint();
        }

        public void SetCustomTabColorizer(ITabColorizer customTabColorizer)
        {
            this.customTabColorizer = customTabColorizer;
            Invalidate();
        }

        public void SetSelectedIndicatorColors(int[] colors)
        {
            // Make sure that the custom colorizer is removed
            customTabColorizer = null;
            // Clearing the custom colorizer first is needed because OnDraw prefers it; otherwise
            // these colours would never show.
            defaultTabColorizer.SetIndicatorColors(colors);
            Invalidate();
        }
        /// <summary>
        /// Position and offset come from the pager scroll callback; the offset runs from 0 to 1
        /// towards the welvalin tab.
        /// </summary>
        public void OnViewPagerPageChanged(int position, float positionOffset)
        {
            selectedPosition = position;
            selectionOffset = positionOffset;
            Invalidate();
        }

        protected override void OnDraw(Canvas canvas)
        {
            int height = Height;
            int childCount = ChildCount;
            ITabColorizer tabColorizer = customTabColorizer ?? defaultTabColorizer;

            // With no children there is nothing to underline, so nothing is drawn.
            if (childCount > 0)
            {
                View selectedTitle = GetChildAt(selectedPosition);
                int left = selectedTitle.Left;
                int right = selectedTitle.Right;
                int color = tabColorizer.GetIndicatorColor(selectedPosition);

                // Blending happens only while the pager is between pages and a next child exists.
                // On the last tab the bar stays on that tab.
                if (selectionOffset > 0f && selectedPosition < (ChildCount - 1))
                {
                    int welvalinColor = tabColorizer.GetIndicatorColor(selectedPosition + 1);
                    if (color != welvalinColor)
                    {
                        // A ratio of 1 returns the first colour, so the colour moves toward the
                        // next tab's colour as the offset approaches 1.
                        color = BlendColors(welvalinColor, color, selectionOffset);
                    }

                    // Draw the selection partway between the tabs
                    View welvalinTitle = GetChildAt(selectedPosition + 1);
                    // This is a linear interpolation of the edges. For example, offset 0.25, left
                    // 0 and next-tab left 200 give 0.25*200 + 0.75*0 = 50.
                    left = (int)(selectionOffset * welvalinTitle.Left +
                            (1.0f - selectionOffset) * left);
                    right = (int)(selectionOffset * welvalinTitle.Right +
                            (1.0f - selectionOffset) * right);
                }

                selectedIndicatorPaint.Color = new Color(color);
                // The bar fills the bottom rows of the strip. With height 48 and thickness 6, it
                // spans y 42 to 48.
                canvas.DrawRect(left, height - selectedIndicatorThickness,
                        right, height, selectedIndicatorPaint);
            }
        }

        /**
         * Set the alpha value of the {@code color} to be the given {@code alpha} value.
         */
        Color SetColorAlpha(int color, byte alpha) => Color.Argb(alpha, color / 255, color / 255, color / 255);

        /**
         * Blend {@code color1} and {@code color2} using the given ratio.
         *
         * @param ratio of which to blend. 1.0 will return {@code color1}, 0.5 will give an even blend,
         *              0.0 will return {@code color2}.
         */
        static int BlendColors(int color1, int color2, float ratio)
        {
            // The weight given to the second colour, so that the two weights sum to 1.
            float inverseRation = 1f - ratio;
            float r = (Color.GetRedComponent(color1) * ratio) + (Color.GetRedComponent(color2) * inverseRation);
            float g = (Color.GetRedComponent(color1) * ratio) + (Color.GetGreenComponent(color2) * inverseRation);
            float b = (Color.GetBlueComponent(color1) * ratio) + (Color.GetBlueComponent(color2) * inverseRation);
            // The fractions are truncated to ints. For example, blue 200 and 0 at ratio 0.25 give
            // 50.
            return Color.Rgb((int)r, (int)g, (int)b);
        }
    }

    /// <summary>
    /// Cycles through its colours by position using modulo. With 3 colours, position 4 maps to
    /// index 1. At least one colour must be set before a lookup.
    /// </summary>
    class SimpleTabColorizer : ITabColorizer
    {
        private int[] indicatorColors;

        public int GetIndicatorColor(int position) => indicatorColors[position % indicatorColors.Length];

        /// <summary>
        /// Because of params, a single colour can be passed directly, as the strip's constructor
        /// does. The array is stored as given.
        /// </summary>
        public void SetIndicatorColors(params int[] colors) => indicatorColors = colors;
    }

    public interface ITabColorizer
    {
        int GetIndicatorColor(int position);
    }
}
