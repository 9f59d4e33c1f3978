/*
 * Holds the store chosen in the store locator and turns it into data for the screen: opening days,
 * services and a formatted address. Setting SelectedStore, directly or through
 * GetStoreDetailsForBranchId, rebuilds Days at once. Services and the address are worked out each
 * time they are asked for. With no store, or with missing details, each part gives an empty list
 * or an empty string instead of null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeZo.Extensions;
using TelmeZo.Models;
using TelmeZo.Services;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared;
using Xamarin.Essentials;
using Xamarin.Forms;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TelmeZo.ViewModels
{
    public class StoreLocatorStoreViewModel : BaseViewModel
    {
        private StoreSummary selectedStore;
        public StoreSummary SelectedStore
        {
            get => selectedStore;
            set
            {
                selectedStore = value;
                RaiseAndUpdate(ref selectedStore, value);
                // Days is rebuilt on every assignment, including null, which resets it to an empty
                // list.
                Days = CreateStoreOpeningData();
            }
        }


        public List<Day> Days { get; set; }

        public StoreLocatorStoreViewModel()
        {
			// SelectedStore is still null here, so Days starts as an empty list and is
			// rebuilt whenever a store is set later.
			Days = CreateStoreOpeningData();
		}

        public async Task GetStoreDetailsForBranchId(string branchId)
        {
            // The assignment goes through the property setter, so Days is updated as soon as the
            // lookup completes.
            SelectedStore = await IoCContainer.Current
                .Resolve<IStoreService>()
                .GetStoreDetailsForBranchIDAsync(branchId);
		}

        public List<Day> CreateStoreOpeningData()
        {
			if (SelectedStore == null)
			{
				return new List<Day>();
			}
			if (SelectedStore.DetailedOpeningHours == null)
			{
				return new List<Day>();
			}
			// This returns the store's own list and does not copy it, so changes made through Days
			// also change SelectedStore.DetailedOpeningHours.
			return SelectedStore.DetailedOpeningHours;
        }

		/// <summary>
		/// Like CreateStoreOpeningData, this returns the store's own list or a new empty one.
		/// Unlike Days, it is not cached and is worked out on each call.
		/// </summary>
		public List<ServiceStore> CreateDetailedServices()
        {
			if (SelectedStore == null)
				return new List<ServiceStore>();
			
			if (SelectedStore.DetailedServices == null)
				return new List<ServiceStore>();
			
			return SelectedStore.DetailedServices;
		}

        public string GenerateAddressString() =>
	        SelectedStore?.Details?.Address != null ? SelectedStore?.Details?.Address.GetFormattedAddress(): string.Empty;
    }
}
