using System;
using Android.Content;
using Android.Runtime;
using Android.Widget;
using NorviVio.Helpers;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// One option of a search filter group: a button in a frame that can show a loading spinner
    /// over it while the chosen filter is applied.
    /// </summary>
    public class SearchFilterOptionButton : RelativeLayout
    {
        /// <summary>
        /// The tapped option, whose filter is being applied; the other options are greyed out
        /// meanwhile.
        /// </summary>
        public bool InProgress { get; set; }

        public ButtonWithCustomFont Button { get; }

        protected SearchFilterOptionButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public SearchFilterOptionButton(Context context) : base(context)
        {
            Button = new ButtonWithCustomFont(context);
            AddView(Button);
        }

        public void ShowLoadingSpinner()
        {
            this.AddWelvalinLoadingSpinnerInCentre();
        }
    }
}
