/*
 * Carries the MobileShoppingBagItem passed to the constructor, fixed there; Sender stays publicly
 * settable for the publisher.
 */
using TinyMessenger;
using TotalPlatformCommon.Shared.Models;


namespace TelmeZo.Messages
{
    public class ItemAddedToBagMessage : ITinyMessage
    {
        public object Sender { get; set; }
        public MobileShoppingBagItem BagItem { get; private set; }

        public ItemAddedToBagMessage(MobileShoppingBagItem model)
        {
            BagItem = model;
        }
    }
}
