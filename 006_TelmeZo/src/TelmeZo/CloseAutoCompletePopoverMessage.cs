/*
 * A TinyMessenger message with no data; nothing assigns Sender, so it stays null.
 */
using TinyMessenger;

namespace TelmeZo
{
    public class CloseAutoCompletePopoverMessage : ITinyMessage
    {
        public object Sender { get; private set; }
    }
}
