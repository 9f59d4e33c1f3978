/*
 * Carries one item code, fixed at construction and read-only to subscribers; Sender is never
 * assigned.
 */
using TinyMessenger;

namespace TelmeZo.Messages.Quickshop
{
    public class RetryItemMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public string ItemCode { get; private set; }
        public RetryItemMessage(string itemCode)
        {
            ItemCode = itemCode;
        }
    }
}
