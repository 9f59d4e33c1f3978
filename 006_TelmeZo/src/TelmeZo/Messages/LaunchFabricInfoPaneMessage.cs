/*
 * Payload-free message; only its type carries meaning to subscribers.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class LaunchFabricInfoPaneMessage : ITinyMessage
    {
        public object Sender { get; private set; }
    }
}
