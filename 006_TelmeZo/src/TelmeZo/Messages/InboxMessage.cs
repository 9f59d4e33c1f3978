/*
 * Empty message; subscribers react to its arrival, not its contents.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class InboxMessage : ITinyMessage
    {
        public object Sender { get; private set; }
    }
}
