/*
 * Clickable text span that runs a caller-supplied action when its text is tapped; TextViewHelpers
 * attaches one to each styled substring.
 */
using System;
using Android.Runtime;
using Android.Text.Style;
using Android.Views;

namespace NorviVio.Helpers
{
    public class CustomClickableSpan : ClickableSpan
    {
        private Action clickAction;

        /// <summary>
        /// The Xamarin.Android runtime uses this constructor to wrap an existing Java instance.
        /// </summary>
        protected CustomClickableSpan(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public CustomClickableSpan(Action clickAction)
        {
            this.clickAction = clickAction;
        }

        public override void OnClick(View widget)
        {
            clickAction();
        }
    }
}
