/*
 * Pairs a shopping-list item with a FavouritesNotificationType for one favourites cell. Both come
 * from the constructor and can still be set later.
 */
using TelmeZo.Enumerations;
using TelmeZo.Models.ShoppingList;

namespace TelmeZo.Models.ShoppingLists
{
    public class FavouriteCellItem
    {
        public FavouriteCellItem(ShoppingListItem shoppingListItem, FavouritesNotificationType cellType)
        {
            ShoppingListItem = shoppingListItem;
            CellType = cellType;
        }

        public ShoppingListItem ShoppingListItem { get; set; }
        public FavouritesNotificationType CellType { get; set; }
    }
}
