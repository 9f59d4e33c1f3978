/*
 * Shows a next-day delivery countdown with a terms-and-conditions label beneath it. Visibility is
 * set on the FrameLayout passed in as the container, not on the fragment's own view, and every
 * change is sent to the constructor callback. The view model drives the display through three
 * delegates assigned on each resume, for dismissing, showing and refreshing, and each posts its
 * view work through the view model's RunOnUIThread. The view model is resumed in OnResume and
 * paused in both OnPause and OnStop.
 */
using System;
using Android.App;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using TelmeZo.ViewModels;
using TelmeZo.Extensions;
using TelmeZo.ViewModels.CountdownTimer;
using TotalPlatformCommon.Shared.Messages;
using TelmeZo.Messages;
using TelmeZo.Infrastructure;

namespace NorviVio.Fragments.CountdownTimer
{
    /// <summary>
    /// Welvalin-day delivery countdown; its visibility is applied to the hosting container and reported
    /// to the parent through the constructor callback.
    /// </summary>
    public class CountdownTimerFragment : BaseViewModelFragment <CountdownTimerViewModel>
    {
        private TextView countdownLeadingText;
        private TextView timerText;
        private TextView termsText;
        private FrameLayout parentContainer;
        private readonly Action<ViewStates> UpdateParentOnVisibliltyChange;

        /// <summary>
        /// The view model's end time is cleared at construction, before any product is requested.
        /// </summary>
        public CountdownTimerFragment(Action<ViewStates> updateParentOnVisibilityChange)
        {
            this.UpdateParentOnVisibliltyChange = updateParentOnVisibilityChange;
            this.ViewModel.SetEndTime(null);
        }

        public override void OnStart()
        {
            base.OnStart();            
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            // Set before base.OnCreate runs, so the flag is already in place during base creation.
            this.HidePrimaryNavigation = true;
            base.OnCreate(savedInstanceState);            
        }

        protected override int LayoutResource
        {
            get => Resource.Layout.fragment_countdown_timer;
        }

        /// <summary>
        /// Requests the countdown for the given product id from the view model.
        /// </summary>
        public void UpdateEndTime(string productid)
        {
            ViewModel.RequestCountdownTimer(productid);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The container is cast directly to FrameLayout, so this fragment must be placed in a
            // FrameLayout; any other container type makes the cast throw.
            parentContainer = (FrameLayout)container;

            View view = base.OnCreateView(inflater, container, savedInstanceState);

            countdownLeadingText = view.FindViewById<TextView>(Resource.Id.leading_countdown_text);
            timerText = view.FindViewById<TextView>(Resource.Id.countdown_timer_text);
            termsText = view.FindViewById<TextView>(Resource.Id.terms_and_conditions);

            SetupTandCsLabel();

            // Gone rather than Invisible removes the container's space entirely when there is no
            // countdown to show.
            if (ViewModel.ShouldShow)
            {
                UpdateTimerText();
                parentContainer.Visibility = ViewStates.Visible;
            }
            else
            {
                parentContainer.Visibility = ViewStates.Gone;
            }

            // Reports the initial state once, so the parent knows the visibility even before any
            // view model callback fires.
            UpdateParentOnVisibliltyChange?.Invoke(parentContainer.Visibility);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // The delegates are reassigned on every resume, so the view model always calls into
            // the current fragment instance.
            ViewModel.DismissView = DismissView;
            ViewModel.UpdateView = UpdateTimerText;
            ViewModel.PresentView = ShowView;

            ViewModel?.Resume();
        }

        public override void OnStop()
        {
            base.OnStop();

            // Pause runs here and in OnPause, so a fragment that is both paused and stopped pauses
            // the view model twice.
            ViewModel?.Pause();
        }

        public override void OnPause()
        {
            base.OnPause();

            ViewModel?.Pause();
        }

        protected override void Dispose(bool disposing)
        {
            parentContainer?.Dispose();

            base.Dispose(disposing);
        }

        private void DismissView()
        {
            ViewModel.RunOnUIThread(() =>
            {
                parentContainer.Visibility = ViewStates.Gone;
                UpdateParentOnVisibliltyChange?.Invoke(parentContainer.Visibility);
            });
        }

        private void ShowView()
        {
            ViewModel.RunOnUIThread(() =>
            {
                parentContainer.Visibility = ViewStates.Visible;
                UpdateParentOnVisibliltyChange?.Invoke(parentContainer.Visibility);
            });
        }

        /// <summary>
        /// The leading text is a fixed string that is not passed through Translate; only the
        /// remaining time comes from the view model.
        /// </summary>
        private void UpdateTimerText()
        {
            ViewModel.RunOnUIThread(() =>
            {
                countdownLeadingText.SetText("Get it tomorrow if you order within ", TextView.BufferType.Normal);
                timerText.SetText(ViewModel.TimeRemainingString, TextView.BufferType.Normal);
            });
        }

        private void SetupTandCsLabel()
        {
            UnderlineSpan underlineSpan = new UnderlineSpan();
            StyleSpan boldSpan = new StyleSpan(Android.Graphics.TypefaceStyle.Bold);

            var subjectString = "*Subject to stock, courier availability and courier/area stock locations. Exceptions apply. ".Translate();
            var tAndCsString = "See terms and conditions.".Translate();

            var spannedText = new SpannableString(subjectString + tAndCsString);        
            // The span ends one character before the link text ends, and with ExclusiveExclusive
            // the end is excluded; for the untranslated 25-character "See terms and conditions."
            // the first 24 characters are underlined and bold while the final full stop is not.
            spannedText.SetSpan(underlineSpan, subjectString.Length, subjectString.Length + tAndCsString.Length - 1, SpanTypes.ExclusiveExclusive);
            spannedText.SetSpan(boldSpan, subjectString.Length, subjectString.Length + tAndCsString.Length - 1, SpanTypes.ExclusiveExclusive);
            termsText.SetText(spannedText, TextView.BufferType.Normal);

            // The handler is on the whole TextView, so a tap anywhere on the label, not only on
            // the styled part, sends the fixed terms-and-conditions slug.
            termsText.Click += (object o, EventArgs e) =>
            {
                ViewModel.TermsAndConditionsLinkClicked("terms-and-conditions");
            };
        }
    }
}
