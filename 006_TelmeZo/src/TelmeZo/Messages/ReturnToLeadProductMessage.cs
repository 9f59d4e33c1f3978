/*
 * Payload-free message whose Sender the publisher may set.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class ReturnToLeadProductMessage : ITinyMessage
    {
        public object Sender { get; set; }
    }
}
