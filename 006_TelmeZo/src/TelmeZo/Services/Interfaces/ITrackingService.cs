/*
 * Extends IBaseService with asynchronous calls for saved items, notifications and shopping lists.
 * Several calls return raw strings and leave parsing to callers. Shopping-list calls take a
 * ShoppingListType, whose only member is Favourites, plus a list id. RemoveShoppingListItem
 * identifies an entry by item number and option code, while RemoveItemEntry takes an int array.
 */
using TelmeZo.Enumerations;
using TelmeZo.Models;
using TelmeZo.Models.ShoppingList;
using TelmeZo.Models.ShoppingLists;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TelmeZo.Services.Interfaces
{
    public interface ITrackingService : IBaseService
    {
        Task<List<AppSavedItem>> GetSavedItems();
        Task<ApplicationCookies> GetApplicationsCookies();
        Task<string> ResetRebuildFlag();
        Task<string> RemoveItemEntry(int[] items);
        Task<string> UpsertItemEntry(AppSavedItem item);
        Task<string> AddNotification(AddNotificationRequest req);
        Task<string> GetNotificationDetails();
        Task<ShoppingListResult> GetShoppingListItemsByVisitorId(ShoppingListType shoppingListType);
        Task<ShoppingListResponse> AddShoppingListItem(ShoppingListType favouriteShoppingListType, int listId, FavouriteItem req);
        Task<ShoppingListResponse> RemoveShoppingListItem(ShoppingListType shoppingListType, int listId, string itemNumber, string optionCode);
        Task<List<ShoppingListMetaData>> GetAllListsMetaData();
        Task<ShoppingListResult> PurgeShoppingList(ShoppingListType favouriteShoppingListType, int listId);
    }
}
