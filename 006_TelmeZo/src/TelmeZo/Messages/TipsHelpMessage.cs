/*
 * Carries a URL in the URl property, set by the publisher after construction.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class TipsHelpMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public string URl { get; set; }
    }
}
