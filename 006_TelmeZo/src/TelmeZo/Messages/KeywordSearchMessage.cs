/*
 * Payload-free message; only its type matters to a subscriber.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class KeywordSearchMessage : ITinyMessage
    {
        public object Sender { get; private set; }
    }
}
