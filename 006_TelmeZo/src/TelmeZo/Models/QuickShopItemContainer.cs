/*
 * Tracks one quick-shop entry slot. LookUpItemCode resolves a typed item code through the
 * catalogue service, stores the result and state, records an analytics event and reports back
 * through ContainerUpdateCallback. ValidForCheckOut then judges the slot, and ResetContainer
 * returns it to the empty NotLoaded state.
 */
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Services.Interfaces;
using System;
using System.Linq;
using System.Threading.Tasks;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
    public class QuickShopItemContainer
    {
        public QuickShopItemContainer()
        {
            Containerstate = TabletQuickShopContainerState.NotLoaded;
        }

        public TabletQuickShopContainerState Containerstate;
        public bool HasSizingError;
        public ItemOptionInfo ItemInfo { get; set; }
        public string ValidatedString;

        public Action<QuickShopItemContainer> ContainerUpdateCallback;
        public Action<QuickShopItemContainer> ContainerClearedCallback;

        /// <summary>
        /// An empty NotLoaded slot passes, and a found item passes only once an option is selected;
        /// LoadedNotFound always fails. The result is also written to HasSizingError.
        /// </summary>
        public bool ValidForCheckOut()
        {
            bool isValid = (Containerstate == TabletQuickShopContainerState.LoadedFound && ItemInfo.SelectedOption != null) || Containerstate == TabletQuickShopContainerState.NotLoaded;

            HasSizingError = !isValid;

            return isValid;
        }

        public void ResetContainer()
        {
            HasSizingError = false;
            ValidatedString = string.Empty;
            ItemInfo = null;
            Containerstate = TabletQuickShopContainerState.NotLoaded;
        }

        public async Task LookUpItemCode(string itemCode)
        {
            ValidatedString = itemCode;
            // ValidatedString keeps the text as typed, and hyphens are stripped only for the
            // lookup, so "123-456" is sent as "123456" and null becomes empty.
            itemCode = itemCode?.Replace("-", string.Empty) ?? string.Empty;
            var catalogue = IoCContainer.Current.Resolve<ICatalogueService>();

            var itemTask = catalogue.GetItemOptionsFromItemCodeAsync(itemCode);
            await TaskRunner.RunSafe(itemTask);

            // Both branches invoke ContainerUpdateCallback, so it must be set before calling. A
            // completed lookup that returns no item info becomes LoadedNotFound but is still
            // tracked as successful.
            if (itemTask.IsCompleted && !itemTask.IsFaulted && !itemTask.IsCanceled)
            {
                ItemInfo = itemTask.Result?.ItemOptionInfo;
                Containerstate = ItemInfo != null ? TabletQuickShopContainerState.LoadedFound : TabletQuickShopContainerState.LoadedNotFound;
                Analytics.TrackEvent("Quickshop", "Item Lookup", "quickshop-product-lookup-successful");
                ContainerUpdateCallback.Invoke(this);
            }
            else
            {
                Containerstate = TabletQuickShopContainerState.LoadedNotFound;
                Analytics.TrackEvent("Quickshop", "Item Lookup", "quickshop-product-lookup-failed");
                ContainerUpdateCallback.Invoke(this);
            }
        }
    }
}
