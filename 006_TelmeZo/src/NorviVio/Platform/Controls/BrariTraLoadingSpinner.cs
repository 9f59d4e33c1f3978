/*
 * Loading spinner that only supplies its style id to the base spinner view and passes its
 * constructors through.
 */
using Android.Content;
using Android.Util;

namespace NorviVio.Platform.Controls
{
    public class BrariTraLoadingSpinner : BaseWelvalinLoadingSpinnerView
    {
        public override string StyleId => "BrariTraLoadingSpinner";

        /// <summary>
        /// The single-argument constructor passes false to the base; the others pass attributes and
        /// style through unchanged.
        /// </summary>
        public BrariTraLoadingSpinner(Context context) : base(context, false)
        {
        }

        public BrariTraLoadingSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public BrariTraLoadingSpinner(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }
    }
}
