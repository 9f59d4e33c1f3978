/*
 * Applies a typeface through the app's TypefaceProvider: the one named by the fontName attribute
 * in the layout, or any asset later passed to SetCustomFont. The bold or italic style the button
 * already has is kept.
 */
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
    /// Button whose font comes from the fontName styled attribute.
    /// </summary>
    public class ButtonWithCustomFont : Button
    {
        /// <summary>
        /// Used when the runtime wraps an existing Java button; no font attribute is read, so the
        /// default typeface stays.
        /// </summary>
        protected ButtonWithCustomFont(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer) { }

        public ButtonWithCustomFont(Context context)
            : this(context, null) { }

        public ButtonWithCustomFont(Context context, IAttributeSet attrs)
            : this(context, attrs, 0) { }

        public ButtonWithCustomFont(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            var typedArray = context.ObtainStyledAttributes(attrs, Resource.Styleable.CustomFonts);
            string fontName = typedArray.GetString(Resource.Styleable.CustomFonts_fontName);
            // The typed array is recycled as soon as the name is read; a missing or empty name
            // leaves the default typeface.
            typedArray.Recycle();

            if (!string.IsNullOrEmpty(fontName))
            {
                SetCustomFont(fontName);
            }
        }

        public void SetCustomFont(string asset)
        {
            // Keeps the current bold or italic style when swapping in the new typeface.
            TypefaceStyle normalStyle = 0;
            if (Typeface != null)
            {
                normalStyle = Typeface.Style;
            }

            // The resolved ITypefaceProvider must be the app's TypefaceProvider, or this cast
            // throws InvalidCastException.
            SetTypeface(((NorviVio.Providers.TypefaceProvider)IoCContainer.Current.Resolve<ITypefaceProvider>()).GetTypeface(asset), normalStyle);
        }
    }
}
