/*
 * An EditText that applies a typeface named by its fontName XML attribute at construction and can
 * give the keyboard a cached CustomInputConnection instead of the default one. The public
 * constructors chain to the three-argument one, which reads the attribute and passes it to
 * SetCustomFont. Whether the custom connection is used depends on OverrideInputConnection, so set
 * it before the keyboard first asks for a connection.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Java.Lang;
using NorviVio.Providers;
using TotalPlatformCommon.Android.Providers;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;

namespace NorviVio.Platform.Controls
{
    public class EditTextWithCustomFont : EditText
    {
        public bool OverrideInputConnection { get; set; }
        public CustomInputConnection inputConnection;

        /// <summary>
        /// The Xamarin runtime uses this to wrap an existing Java instance; it skips the font
        /// lookup.
        /// </summary>
        protected EditTextWithCustomFont(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer) { }

        public EditTextWithCustomFont(Context context)
            : this(context, null) { }

        public EditTextWithCustomFont(Context context, IAttributeSet attrs)
            : this(context, attrs, 0) { }

        public EditTextWithCustomFont(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            var typedArray = context.ObtainStyledAttributes(attrs, Resource.Styleable.CustomFonts);
            string fontName = typedArray.GetString(Resource.Styleable.CustomFonts_fontName);
            SetCustomFont(fontName);
            typedArray.Recycle();
        }

        public override global::Android.Views.InputMethods.IInputConnection OnCreateInputConnection(global::Android.Views.InputMethods.EditorInfo outAttrs)
        {
            if (OverrideInputConnection)
            {
                // The first connection is cached and returned on every later call, so
                // base.OnCreateInputConnection, and its filling of outAttrs, runs only once while
                // the override is on.
                if (inputConnection == null)
                {
                    inputConnection = new CustomInputConnection(base.OnCreateInputConnection(outAttrs), true, this);
                }
                return inputConnection;
            }
            else
            {
                return base.OnCreateInputConnection(outAttrs);
            }
        }

        [Obsolete("Custom font should be applied on the page that this control is used.")]
        public void SetCustomFont(string asset)
        {
            SetCustomFont(GetTPFont(asset));
        }

        [Obsolete("Custom font should be applied on the page that this control is used.")]
        protected void SetCustomFont(Typeface tf)
        {
            // Keeps the current bold or italic style when swapping fonts; with no typeface yet, 0
            // means Normal.
            TypefaceStyle normalStyle = 0;
            if (Typeface != null)
            {
                normalStyle = Typeface.Style;
            }

            SetTypeface(tf, normalStyle);
        }

        [Obsolete("Custom font should be applied on the page that this control is used.")]
        private Typeface GetTPFont(string asset)
        {
            // Casts to the concrete NorviVio TypefaceProvider, so any other ITypefaceProvider
            // registration throws InvalidCastException.
            return ((NorviVio.Providers.TypefaceProvider)IoCContainer.Current.Resolve<ITypefaceProvider>()).GetTypeface(asset);
        }
    }
}
