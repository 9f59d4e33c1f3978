/*
 * Empty message type; subscribers react to its arrival, not its contents.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class BarcodeRecentScansMessage : ITinyMessage
    {
        public object Sender { get; private set; }
    }
}
