/*
 * Empty message; subscribers react only to its type.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class SettingsMessage : ITinyMessage
    {
        public object Sender { get; private set; }
    }
}
