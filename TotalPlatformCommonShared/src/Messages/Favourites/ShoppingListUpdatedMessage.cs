using TelmeZo.Enumerations;
using TinyMessenger;

namespace TotalPlatformCommon.Shared.Messages.Favourites
{
    /// <summary>
    /// Tells the new number of favourites and where the change came from.
    /// </summary>
    public class ShoppingListUpdatedMessage : ITinyMessage
    {
        public object Sender { get; private set; }

        public ShoppingListUpdatedMessage(int shoppingListItemsCount, SourceContextType context)
        {
            ShoppingListItemsCount = shoppingListItemsCount;
            Context = context;
        }

        public int ShoppingListItemsCount { get; }
        public SourceContextType Context { get; }
    }
}
