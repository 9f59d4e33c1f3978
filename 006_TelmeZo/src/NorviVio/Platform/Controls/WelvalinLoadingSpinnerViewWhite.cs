/*
 * A loading spinner variant whose only own behaviour is the style id "WhiteLoadingSpinner". Every
 * constructor hands its arguments straight to BaseWelvalinLoadingSpinnerView, and hideInitial
 * defaults to false when omitted.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Java.Lang;

namespace NorviVio.Platform.Controls
{
    public class WelvalinLoadingSpinnerViewWhite : BaseWelvalinLoadingSpinnerView
    {
        public override string StyleId => "WhiteLoadingSpinner";

        public WelvalinLoadingSpinnerViewWhite(Context context, bool hideInitial = false) : base(context, hideInitial) { }

        public WelvalinLoadingSpinnerViewWhite(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public WelvalinLoadingSpinnerViewWhite(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
    }
}
