/*
 * Payload-free message with a Sender that any code can set.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class ModalBackgroundTappedMessage : ITinyMessage
    {
        public object Sender { get; set; } 
    }
}
