/*
 * Base for the store detail fragment. It loads a branch's details through the view model,
 * recomputes the distance from the user's position whenever the selected store changes, and opens
 * directions in a map app. Subclasses supply SetupUI, called from OnCreateView, and
 * UpdateAdapterAndInfo, called on each SelectedStore change and once in OnStart.
 */
using Android;
using Android.Content;
using Android.Locations;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Newtonsoft.Json;
using TelmeZo;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using System;
using System.Globalization;
using Location = Android.Locations.Location;

namespace NorviVio.Fragments.StoreLocator
{
    public abstract class StoreLocatorStoreViewBaseFragment : BaseViewModelFragment<StoreLocatorStoreViewModel>
    {
        protected abstract void SetupUI(View view);
        protected abstract void UpdateAdapterAndInfo();

        private string branchId;
        protected Position currentLocation;

        public StoreLocatorStoreViewBaseFragment(Position currentLocation, string branchId)
        {
            this.currentLocation = currentLocation;
            this.branchId = branchId;
        }

        public override void OnStart()
        {
            base.OnStart();

            HidePrimaryNavigation = true;

            ViewModel.WatchProperty(nameof(StoreLocatorStoreViewModel.SelectedStore), () =>
            {
                GenerateDistanceValuesForStore(ViewModel.SelectedStore);
                UpdateAdapterAndInfo();
            });
            UpdateAdapterAndInfo();
        }

        /// <summary>
        /// Because this is async void, OnCreate returns before the details request completes. The
        /// first UpdateAdapterAndInfo in OnStart may therefore run before the details arrive.
        /// </summary>
        public async override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RetainInstance = false;

            await ViewModel.GetStoreDetailsForBranchId(branchId);
        }

        protected override bool ShouldRetainInstance => false;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);
            SetupUI(view);
            return view;
        }

        /// <summary>
        /// The geo: URI is built with the invariant culture, so coordinates always use a dot as the
        /// decimal separator. Without a current location the map is centred on 0,0 and only the
        /// store is queried.
        /// </summary>
        protected void StoreGetDirections()
        {
            Android.Net.Uri uri;
            if(currentLocation == null)
            {
                uri = Android.Net.Uri.Parse(String.Format(CultureInfo.InvariantCulture, "geo:0,0?q={0},{1}",  ViewModel.SelectedStore.Details.Latitude,  ViewModel.SelectedStore.Details.Longitude));
            }
            else
            {
                uri = Android.Net.Uri.Parse(String.Format(CultureInfo.InvariantCulture, "geo:{0},{1}?q={2},{3}", currentLocation.Latitude, currentLocation.Longitude, ViewModel.SelectedStore.Details.Latitude, ViewModel.SelectedStore.Details.Longitude));
            }

            var intent = new Intent(Intent.ActionView, uri);
            StartActivity(intent);
        }

        /// <summary>
        /// DistanceBetween writes metres into results[0], and multiplying by 0.000621371 gives
        /// miles; for example, 1609.34 m becomes about 1.0. Nothing changes if the location or the
        /// store details are missing.
        /// </summary>
        private void GenerateDistanceValuesForStore(StoreSummary selectedStore)
        {
            if (currentLocation != null)
            {
                if (selectedStore?.Details != null)
				{
					float[] results = new float[1];
					Location.DistanceBetween(currentLocation.Latitude, currentLocation.Longitude,
						 (double)selectedStore.Details.Latitude, (double)selectedStore.Details.Longitude, results);
					selectedStore.Distance = (decimal)(results[0] * 0.000621371);
				}
            }
        }
    }
}
