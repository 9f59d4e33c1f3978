/*
 * Carries only the sender, recorded by the constructor and fixed afterwards.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class SuperZoomClosedMessage : ITinyMessage
    {
        public object Sender { get; private set; }

        public SuperZoomClosedMessage(object sender)
        {
            Sender = sender;
        }
    }
}
