/*
 * One shopping list's identity and type. DateUpdated is kept as a string because
 * ShoppingListResult matches it exactly against metadata.
 */
namespace TelmeZo.Models.ShoppingList
{
    public class ShoppingList
    {
        public ShoppingList()
        {

        }

        public bool DefaultList { get; set; }

        public bool IsAuthenticated { get; set; }

        public int ListId { get; set; }

        public string ListName { get; set; }

        public int TypeId { get; set; }

        public string DateUpdated { get; set; }
    }
}
