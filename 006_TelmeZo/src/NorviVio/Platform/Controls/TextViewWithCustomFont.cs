using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using TotalPlatformCommon.Android.Providers;
using TotalPlatformCommon.Shared;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// TextView whose font comes from the fontName styled attribute. The view-more and view-less
    /// buttons of the search filter also carry filterButtonIsShowMore, which tells them apart.
    /// </summary>
    public class TextViewWithCustomFont : TextView
    {
        /// <summary>
        /// True for the search filter's "View More" button, read from the layout.
        /// </summary>
        public bool FilterButtonIsShowMore { get; private set; }

        /// <summary>
        /// Needed for the runtime to rebuild the managed wrapper from an existing Java view.
        /// </summary>
        protected TextViewWithCustomFont(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer) { }

        public TextViewWithCustomFont(Context context)
            : this(context, null) { }

        public TextViewWithCustomFont(Context context, IAttributeSet attrs)
            : this(context, attrs, 0) { }

        public TextViewWithCustomFont(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            var typedArray = context.ObtainStyledAttributes(attrs, Resource.Styleable.CustomFonts);
            string fontName = typedArray.GetString(Resource.Styleable.CustomFonts_fontName);
            FilterButtonIsShowMore = typedArray.GetBoolean(Resource.Styleable.CustomFonts_filterButtonIsShowMore, false);
            typedArray.Recycle();

            // A view built in code, or without the attribute, keeps the default face until the page
            // sets one.
            if (!string.IsNullOrEmpty(fontName))
            {
                SetCustomFont(fontName);
            }
        }

        public void SetCustomFont(string asset)
        {
            SetCustomFont(GetTPFont(asset));
        }

        protected void SetCustomFont(Typeface tf)
        {
            // Keeps the current bold or italic style when swapping in the new typeface; 0 is
            // normal.
            TypefaceStyle normalStyle = 0;
            if (Typeface != null)
            {
                normalStyle = Typeface.Style;
            }

            SetTypeface(tf, normalStyle);
        }

        private Typeface GetTPFont(string asset)
        {
            return ((NorviVio.Providers.TypefaceProvider)IoCContainer.Current.Resolve<ITypefaceProvider>()).GetTypeface(asset);
        }
    }
}
