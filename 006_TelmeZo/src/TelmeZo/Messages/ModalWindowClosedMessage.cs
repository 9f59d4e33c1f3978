/*
 * Empty message type; subscribers act on its arrival alone.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class ModalWindowClosedMessage : ITinyMessage
    {
        public object Sender { get; private set; }
    }
}
