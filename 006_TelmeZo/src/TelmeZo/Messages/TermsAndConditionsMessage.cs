/*
 * Payload-free message; only its type carries meaning.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class TermsAndConditionsMessage : ITinyMessage
    {
        public object Sender { get; private set; }
    }
}
