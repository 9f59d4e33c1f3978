using System.Collections.Generic;
using TinyMessenger;
using TotalPlatformCommon.Shared.Models;

namespace TotalPlatformCommon.Shared.Messages
{
    /// <summary>
    /// Asks the app to show the shopping bag.
    /// </summary>
    public class ShoppingBagMessage : ITinyMessage
    {
        public object Sender { get; private set; }

        public ShoppingBagMessage()
        {
        }

        /// <summary>
        /// Opens the bag after the given items were added.
        /// </summary>
        public ShoppingBagMessage(IEnumerable<BagItem> bagItems)
        {
            BagItems = bagItems;
        }

        public IEnumerable<BagItem> BagItems { get; }
    }
}
