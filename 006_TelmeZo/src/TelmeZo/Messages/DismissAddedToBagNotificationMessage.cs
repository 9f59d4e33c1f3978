/*
 * Payload-free message whose Sender any code may set.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{ 
    public class DismissAddedToBagNotificationMessage : ITinyMessage
    {
        public object Sender { get; set; }
    }
}
