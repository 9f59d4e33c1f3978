/*
 * Lists recently scanned items from BarcodeRecentScansViewModel in a RecyclerView, with a loading
 * spinner and an empty state made of a "no recent items" text and a "try again" link. OnCreateView
 * shows the spinner and attaches one adapter, which is kept for the fragment instance, to each
 * newly created list view. OnResume loads items from the cache through TaskRunner.RunSafe. On
 * success it sets dataLoaded, refreshes the adapter and calls InitView, which chooses between the
 * list and the empty state and hides the spinner. OnPause hides the spinner, detaches the
 * try-again handler, clears the view model's watchers and sets wasPaused. The next resume reads
 * that flag and runs InitView again.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NorviVio.Activities.Start;
using NorviVio.Helpers;
using NorviVio.Platform.Controls;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Services.Interfaces;
using TelmeZo.ViewModels;
namespace NorviVio.Fragments.BarcodeScanner
{
    public class BarcodeRecentScansFragment : BaseViewModelFragment<BarcodeRecentScansViewModel>, IBarcodeView
    {
        /// <summary>
        /// The adapter is created only when null, so it survives view recreation and keeps pointing
        /// at the same ViewModel.
        /// </summary>
        private BarcodeRecentScanItemAdapter recentScanItemAdapter;
        private StartPhoneActivity startPhoneActivity;
        /// <summary>
        /// This becomes true after a cache load succeeds. A recreated view can then refresh its
        /// list straight away instead of waiting for the next load.
        /// </summary>
        private bool dataLoaded;
        private bool wasPaused;

        protected override int LayoutResource => Resource.Layout.fragment_barcode_recent_scans;

        public override string Title => "Recently Scanned Items".Translate();
        public RecyclerView RecentScansRecyclerView { get; set; }
        public TextView TryAgainTextView { get; set; }
        public TextView NoRecentItemsTextView { get; set; }
        public WelvalinLoadingSpinnerView LoadingSpinner { get; set; }
        public AndroidX.AppCompat.Widget.Toolbar BarcodeToolbar { get; set; }
        public TextView BarcodeToolbarTitle { get; set; }

        public BarcodeRecentScansFragment()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            HidePrimaryNavigation = true;
        }

        public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView (inflater, container, savedInstanceState);
            // Reverse layout is requested twice, once as the third constructor argument and once
            // in the initializer, and the two settings agree.
            var layoutManager = new LinearLayoutManager (Context, LinearLayoutManager.Vertical, true) {
                StackFromEnd = true,
                ReverseLayout = true
            };
            RecentScansRecyclerView = view.FindViewById<RecyclerView> (Resource.Id.barcode_recent_scans_recycler_view);
            TryAgainTextView = view.FindViewById<TextView> (Resource.Id.try_again_text_view);
            LoadingSpinner = view.FindViewById<WelvalinLoadingSpinnerView> (Resource.Id.loading_spinner);
            NoRecentItemsTextView = view.FindViewById<TextView> (Resource.Id.no_recent_items_text);
            TextViewHelpers.Translate(NoRecentItemsTextView);
            TextViewHelpers.Translate(TryAgainTextView);
            if (recentScanItemAdapter == null) {
                recentScanItemAdapter = new BarcodeRecentScanItemAdapter (Activity, ViewModel);
            }
            RecentScansRecyclerView.SetAdapter(recentScanItemAdapter);
            RecentScansRecyclerView.SetLayoutManager(layoutManager);
            // When the fragment comes back with data already loaded, the fresh RecyclerView shows
            // the adapter's current items at once.
            if(dataLoaded)
            {
                recentScanItemAdapter.NotifyDataSetChanged();
            }

            startPhoneActivity = Activity as StartPhoneActivity;
            startPhoneActivity?.ToggleToolbarScrolling(true);
            // The spinner becomes visible on every view creation. Only InitView or OnPause hides
            // it again.
            ShowLoadingView();

            return view;
        }

        public override async void OnResume()
        {
            base.OnResume ();
            startPhoneActivity?.EditTitleToolbar(Title, true);
            TryAgainTextView.Click += TryAgainTextView_Click;

            var task = ViewModel.GetItemsFromCache();

            // RunSafe is awaited, and the task's own state is inspected afterwards. If the load
            // faults on a first resume, the spinner stays visible because InitView is not reached.
            await TaskRunner.RunSafe(task);

            // A null Activity means the fragment was detached during the await, so the method
            // stops before touching any views or RunOnUiThread.
            if (Activity == null)
            {
                return;
            }

            if (task.IsCompleted && !task.IsFaulted)
            {
                dataLoaded = true;
                if (RecentScansRecyclerView != null && recentScanItemAdapter != null)
                {
                    Activity.RunOnUiThread(() =>
                    {
                        recentScanItemAdapter.NotifyDataSetChanged();
                    });
                }
                Activity.RunOnUiThread(() =>
                {
                    InitView();
                });
            }

            // After a pause, InitView runs whatever the load result was. For example, a faulted
            // reload after returning still shows either the list or the empty state, depending on
            // StylesCount.
            if (wasPaused)
            {
                wasPaused = false;
                InitView();
            }
        }

        public override void OnPause()
        {
            startPhoneActivity?.RemoveToolbarTitleText();
            // Read by the welvalin OnResume to force a redraw of the list or empty state.
            wasPaused = true;
            HideLoadingView ();
            TryAgainTextView.Click -= TryAgainTextView_Click;
            // Watchers are cleared on pause; the welvalin OnResume loads the items again.
            ViewModel.ClearWatchers();
            base.OnPause ();
        }

        private void ShowLoadingView ()
        {
            // RunOnUiThread is called on Activity, so this needs the fragment to still be
            // attached.
            Activity.RunOnUiThread (() =>
            {
                LoadingSpinner.Visibility = ViewStates.Visible;
            });
        }

        private void HideLoadingView ()
        {
            Activity.RunOnUiThread (() =>
            {
                LoadingSpinner.Visibility = ViewStates.Gone;
            });
        }

        private void InitView ()
        {
            // A positive count shows the list. Zero or below shows both empty-state texts instead;
            // for example, StylesCount 0 hides the list and shows "try again".
            if (ViewModel.StylesCount > 0)
            {
                RecentScansRecyclerView.Visibility = ViewStates.Visible;
                TryAgainTextView.Visibility = ViewStates.Gone;
                NoRecentItemsTextView.Visibility = ViewStates.Gone;
            }
            else
            {
                RecentScansRecyclerView.Visibility = ViewStates.Gone;
                TryAgainTextView.Visibility = ViewStates.Visible;
                NoRecentItemsTextView.Visibility = ViewStates.Visible;
            }
            // On the load path, this call is what clears the spinner that OnCreateView showed.
            HideLoadingView();
        }

        private void TryAgainTextView_Click (object sender, EventArgs e)
        {
            // "Try again" returns to the barcode scanner rather than reloading the cache, and it
            // does nothing outside a StartPhoneActivity.
            startPhoneActivity?.PopBackToBarcodeFragment();
        }
    }
}
