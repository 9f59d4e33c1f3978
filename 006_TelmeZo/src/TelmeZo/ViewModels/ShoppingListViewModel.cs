/*
 * Base class for list view models that wraps the tracking service calls for one list type, which
 * the subclass picks through ShoppingListType. Each call awaits the service task through
 * TaskRunner.RunSafe and then reads the task's own status, returning false or null, or changing
 * nothing, when the call faulted. A successful fetch is handed to the subclass through
 * SetShoppingList and announced with ShoppingListUpdatedMessage. The subclass sets
 * ActiveShoppingList there, and InitialiseShoppingList fetches whenever that id is 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeZo.Enumerations;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Messages.Favourites;
using TelmeZo.Models;
using TelmeZo.Models.ShoppingList;
using TelmeZo.Models.ShoppingLists;
using TelmeZo.Services.Interfaces;
using TinyIoC;
using TinyMessenger;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Messages.Favourites;

namespace TelmeZo.ViewModels
{
    public abstract class ShoppingListViewModel
    {
        /// <summary>
        /// Resolved from TinyIoC in the constructor, so a registration must exist before any
        /// subclass is created.
        /// </summary>
        private readonly ITrackingService trackingService;
        
        protected abstract ShoppingListType ShoppingListType { get; }

        /// <summary>
        /// Id of the list that add and remove calls target; 0 means none has been loaded yet.
        /// </summary>
        public int ActiveShoppingList { get; set; }

        protected ShoppingListViewModel()
        {
            this.trackingService = TinyIoCContainer.Current.Resolve<ITrackingService>();
        }

        protected abstract void SetShoppingList(ShoppingListResult shoppingListResult);

        /// <summary>
        /// Result is read only after checking that the task completed without fault, because
        /// reading Result of a faulted task throws.
        /// </summary>
        public async Task GetShoppingList()
        {
            var getShoppingListTask = this.trackingService.GetShoppingListItemsByVisitorId(this.ShoppingListType);
            await TaskRunner.RunSafe(getShoppingListTask);

            if (getShoppingListTask.IsCompleted)
            {
                if (!getShoppingListTask.IsFaulted)
                {
                    this.SetShoppingList(getShoppingListTask.Result);

                    // The count goes out with UnknownSource, and a null result gives 0.
                    MessageHub.Current.PublishAsync(new ShoppingListUpdatedMessage(getShoppingListTask?.Result?.ShoppingListItems?.Count ?? 0, SourceContextType.UnknownSource));
                }
            }
        }

        /// <summary>
        /// The purge result is not inspected.
        /// </summary>
        public async Task PurgeShoppingList(ShoppingListType favouriteShoppingListType, int listId)
        {
            System.Threading.Tasks.Task<ShoppingListResult> purgeTask = this.trackingService.PurgeShoppingList(favouriteShoppingListType, listId);
            await TaskRunner.RunSafe(purgeTask);
        }

        /// <summary>
        /// Returns true only when the call completes, does not fault and reports IsSuccessful; the
        /// analytics tag is sent for any call that did not fault, including an unsuccessful one.
        /// </summary>
        protected async Task<bool> RemoveFromShoppingList(ShoppingListItem itemToRemove, string optionCode, int listId)
        {
            var removeFromShoppingList = trackingService.RemoveShoppingListItem(ShoppingListType, listId, 
                itemToRemove.ItemNumber, optionCode);

            await TaskRunner.RunSafe(removeFromShoppingList);

            if (removeFromShoppingList.IsCompleted)
            {
                if (!removeFromShoppingList.IsFaulted)
                {
                    var dictionary1 = new Dictionary<string, string>
                        {
                            { "ItemNumber", itemToRemove.ItemNumber ?? "" },
                            { "ItemDesc", itemToRemove?.ItemDescription ?? "" }
                        };

                    Analytics.TagEvent("Favourites", "Remove from Favourites", dictionary1);

                    return removeFromShoppingList.Result?.IsSuccessful ?? false;
                }
            }

            return false;
        }

        /// <summary>
        /// Wraps the pair in a FavouriteItem and uses the same success rule as removal.
        /// </summary>
        protected async Task<bool> AddToShoppingList(string itemNumber, string optionCode, int listId)
        {
            var item = new FavouriteItem(itemNumber, optionCode);

            var addToShoppingList = this.trackingService.AddShoppingListItem(this.ShoppingListType, listId, item);
            await TaskRunner.RunSafe(addToShoppingList);

            if (addToShoppingList.IsCompleted)
            {
                if (!addToShoppingList.IsFaulted)
                {
                    return  addToShoppingList.Result?.IsSuccessful ?? false;
                }
            }

            return false;
        }

        /// <summary>
        /// A faulted fetch does not call SetShoppingList, so the id stays 0 and the next call tries
        /// again.
        /// </summary>
        protected async Task InitialiseShoppingList()
        {
            if (this.ActiveShoppingList == 0)
            {
                await this.GetShoppingList();
            }
        }

        /// <summary>
        /// Returns null on failure, and callers take that to mean the sync state is unknown.
        /// </summary>
        protected async Task<List<ShoppingListMetaData>> RetrieveShoppingListMetaData()
        {
            var retrieveShoppingListMetaData = trackingService.GetAllListsMetaData();
            await TaskRunner.RunSafe(retrieveShoppingListMetaData);

            if (retrieveShoppingListMetaData.IsCompleted && !retrieveShoppingListMetaData.IsFaulted)
                return retrieveShoppingListMetaData.Result;

            return null;
        }

        /// <summary>
        /// Null item numbers are ignored; otherwise the product opens as if chosen from the
        /// favourites page, with only the item number set.
        /// </summary>
        public static void NavigateToSelectedItem(string itemNumber)
        {
            if (itemNumber != null)
            {
                var msg = new ProductSelectedMessage(null, itemNumber, null, default(ClearanceItemInfoItem), default(Favourite), null,
                                                     default(Models.Content), null, SourceContextType.FavouritesPage, SearchType.Category);

                MessageHub.Current.PublishAsync(msg);
            }
        }

        /// <summary>
        /// Goes through a keyword search for the item number instead of opening the product
        /// directly.
        /// </summary>
        public static void NavigateToSelectedConfigurableItem(string itemNumber)
        {
            // this will query the TC to make sure this item number is a valid sellable SKU...
            MessageHub.Current.PublishAsync(new PerformKeywordSearchMessage(itemNumber, null, SearchType.Keyword, false));
        }
    }
}
