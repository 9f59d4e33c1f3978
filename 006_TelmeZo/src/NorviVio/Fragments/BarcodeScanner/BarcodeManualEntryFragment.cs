/*
 * Shows either a product-code entry box or an item-not-found panel, chosen by the constructor
 * flag. Each resume clears and focuses the entry box, opens the keyboard and attaches the
 * handlers. Each pause removes the handlers and hides the keyboard. A search action or Enter
 * key-down takes the first six characters and covers the screen with a loading overlay while
 * BarcodeScannerViewModel.NavigateToProductPage looks the code up. A non-null result moves on
 * through NavigateToWelvalinPage; a null result or a short code switches panels, and Try Again and
 * Cancel move the user back from there.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.AppCompat.Widget;
using NorviVio.Activities.Start;
using TelmeZo.Extensions;
using TelmeZo.Services.Interfaces;
using TelmeZo.ViewModels;
using NorviVio.Helpers;
using TelmeZo.Messages;
using NorviVio.Platform.Controls;

using Google.Android.Material.TextField;

namespace NorviVio.Fragments.BarcodeScanner
{
    public class BarcodeManualEntryFragment : BaseViewModelFragment<BarcodeManualEntryViewModel>, IBarcodeView
    {
        /// <summary>
        /// Set once by the constructor; it picks the first panel shown and what Try Again does.
        /// </summary>
        private bool manualEntryMode;
        /// <summary>
        /// Null when the host activity is not a StartPhoneActivity, so every use goes through a
        /// null check.
        /// </summary>
        private StartPhoneActivity startPhoneActivity;

        protected override int LayoutResource => Resource.Layout.fragment_barcode_manual_entry;
        public InputMethodManager InputMethodManager { get; set; }
        public TextInputLayout BarcodeNumberSubTitleText { get; set; }
        public EditText BarcodeNumberEditText { get; set; }
        public ImageView ExampleBarcodeImageView { get; set; }
        public LinearLayout ManualEntryLayout { get; set; }
        public RelativeLayout ItemNotFoundLayout { get; set; }
        public TextView TryAgainTextView { get; set; }
        public TextView CancelTextView { get; set; }
        public FrameLayout FrameContainerLayout { get; set; }
        public WelvalinLoadingSpinnerView LoadingSpinner { get; set; }
        public AndroidX.AppCompat.Widget.Toolbar BarcodeToolbar { get; set; }
        public TextView BarcodeToolbarTitle { get; set; }
        public TextViewWithCustomFont NotFoundTextView { get; set; }

        public override string Title => "Enter Manually".Translate();

        public BarcodeManualEntryFragment(bool manualEntryMode)
        {
            this.manualEntryMode = manualEntryMode;
        }

        public override void OnStart()
        {
            base.OnStart();
            HidePrimaryNavigation = true;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // Kept so OnResume can force the soft keyboard open for the entry box.
            InputMethodManager = Activity.GetSystemService(Context.InputMethodService) as InputMethodManager;

            BarcodeNumberSubTitleText = view.FindViewById<TextInputLayout>(Resource.Id.BarcodeNumberSubTitleText);
            BarcodeNumberEditText = view.FindViewById<EditText>(Resource.Id.BarcodeNumberEditText);
            ExampleBarcodeImageView = view.FindViewById<ImageView>(Resource.Id.ExampleBarcodeImageView);
            ManualEntryLayout = view.FindViewById<LinearLayout>(Resource.Id.ManualEntryLayout);
            ItemNotFoundLayout = view.FindViewById<RelativeLayout>(Resource.Id.ItemNotFoundLayout);
            TryAgainTextView = view.FindViewById<TextView>(Resource.Id.TryAgainTextView);
            CancelTextView = view.FindViewById<TextView>(Resource.Id.CancelTextView);
            LoadingSpinner = view.FindViewById<WelvalinLoadingSpinnerView>(Resource.Id.LoadingSpinner);
            FrameContainerLayout = view.FindViewById<FrameLayout>(Resource.Id.FrameContainerLayout);
            NotFoundTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.NotFoundTextView);

            // The null-conditional call leaves a missing hint as null instead of translating it.
            BarcodeNumberSubTitleText.Hint = BarcodeNumberSubTitleText.Hint?.Translate();

            NotFoundTextView.Translate();
            CancelTextView.Translate();
            TryAgainTextView.Translate();

            // BarcodeIcon must be an NGraphics.BitmapImage; any other type makes the as-cast yield
            // null and the Bitmap read throw.
            ExampleBarcodeImageView.SetImageBitmap((ViewModel.BarcodeIcon as NGraphics.BitmapImage).Bitmap);

            // Starting panel: the entry box in manual mode, otherwise the not-found panel.
            if (manualEntryMode)
            {
                ManualEntryLayout.Visibility = ViewStates.Visible;
                ItemNotFoundLayout.Visibility = ViewStates.Gone;
            }
            else
            {
                ManualEntryLayout.Visibility = ViewStates.Gone;
                ItemNotFoundLayout.Visibility = ViewStates.Visible;
            }

            startPhoneActivity = Activity as StartPhoneActivity;
            startPhoneActivity?.ToggleToolbarScrolling(true);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // The title is set again on every resume because OnPause removes it.
            startPhoneActivity?.EditTitleToolbar(Title, true);

            // Clears any code left from the last visit; the keyboard is forced open only if the
            // edit text actually took focus.
            Activity.RunOnUiThread(() =>
            {
                BarcodeNumberEditText.Text = string.Empty;
                if (BarcodeNumberEditText.RequestFocus())
                {
                    InputMethodManager.ShowSoftInput(BarcodeNumberEditText, ShowFlags.Forced);
                }
            });

            // Attached here and detached in OnPause, so repeated resume and pause cycles never
            // attach a handler twice.
            SubscribeToListeners();
        }

        public override void OnPause()
        {
            startPhoneActivity?.RemoveToolbarTitleText();

            HideKeyboard();
            UnsubscribeFromListeners();
            base.OnPause();
        }

        private void SubscribeToListeners()
        {
            BarcodeNumberEditText.EditorAction += BarcodeNumberEditText_EditorAction;
            TryAgainTextView.Click += TryAgainTextView_Click;
            CancelTextView.Click += CancelTextView_Click;
        }

        /// <summary>
        /// Each view is null-checked, so a view that was never found is skipped.
        /// </summary>
        private void UnsubscribeFromListeners()
        {
            if (BarcodeNumberEditText != null)
            {
                BarcodeNumberEditText.EditorAction -= BarcodeNumberEditText_EditorAction;
            }

            if (TryAgainTextView != null)
            {
                TryAgainTextView.Click -= TryAgainTextView_Click;
            }

            if (CancelTextView != null)
            {
                CancelTextView.Click -= CancelTextView_Click;
            }
        }

        /// <summary>
        /// When several key events are raised for one press, only the key-down event runs the
        /// lookup. A search action that arrives without any key event is left unhandled.
        /// </summary>
        private async void BarcodeNumberEditText_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Marked handled only once the input has been acted on below.
            e.Handled = false;
            // e.Event can be null for an IME action, so its key code is read only when it is
            // present.
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Search || e.Event?.KeyCode == Keycode.Enter)
            {
                KeyEvent keyEvent = e.Event;
                if (keyEvent != null && keyEvent.Action == KeyEventActions.Down)
                {
                    var barcode = (sender as EditText).Text;
                    // Codes need at least six characters. Example: "1234567" becomes "123456" and
                    // is looked up, while "12345" skips the lookup and goes to the panel switch.
                    if (!string.IsNullOrEmpty(barcode) && barcode.Length >= 6)
                    {
                        barcode = barcode.Substring(0, 6);
                        // The overlay disables the inputs, so a second submit can't start another
                        // lookup while this one is pending.
                        DisplayLoadingScreen();
                        var result = await BarcodeScannerViewModel.NavigateToProductPage(barcode);
                        e.Handled = true;

                        // A match leaves the overlay up while navigation proceeds; no match
                        // removes it and switches panels.
                        if (result != null)
                        {
                            BarcodeScannerViewModel.NavigateToWelvalinPage(result);
                        }
                        else
                        {
                            HideLoadingScreen();
                            ToggleEditMode();
                        }
                    }
                    else
                    {
                        e.Handled = true;
                        // Hiding the overlay here has no visible effect when it was never shown;
                        // ToggleEditMode then moves from the entry box to the not-found panel.
                        HideLoadingScreen();
                        ToggleEditMode();
                    }
                }
            }
        }

        /// <summary>
        /// Draws a translucent white foreground over the frame, shows the spinner and disables all
        /// three inputs; HideLoadingScreen reverses each step.
        /// </summary>
        private void DisplayLoadingScreen()
        {
            Activity.RunOnUiThread(() =>
            {
                FrameContainerLayout.Foreground = new ColorDrawable(Color.ParseColor("#73FFFFFF"));
                LoadingSpinner.Visibility = ViewStates.Visible;
                BarcodeNumberEditText.Enabled = false;
                TryAgainTextView.Enabled = false;
                CancelTextView.Enabled = false;
            });
        }

        private void HideLoadingScreen()
        {
            Activity.RunOnUiThread(() =>
            {
                FrameContainerLayout.Foreground = new ColorDrawable(Color.ParseColor("#00FFFFFF"));
                LoadingSpinner.Visibility = ViewStates.Gone;
                BarcodeNumberEditText.Enabled = true;
                TryAgainTextView.Enabled = true;
                CancelTextView.Enabled = true;
            });
        }

        /// <summary>
        /// Swaps which of the two panels is visible, using the entry layout's current visibility as
        /// the state. Focus is requested only when returning to the entry box.
        /// </summary>
        private void ToggleEditMode()
        {
            if (ManualEntryLayout.Visibility == ViewStates.Gone)
            {
                ManualEntryLayout.Visibility = ViewStates.Visible;
                ItemNotFoundLayout.Visibility = ViewStates.Gone;
                BarcodeNumberEditText.RequestFocus();
            }
            else
            {
                ManualEntryLayout.Visibility = ViewStates.Gone;
                ItemNotFoundLayout.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// In manual mode Try Again returns to the entry box; otherwise it leaves this fragment
        /// through the activity's back handling.
        /// </summary>
        private void TryAgainTextView_Click(object sender, EventArgs e)
        {
            if (manualEntryMode)
            {
                ToggleEditMode();
            }
            else
            {
                Activity.OnBackPressed();
            }
        }

        /// <summary>
        /// Does nothing when the host is not a StartPhoneActivity.
        /// </summary>
        private void CancelTextView_Click(object sender, EventArgs e)
        {
            startPhoneActivity?.RunOnUiThread(() =>
            {
                startPhoneActivity.PopBackToBarcodeFragment();
            });
        }
    }
}
