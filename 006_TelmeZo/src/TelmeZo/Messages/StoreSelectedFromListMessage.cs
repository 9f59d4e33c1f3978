/*
 * Carries a StoreSummary reference passed to the constructor; Store and Sender both stay publicly
 * settable.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class StoreSelectedFromListMessage : ITinyMessage
    {
        public object Sender { get; set; }
        public TelmeZo.Models.StoreSummary Store { get; set; }
        public StoreSelectedFromListMessage(TelmeZo.Models.StoreSummary store)
        {
            Store = store;
        }
    }
}
