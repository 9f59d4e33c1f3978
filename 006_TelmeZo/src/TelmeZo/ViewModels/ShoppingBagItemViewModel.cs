/*
 * Backs one line of the shopping bag: the bag item, the quantity and option being edited, and the
 * choices offered for them. LoadAvailableOptions fetches the option list for the item. The
 * AvailableOptionsLoading flag blocks a second load while one is running. Sofas are looked up
 * together with their first linked item, and plain items by their own code. When the session
 * cookies cannot be read, the bag view model is marked invalid and the cookies are refreshed
 * instead. A done-editing analytics event can also be sent for the line.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TelmeZo.Models;
using TinyIoC;
using System.Collections.Generic;
using TelmeZo.Extensions;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Services.Interfaces;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;

namespace TelmeZo.ViewModels
{
    public class ShoppingBagItemViewModel: BaseViewModel, IShoppingBagItemViewModel
    {
        private bool _availableOptionsLoading = false;
        /// <summary>
        /// Raises change notification for bindings, and also serves as the guard that makes
        /// LoadAvailableOptions return early while a load is in progress.
        /// </summary>
        public bool AvailableOptionsLoading
        {
            get { return _availableOptionsLoading; }
            set { RaiseAndUpdate(ref _availableOptionsLoading, value); }
        }

        public MobileShoppingBagItem BagItem { get; set; }
        /// <summary>
        /// False when BagItem is null, when the discount flag is not set, or when the international
        /// service reports an international session.
        /// </summary>
        public bool IsSpecialEventItem => BagItem?.IsDiscount == true && !IoCContainer.Current.Resolve<IInternationalService>().IsInternational;
        public bool Editing { get; set; }

        // These are editable attributes
        public int SelectedQuantity { get; set; }
        public string SelectedOptionNumber { get; set; }

        public int[] AvailableQuantities { get; set; }
        public List<ItemInfoOption> AvailableOptions { get; set; }
        public string Currency { get; set; }

        public async Task LoadAvailableOptions()
        {
            if (AvailableOptionsLoading == true)
               return;

            // The item number is reformatted with dashes before lookup. If BagItem or its number
            // is null, nothing loads and the flag is never set.
            var itemNumber = BagItem?.ItemNumber?.AddDashesInItemCode();
            if (itemNumber != null)
            {
                AvailableOptionsLoading = true;
                var session = await ClientSession.Current.trackingService.GetApplicationsCookies();
                if (session != null)
                {
                    // The category must equal "sofas" exactly. Any other value, including
                    // different casing, takes the plain lookup.
                    if (BagItem.ItemCategory == "sofas")
                    {
                        // Only the first linked item is used. Its number may be null and is passed
                        // on as is.
                        var linkedItemNumber = (BagItem.LinkedItems?.FirstOrDefault())?.ItemNumber;
                        await LoadStockOptionsWithLinkedItem(itemNumber, linkedItemNumber);
                    }
                    else
                    {
                        await LoadStockOptions(itemNumber);
                    }
                }
                else
                {
                    // With no session, options are not loaded. The flag is cleared here because
                    // neither lookup will clear it.
                    AvailableOptionsLoading = false;
                    TinyIoCContainer.Current.Resolve<ShoppingBagViewModel>().invalidBag = true;
                    await ClientSession.Current.UpdateApplicationCookies(false);
                }
            }
        }


        async Task LoadStockOptionsWithLinkedItem(string itemNumber, string linkedItemNumber)
        {
            var result = await ClientSession.Current.catalogueService.GetItemOptionsFromItemCodeWithLinkedItemAsync(itemNumber, linkedItemNumber);
            // A null result from the linked lookup falls back to the plain lookup, which clears
            // the flag. A non-null result without ItemOptionInfo sets AvailableOptions to null
            // with no fallback.
            if (result != null)
            {
                AvailableOptions = result.ItemOptionInfo?.Options;
                AvailableOptionsLoading = false;
                return;
            }
            await LoadStockOptions(itemNumber);
        }

        async Task LoadStockOptions(string itemNumber)
        {
            var result = await ClientSession.Current.catalogueService.GetItemOptionsFromItemCodeAsync(itemNumber);
            // A null result, or one without option info, leaves AvailableOptions null. The loading
            // flag is cleared in both cases.
            AvailableOptions = result?.ItemOptionInfo?.Options;
            AvailableOptionsLoading = false;
        }

        /// <summary>
        /// Tells Firebase the user finished editing this bag line.
        /// </summary>
        public void SendFirebaseDoneEditingEvent()
        {
            var firebaseStrings = IoCContainer.Current.Resolve<IFirebaseStrings>();
            // The keys for item id and name come from IFirebaseStrings. Their values are null when
            // BagItem is null.
            var eventParams = new Dictionary<object, object>();
            eventParams.Add("item_edit", "done");
            eventParams.Add(firebaseStrings.ItemId, BagItem?.ItemNumber);
            eventParams.Add(firebaseStrings.ItemName, BagItem?.Description);
            IoCContainer.Current.Resolve<IAnalyticsService>().SendEventToFirebase("shoppingbag", eventParams);
        }
    }
} 
