using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// The main call-to-action button of a page; only its styling in the layout differs from
    /// ButtonWithCustomFont.
    /// </summary>
    public class PrimaryButtonWithCustomFont : ButtonWithCustomFont
    {
        protected PrimaryButtonWithCustomFont(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer) { }

        public PrimaryButtonWithCustomFont(Context context, IAttributeSet attrs)
            : base(context, attrs) { }
    }
}
