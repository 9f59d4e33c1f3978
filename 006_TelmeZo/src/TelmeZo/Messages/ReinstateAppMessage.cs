/*
 * Payload-free message with a publicly settable Sender.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class ReinstateAppMessage : ITinyMessage
    {
        public object Sender { get; set; }
    }
}
