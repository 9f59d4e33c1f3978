/*
 * Payload-free TinyMessenger message; only its type carries meaning for subscribers.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class BarcodeNotFoundMessage : ITinyMessage
    {
        public object Sender { get; private set; }
    }
}
