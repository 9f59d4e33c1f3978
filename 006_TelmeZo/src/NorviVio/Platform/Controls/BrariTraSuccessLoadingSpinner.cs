using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// The spinner of the BrariTra PIN screen, shown while a PIN is checked or saved; only the style
    /// id differs from the base view.
    /// </summary>
    public class BrariTraSuccessLoadingSpinner : BaseWelvalinLoadingSpinnerView
    {
        public override string StyleId => "BrariTraSuccessLoadingSpinner";

        protected BrariTraSuccessLoadingSpinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public BrariTraSuccessLoadingSpinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
