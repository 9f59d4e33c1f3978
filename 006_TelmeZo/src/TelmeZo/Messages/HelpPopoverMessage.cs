/*
 * Carries only the sender, which the constructor records and nothing can change later.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class HelpPopoverMessage : ITinyMessage
    {
        public HelpPopoverMessage(object sender)
        {
            Sender = sender;
        }


        // Implementation of ITinyMessage
        public object Sender { get; private set; }
    }
}
