/*
 * Phone layout for one store's details: name, address, phone, distance, opening times and
 * services, plus close and directions controls. SetupUI binds the views and installs initial
 * adapters. UpdateAdapterAndInfo then fills in the selected store and replaces both adapters with
 * fresh data. Closing, whether by the button or the back key, calls the listener passed to the
 * constructor with false.
 */
using System;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using NorviVio.Adapters.StoreLocator;
using NorviVio.Fragments.StoreLocator;
using NorviVio.Helpers;
using TelmeZo.Exceptions;
using Newtonsoft.Json.Linq;
using NorvaVio.Android;
using TotalPlatformCommon.Shared;
using NorviVio.Platform.Controls;
using TelmeZo;
using Xamarin.Essentials;

namespace NorviVio
{
    public class StoreLocatorStoreViewPhoneFragment : StoreLocatorStoreViewBaseFragment
    {
        /// <summary>
        /// Supplied by the host and called with false when this view is closed.
        /// </summary>
        private Action<bool> viewCloseListner;

        RecyclerView storeTimesRecyclerView;
        RecyclerView storeServicesRecyclerView;

        TextView storeBranchNameTextView;
        TextView storeAddressTextView;
        TextView storeDistanceTextView;
        TextView storePhoneNumberTextView;
        ImageButton storeViewCloseImageButton;
        TextView storeGetDirectionsTextView;
        WelvalinLoadingSpinnerView storeLoadingView;
        TextViewWithCustomFont openTimesTitleTextView;
        TextViewWithCustomFont openTimesBodyTextView;

        protected override int LayoutResource => Resource.Layout.fragment_store_view_phone;
        protected override bool ShouldRetainInstance => false;

        /// <summary>
        /// The location and branch id go to the base class, which reads currentLocation later to
        /// decide whether a distance is shown.
        /// </summary>
        public StoreLocatorStoreViewPhoneFragment(Action<bool> viewCloseListner, TelmeZo.Position currentLocation, string branchId) : base(currentLocation, branchId)
        {
            this.viewCloseListner = viewCloseListner;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnPause()
        {
            base.OnPause();
        }

        /// <summary>
        /// Finds each view and gives both lists an adapter built from the view model's current
        /// data. It also turns off nested scrolling for both lists, sets the close icon and wires
        /// the close and directions clicks.
        /// </summary>
        protected override void SetupUI(View view)
        {
            storeBranchNameTextView = view.FindViewById<TextView>(Resource.Id.StoreBranchName);
            storeAddressTextView = view.FindViewById<TextView>(Resource.Id.StoreAddressTextView);
            storePhoneNumberTextView = view.FindViewById<TextView>(Resource.Id.StorePhoneNumber);
            storeDistanceTextView = view.FindViewById<TextView>(Resource.Id.StoreDistanceTextView);
            storeLoadingView = view.FindViewById<WelvalinLoadingSpinnerView>(Resource.Id.StoreLoadingView);

            // StoreOpenTimesAdapter. . .
            storeTimesRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.StoreTimesRecyclerView);
            storeTimesRecyclerView.SetAdapter(new StoreOpenTimesAdapter(ViewModel.CreateStoreOpeningData()));
            storeTimesRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            // On API 21 and above the view's own property is used. Below that, a
            // NestedScrollingChildHelper for the list is created and disabled.
            if ((int)Build.VERSION.SdkInt >= 21) { storeTimesRecyclerView.NestedScrollingEnabled = false; }
            else
            {
                NestedScrollingChildHelper scrollingChildHelper = new NestedScrollingChildHelper(storeTimesRecyclerView);
                scrollingChildHelper.NestedScrollingEnabled = false;
            }

            // StoreLocatorServicesAdapter. . .
            storeServicesRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.StoreServicesRecyclerView);
            storeServicesRecyclerView.SetAdapter(new StoreLocatorServicesAdapter(ViewModel.CreateDetailedServices()));
            storeServicesRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            if ((int)Build.VERSION.SdkInt >= 21) { storeServicesRecyclerView.NestedScrollingEnabled = false; }
            else
            {
                NestedScrollingChildHelper scrollingChildHelper = new NestedScrollingChildHelper(storeServicesRecyclerView);
                scrollingChildHelper.NestedScrollingEnabled = false;
            }

            storeViewCloseImageButton = view.FindViewById<ImageButton>(Resource.Id.StorePhoneViewCloseImageButton);
            // Renders the SVG at 16×16 and uses the Bitmap of the resulting BitmapImage.
            storeViewCloseImageButton.SetImageBitmap((IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("CloseIconBlack", 16, 16) as NGraphics.BitmapImage).Bitmap);
            storeViewCloseImageButton.Click += delegate { viewCloseListner(false); };

            storeGetDirectionsTextView = view.FindViewById<TextView>(Resource.Id.StoreGetDirectionsTextView);
            storeGetDirectionsTextView.Click += StoreGetDirectionsTextView_Click;

            openTimesTitleTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.OpenTimesTitle);
            openTimesTitleTextView.Translate();

            openTimesBodyTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.OpenTimesBody);
            openTimesBodyTextView.Translate();
        }

        /// <summary>
        /// Returns early when no store is selected, which leaves the loading spinner visible.
        /// Otherwise it fills every field, rebuilds both adapters and hides the spinner last.
        /// </summary>
        protected override void UpdateAdapterAndInfo()
        {
            if (ViewModel.SelectedStore == null)
                return;

            storeBranchNameTextView.Text = ViewModel.SelectedStore.BranchName;
            // Six address parts, one per line. An empty part still leaves its blank line.
            storeAddressTextView.Text = $"{ViewModel.SelectedStore.Details.Address.AddressLine}\n" +
                $"{ViewModel.SelectedStore.Details.Address.Street}\n" +
                $"{ViewModel.SelectedStore.Details.Address.Town}\n" +
                $"{ViewModel.SelectedStore.Details.Address.City}\n" +
                $"{ViewModel.SelectedStore.Details.Address.PostalCode}\n" +
                $"{ViewModel.SelectedStore.Details.Address.Country}";
            storePhoneNumberTextView.Text = ViewModel.SelectedStore.Details.Telephone;
            // Distance is shown to two decimals with " mi", e.g. 3.456 gives "3.46 mi". It is
            // blank when there is no current location.
            storeDistanceTextView.Text = currentLocation == null ? "" : ViewModel.SelectedStore.Distance.ToString("F2") + " mi";

            // New adapters replace the ones from SetupUI so the lists reflect the selected store.
            storeTimesRecyclerView.SetAdapter(new StoreOpenTimesAdapter(ViewModel.CreateStoreOpeningData()));
            storeServicesRecyclerView.SetAdapter(new StoreLocatorServicesAdapter(ViewModel.CreateDetailedServices()));

            storeLoadingView.Visibility = ViewStates.Gone;
        }

        void StoreGetDirectionsTextView_Click(object sender, EventArgs e)
        {
            // Handled by StoreGetDirections in the base class.
            StoreGetDirections();
        }

        /// <summary>
        /// Runs the base back handling, then tells the host the view closed, the same as the close
        /// button does.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            viewCloseListner(false);
        }
    }
}
