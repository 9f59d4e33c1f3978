/*
 * A loading spinner variant whose only own behaviour is the style id "GreyLoadingSpinner". Every
 * constructor hands its arguments straight to BaseWelvalinLoadingSpinnerView, and hideInitial
 * defaults to false.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Java.Lang;

namespace NorviVio.Platform.Controls
{
    public class WelvalinLoadingSpinnerViewGrey : BaseWelvalinLoadingSpinnerView
    {
        public override string StyleId => "GreyLoadingSpinner";

        public WelvalinLoadingSpinnerViewGrey(Context context, bool hideInitial = false) : base(context, hideInitial) { }

        public WelvalinLoadingSpinnerViewGrey(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public WelvalinLoadingSpinnerViewGrey(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
    }
}
