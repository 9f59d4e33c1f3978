using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NGraphics;
using Plugin.Geolocator.Abstractions;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared;
using TelmeZo.Enumerations;
using StoreType = TelmeZo.Models.StoreType;
using TotalPlatformCommon.Shared.Providers.SupportProviders;

namespace TelmeZo.ViewModels
{
    /// <summary>
    /// The store locator: every store, the store types to filter by, the stores of the chosen
    /// type, and the stores nearest a searched place. Distances are in miles, from the phone's
    /// location or from the searched place.
    /// </summary>
    public class StoreLocatorViewModel : BaseViewModel
    {
        private const double MilesPerMetre = 0.000621371;
        private const double EarthRadiusInMetres = 6371000;

        private readonly IStoreService storeService;

        public StoreLocatorViewModel()
        {
            ScreenName = "Store Locator";
            storeService = IoCContainer.Current.Resolve<IStoreService>();
        }

        private List<StoreSummary> stores;
        public List<StoreSummary> Stores
        {
            get => stores;
            set => RaiseAndUpdate(ref stores, value);
        }

        private List<StoreSummary> filteredStores;
        public List<StoreSummary> FilteredStores
        {
            get => filteredStores;
            set => RaiseAndUpdate(ref filteredStores, value);
        }

        private List<StoreSummary> searchStores;
        /// <summary>
        /// The stores ordered by their distance from the searched place; null when no search is
        /// active.
        /// </summary>
        public List<StoreSummary> SearchStores
        {
            get => searchStores;
            set => RaiseAndUpdate(ref searchStores, value);
        }

        public bool SearchModeActive { get; private set; }

        /// <summary>
        /// The choices of the store type filter; the first one, "All", keeps every store.
        /// </summary>
        public List<StoreType> StoresTypes { get; private set; }

        public int CurrentStoreType { get; set; }

        private Position currentLocation;
        /// <summary>
        /// The phone's location, null until it is known.
        /// </summary>
        public Position CurrentLocation
        {
            get => currentLocation;
            set => RaiseAndUpdate(ref currentLocation, value);
        }

        private bool distancesGenerated;
        public bool DistancesGenerated
        {
            get => distancesGenerated;
            set => RaiseAndUpdate(ref distancesGenerated, value);
        }

        private bool googleApiConnectionFailed;
        public bool GoogleApiConnectionFailed
        {
            get => googleApiConnectionFailed;
            set => RaiseAndUpdate(ref googleApiConnectionFailed, value);
        }

        public bool StoreViewOpen { get; set; }

        public IImage SearchIconImage => IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("SearchIconGrey", 18, 18, UnitType.Dp);

        /// <summary>
        /// Loads the stores and the store types, then asks for the phone's location.
        /// </summary>
        public override async Task InitAsync()
        {
            IsBusy = true;

            var storesTask = storeService.GetAllStoreSummaryDataAsync();
            var typesTask = storeService.GetAllStoreTypesAsync();
            await TaskRunner.RunSafe(storesTask);
            await TaskRunner.RunSafe(typesTask);

            var storeTypes = new List<StoreType> { new StoreType { Id = 0, Name = "All" } };
            if (typesTask.IsCompleted && !typesTask.IsFaulted && typesTask.Result?.Types != null)
            {
                storeTypes.AddRange(typesTask.Result.Types);
            }
            StoresTypes = storeTypes;

            if (storesTask.IsCompleted && !storesTask.IsFaulted && storesTask.Result?.Stores != null)
            {
                Stores = storesTask.Result.Stores.ToList();
                FilterStores(CurrentStoreType);
            }

            IsBusy = false;

            var geolocator = IoCContainer.Current.Resolve<IGeolocator>();
            var positionTask = geolocator.GetPositionAsync(TimeSpan.FromSeconds(10));
            await TaskRunner.RunSafe(positionTask);
            if (positionTask.IsCompleted && !positionTask.IsFaulted && positionTask.Result != null)
            {
                CurrentLocation = new Position { Latitude = positionTask.Result.Latitude, Longitude = positionTask.Result.Longitude };
            }
        }

        /// <summary>
        /// Keeps the stores of the chosen type (a row of StoresTypes); row 0 keeps them all.
        /// </summary>
        public void FilterStores(int storeTypeIndex)
        {
            var storeType = StoresTypes?.ElementAtOrDefault(storeTypeIndex);

            if (storeTypeIndex == 0 || storeType == null)
            {
                FilteredStores = Stores;
                Raise(nameof(Stores));
                return;
            }

            FilteredStores = Stores?.Where(s => s.Details?.StoreTypes?.Contains(storeType.Id) == true).ToList();
        }

        /// <summary>
        /// Sets each store's distance from the phone's location.
        /// </summary>
        public Task GenerateDistanceValuesForAllStoreSummaries()
        {
            if (CurrentLocation != null && Stores != null)
            {
                foreach (var store in Stores)
                {
                    SetDistance(store, CurrentLocation);
                }

                DistancesGenerated = true;
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Search mode: the stores ordered by their distance from the searched place.
        /// </summary>
        public Task CalculateDistancesFromPosition(Position position)
        {
            var searchResults = Stores?.Select(s => (StoreSummary)s.Clone()).ToList() ?? new List<StoreSummary>();
            searchResults.ForEach(store => SetDistance(store, position));

            SearchModeActive = true;
            SearchStores = searchResults.OrderBy(s => s.Distance).ToList();

            return Task.CompletedTask;
        }

        public void RemoveSearchState()
        {
            SearchModeActive = false;
            SearchStores = null;
        }

        private static void SetDistance(StoreSummary store, Position position)
        {
            if (store?.Details == null || position == null)
            {
                return;
            }

            store.Distance = (decimal)(DistanceInMetres(position.Latitude, position.Longitude, (double)store.Details.Latitude, (double)store.Details.Longitude) * MilesPerMetre);
        }

        /// <summary>
        /// The great-circle distance between two points.
        /// </summary>
        private static double DistanceInMetres(double latitude1, double longitude1, double latitude2, double longitude2)
        {
            var dLatitude = ToRadians(latitude2 - latitude1);
            var dLongitude = ToRadians(longitude2 - longitude1);
            var a = Math.Sin(dLatitude / 2) * Math.Sin(dLatitude / 2) +
                    Math.Cos(ToRadians(latitude1)) * Math.Cos(ToRadians(latitude2)) * Math.Sin(dLongitude / 2) * Math.Sin(dLongitude / 2);

            return EarthRadiusInMetres * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        private static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180;
        }
    }
}
