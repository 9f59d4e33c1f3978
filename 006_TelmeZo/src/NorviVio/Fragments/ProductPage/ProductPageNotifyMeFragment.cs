/*
 * Shows an email field for a "notify me" request on the product page, bound to
 * ProductPageDetailsViewModel. The field starts with the view model's stored address, and every
 * text change writes the new text back. Tapping the field calls the ShowNotifyMeEmail action
 * supplied by the host. Event handlers are attached in OnResume and removed in OnPause. The
 * keyboard is hidden through the host activity in OnStop.
 */
using System;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using NorviVio.Activities.Start;
using NorviVio.Platform.Controls;
using TelmeZo.Infrastructure;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.ViewModels;
using TelmeZo.Enumerations;
using TelmeZo.ViewModels;

namespace NorviVio.Fragments.ProductPage
{
    public class ProductPageNotifyMeFragment : BaseFragment
    {
        View ContainerView;
        public EditTextWithCustomFont NotifyEmailEditText;
        protected LinearLayout NotifyMeLayout;
        public TextViewWithCustomFont EmailErrorText;
        public StartPhoneActivity parentPhoneActivity;
        /// <summary>
        /// Must be set before the field is tapped, because the click handler calls it without a
        /// null check.
        /// </summary>
        public Action ShowNotifyMeEmail;

        protected ProductPageDetailsViewModel viewModel;

        public ProductPageNotifyMeFragment(ProductPageDetailsViewModel viewModel) {
            this.viewModel = viewModel;
        }
        protected override int LayoutResource => Resource.Layout.Fragment_ProductPage_NotifyMe;
        /// <summary>
        /// The fragment is neither reattached nor retained across rotation, so its state after
        /// rotation comes only from the view model passed to the constructor.
        /// </summary>
        public override bool ShouldReattachOnRotate => false;
        protected override bool ShouldRetainInstance => false;

        public override void OnCreate(Bundle savedInstanceState)
        {
            // Set before base.OnCreate runs, in contrast to ProductReviewBaseFragment, which sets
            // it afterward.
            HidePrimaryNavigation = true;
            base.OnCreate(savedInstanceState);
            // Becomes null when the host is not a StartPhoneActivity. HideSoftKeyboard
            // dereferences it in OnStop.
            parentPhoneActivity = Activity as StartPhoneActivity;
            // AdjustNothing stops the window from resizing or panning when the soft keyboard
            // opens.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustNothing);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            ContainerView = base.OnCreateView(inflater, container, savedInstanceState);
            NotifyEmailEditText = ContainerView.FindViewById<EditTextWithCustomFont>(Resource.Id.notifyEmailEditText);
            NotifyMeLayout = ContainerView.FindViewById<LinearLayout>(Resource.Id.NotifyMeLayout);
            EmailErrorText = ContainerView.FindViewById<TextViewWithCustomFont>(Resource.Id.emailErrorText);
            // The text is set before TextChanged is wired in OnResume, so this initial value is
            // not written back to the view model.
            NotifyEmailEditText.Text = viewModel.NotifyMeEmailAddress;  
              NotifyEmailEditText.OverrideInputConnection = true;
              NotifyEmailEditText.RequestFocus();
            UpdateUI();
            return ContainerView;
        }

        public override void OnPause()
        {
            // Removing the handlers here and adding them in OnResume keeps exactly one of each
            // attached however many times the fragment pauses and resumes.
            NotifyEmailEditText.Click -= NotifyEmailEditText_Click;
            NotifyEmailEditText.TextChanged -= NotifyEmailEditText_TextChanged;
            base.OnPause();
        }

        public override void OnResume()
        {
            base.OnResume();
            NotifyEmailEditText.Click += NotifyEmailEditText_Click;
            NotifyEmailEditText.TextChanged += NotifyEmailEditText_TextChanged;
        }

        protected void NotifyEmailEditText_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Copies the whole current text into the view model on every keystroke, so the view
            // model always holds the latest input.
            viewModel.NotifyMeEmailAddress = NotifyEmailEditText.Text;
        }

        public override void OnStop() {
            base.OnStop();
            HideSoftKeyboard();
        }
        private void NotifyEmailEditText_Click(object sender, EventArgs e)
        {
            ShowNotifyMeEmail();
        }

        public override void OnStart()
        {
            base.OnStart();
        }

        /// <summary>
        /// Runs on the UI thread, focuses the input and forces the soft keyboard open through
        /// InputMethodManager.
        /// </summary>
        void ShowSoftKeyboard(View input)
        {
            Activity.RunOnUiThread(() => {
                input.RequestFocus();
                InputMethodManager inputMethodManager = (InputMethodManager)Activity.GetSystemService(Android.Content.Context.InputMethodService);
                inputMethodManager.ShowSoftInput(input, ShowFlags.Forced);
                inputMethodManager.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.ImplicitOnly);
            });
        }

        void HideSoftKeyboard()
        {
            parentPhoneActivity.HideKeyboard();
        }

        void UpdateUI()
        {
            // Only sets the error look for the Error status. No other status resets the red border
            // or hides the message.
            if (viewModel.NotifyMeUIStatus == NotifyMeUI.Error)
            {
                EmailErrorText.Visibility = ViewStates.Visible;
                NotifyEmailEditText.SetBackgroundResource(Resource.Drawable.error_border_red);
            }
        }
    }

}
