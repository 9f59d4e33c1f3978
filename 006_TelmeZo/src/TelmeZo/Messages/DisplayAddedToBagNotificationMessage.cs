/*
 * Wraps the ShoppingBagItemViewModel to show; the lower-case bagItem property comes from the
 * constructor and is publicly settable, as is Sender.
 */
using TinyMessenger;
using TotalPlatformCommon.Shared.ViewModels;
using TelmeZo.ViewModels;

namespace TelmeZo.Messages
{
    public class DisplayAddedToBagNotificationMessage : ITinyMessage
    {
        public object Sender { get; set; }
        public ShoppingBagItemViewModel bagItem { get; set; }
        public DisplayAddedToBagNotificationMessage(ShoppingBagItemViewModel bagItem)
        {
            this.bagItem = bagItem;
        }
    }
}
