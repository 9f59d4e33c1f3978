/*
 * Carries a URL fixed at construction; Sender has no assignment, so subscribers receive null for
 * it.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class HelpPopoverItemSelectedMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public string Url { get; private set; }
        public HelpPopoverItemSelectedMessage(string url)
        {
            Url = url;
        }

    }
}
