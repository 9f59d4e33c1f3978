using TelmeZo.Models.ShoppingList;
using TinyMessenger;

namespace TotalPlatformCommon.Shared.Messages
{
    /// <summary>
    /// Tells that an item left the favourites list.
    /// </summary>
    public class RemovedFromShoppingListMessage : ITinyMessage
    {
        public object Sender { get; private set; }

        public RemovedFromShoppingListMessage(ShoppingListItem item)
        {
            Item = item;
        }

        public ShoppingListItem Item { get; }
    }
}
