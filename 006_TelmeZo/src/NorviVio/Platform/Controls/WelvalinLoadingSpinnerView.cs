/*
 * A loading spinner variant whose only own behaviour is the style id "BlackLoadingSpinner". Every
 * constructor hands its arguments straight to BaseWelvalinLoadingSpinnerView, and hideInitial
 * defaults to false.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Java.Lang;

namespace NorviVio.Platform.Controls
{
    public class WelvalinLoadingSpinnerView : BaseWelvalinLoadingSpinnerView
    {
        public override string StyleId => "BlackLoadingSpinner";

        public WelvalinLoadingSpinnerView(Context context, bool hideInitial = false) : base(context, hideInitial) { }

        public WelvalinLoadingSpinnerView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public WelvalinLoadingSpinnerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
    }
}
