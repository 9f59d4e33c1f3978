/*
 * Shows the screen for a scanned barcode that found no match, and offers two actions: a manual
 * search and a rescan. Tapping search publishes a BarcodeManualEntryMessage through MessageHub,
 * and tapping rescan asks the hosting StartPhoneActivity to pop back to the barcode fragment on
 * the UI thread. Both click handlers are attached in OnResume and detached in OnPause, so they
 * only respond while the fragment is resumed. The toolbar title is set on resume and cleared on
 * pause, and only when the host is a StartPhoneActivity.
 */
using System;
using Android.OS;
using Android.Views;
using NorviVio.Activities.Start;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Services.Interfaces;
using TelmeZo.ViewModels;

namespace NorviVio.Fragments.BarcodeScanner
{
    public class BarcodeNotFoundFragment : BaseViewModelFragment<BaseViewModel>, IBarcodeView
    {
        private StartPhoneActivity startPhoneActivity;
        private Platform.Controls.TextViewWithCustomFont searchTextView;
        private Platform.Controls.TextViewWithCustomFont rescanTextView;

        protected override int LayoutResource => Resource.Layout.fragment_barcode_not_found;

        public BarcodeNotFoundFragment()
        {
            // These flags are set in the constructor, so they are already in place before any
            // lifecycle callback runs.
            IsFullScreen = false;
            HidePrimaryNavigation = true;
        }

        public override string Title => "Scan Item Barcode";

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // AddEventHandlers and RemoveEventHandlers use these two references, so OnCreateView
            // must run before OnResume subscribes to them.
            searchTextView = view.FindViewById<Platform.Controls.TextViewWithCustomFont>(Resource.Id.manual_search_text_view);
            rescanTextView = view.FindViewById<Platform.Controls.TextViewWithCustomFont>(Resource.Id.rescan_text_view);
            // Cast is null when hosted by another activity; OnResume, OnPause and the rescan click
            // check for that.
            startPhoneActivity = Activity as StartPhoneActivity;
            startPhoneActivity?.ToggleToolbarScrolling(true);
            
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            if (startPhoneActivity != null)
            {
                // This pairs with RemoveToolbarTitleText in OnPause, so the title only shows while
                // this fragment is resumed.
                startPhoneActivity.EditTitleToolbar(Title, true);
            }
            // Handlers are added on every resume and removed on every pause, which keeps one
            // subscription per view across repeated resume and pause cycles.
            AddEventHandlers();
        }

        public override void OnPause()
        {
            if(startPhoneActivity != null)
            {
                startPhoneActivity.RemoveToolbarTitleText();
            }
            RemoveEventHandlers();
            base.OnPause();
        }

        private void AddEventHandlers()
        {
            searchTextView.Click += SearchTextView_Click;
            rescanTextView.Click += RescanTextView_Click;
        }

        private void RemoveEventHandlers()
        {
            searchTextView.Click -= SearchTextView_Click;
            rescanTextView.Click -= RescanTextView_Click;
        }

        private void SearchTextView_Click (object sender, EventArgs e)
        {
            // The returned task is not awaited, so the click returns without waiting for
            // subscribers to handle the message.
            MessageHub.Current.PublishAsync(new BarcodeManualEntryMessage(true));
        }

        private void RescanTextView_Click (object sender, EventArgs e)
        {
            // The null-conditional call skips the rescan when the host is not a
            // StartPhoneActivity. Otherwise the method group is queued on that activity's UI
            // thread.
            startPhoneActivity?.RunOnUiThread(startPhoneActivity.PopBackToBarcodeFragment);
        }
    }

}
