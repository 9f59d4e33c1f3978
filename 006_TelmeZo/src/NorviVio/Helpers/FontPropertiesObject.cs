/*
 * Property bag for TextViewHelpers.ManipulateSpannableString, describing the text and the styles
 * to lay over each delimited substring.
 */
using System;
using Android.App;
using Android.Content;
using Android.Text;

namespace NorviVio.Helpers
{
    public class FontPropertiesObject
    {
        public string Text { get; set; }
        public SpannableString SpannableString { get; set; }
        public Activity Activity { get; set; }
        public Context Context { get; set; }
        public string FontName { get; set; }
        public bool Underline { get; set; }
        public bool ChangeColour { get; set; }
        public bool VerticalAlignmentTop { get; set; }
        public int ColorR { get; set; }
        public int ColorG { get; set; }
        public int ColorB { get; set; }
        /// <summary>
        /// Defaults to an opaque alpha.
        /// </summary>
        public int ColorA { get; set; } = 255;
        /// <summary>
        /// The default -1 adds no size span; only values of 0 or more add one.
        /// </summary>
        public int FontSizeDP { get; set; } = -1;
        public Action ClickAction { get; set; }
        public Action[] ClickActions { get; set; }
        /// <summary>
        /// Text size used for raised alignment; it must be above 0, or VerticalAlignmentTop is
        /// ignored.
        /// </summary>
        public float ViewTextSize { get; set; } = -1;
    }
}
