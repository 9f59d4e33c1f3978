/*
 * Holds the loaded shopping lists and their items in memory and changes them locally. Items are
 * added to the front or removed, and the class can split a list into tradeable and untradeable
 * items. It compares the local lists with server metadata to tell whether they need reloading.
 * When ShoppingLists is null, every method takes its empty result, and otherwise ShoppingListItems
 * must be non-null.
 */
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Models.ShoppingLists;
using System.Collections.Generic;
using System.Linq;

namespace TelmeZo.Models.ShoppingList
{
    public class ShoppingListResult
    {

        public ShoppingListResult()
        {
        }

        public int MaximumLimit { get; set; }

        public List<ShoppingListItem> ShoppingListItems { get; set; }

        public List<ShoppingList> ShoppingLists { get; set; }

        /// <summary>
        /// Returns false when no lists are loaded, when item.ListId matches no list, or when the
        /// same list, item number and option code are already present. So duplicates are never
        /// added.
        /// </summary>
        public bool AddToShoppingList(ShoppingListItem item)
        {
            if (ShoppingLists == null)
            {
                return false;
            }

            var itemTobeAdded = ShoppingLists.Where(x => x.ListId == item.ListId).FirstOrDefault();

            if (itemTobeAdded != null && ShoppingListItems.Where(theItem => theItem.ListId == item.ListId && theItem.ItemNumber == item.ItemNumber
            && theItem.OptionCode == item.OptionCode).Count() == 0)
            {
                // New items go to index 0, so the most recently added item comes first.
                ShoppingListItems.Insert(0, item);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only the first matching item is removed and then returned, and null means nothing was
        /// removed. RemoveDashesInItemCode is applied to the stored number, while itemNumber is
        /// compared exactly as passed.
        /// </summary>
        public ShoppingListItem RemoveToShoppingList(string itemNumber, string optioncCode, int listId)
        {
            if (ShoppingLists == null)
            {
                return null;
            }

            var itemTobeRemoved = ShoppingLists.Where(x => x.ListId == listId).FirstOrDefault();
            if (itemTobeRemoved != null)
            {
                var item = ShoppingListItems.Where(
                                theItem => theItem.ListId == listId && theItem.ItemNumber.RemoveDashesInItemCode() == itemNumber
                                && theItem.OptionCode == optioncCode)
                                .FirstOrDefault();
                if (item != null && ShoppingListItems.Remove(item))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Only lists of the given type count on both sides. For example, metadata lists 1 and 2
        /// against local lists 1 and 3 pass the count check at 2 each, but list 2 is not found
        /// locally, so the result is true.
        /// </summary>
        public bool IsShoppingListOutOfSync(List<ShoppingListMetaData> metadataList, ShoppingListType shoppingListType)
        {
            if (ShoppingLists == null)
            {
                return true;
            }

            var metadataShoppingLists = metadataList.Where(theItem => theItem.TypeId == (int)shoppingListType).ToList();
            var shoppinglists = ShoppingLists.Where(theItem => theItem.TypeId == (int)shoppingListType).ToList();
            if (metadataShoppingLists.Count != shoppinglists.Count)
            {
                return true;
            }

            foreach (var metadata in metadataShoppingLists)
            {
                // A list matches only when its ListId and its DateUpdated string are both equal,
                // so any change to the date text counts as out of sync.
                if (shoppinglists.Where(x => x.ListId == metadata.ListId && x.DateUpdated == metadata.DateUpdated).FirstOrDefault() == null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Items of other lists go into neither output. Within listId, IsTradeable decides which
        /// list each item goes into, and both lists are empty when nothing is loaded.
        /// </summary>
        public void SeparateOutInvalidItems(int listId, out List<ShoppingListItem> invalidItems, out List<ShoppingListItem> validItems)
        {
            if (ShoppingLists == null)
            {
                invalidItems = new List<ShoppingListItem>();
                validItems = new List<ShoppingListItem>();
                return;
            }

            invalidItems = ShoppingListItems.Where(item => item.ListId == listId && !item.IsTradeable).ToList();
            validItems = ShoppingListItems.Where(item => item.ListId == listId && item.IsTradeable).ToList();
        }
    }
}
