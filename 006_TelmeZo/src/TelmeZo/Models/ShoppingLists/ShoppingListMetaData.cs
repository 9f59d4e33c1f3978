/*
 * Server-side description of one shopping list, with the same fields as ShoppingList and all set
 * through the constructor. ShoppingListResult.IsShoppingListOutOfSync compares it with the local
 * lists by TypeId, ListId and the DateUpdated string.
 */
namespace TelmeZo.Models.ShoppingLists
{
    public class ShoppingListMetaData
    {
        public ShoppingListMetaData(int listId, string listName, int typeId, bool defaultList, bool isAuthenticated, string dateUpdated)
        {
            ListId = listId;
            ListName = listName;
            TypeId = typeId;
            DefaultList = defaultList;
            IsAuthenticated = isAuthenticated;
            DateUpdated = dateUpdated;
        }

        public int ListId { get; set; }

        public string ListName { get; set; }

        public int TypeId { get; set; }

        public bool DefaultList { get; set; }

        public bool IsAuthenticated { get; set; }

        public string DateUpdated { get; set; }
    }
}
