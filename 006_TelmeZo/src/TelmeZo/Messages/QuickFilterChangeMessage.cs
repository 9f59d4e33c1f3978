/*
 * Carries a filter URL from the constructor, stored in URL and settable later.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class QuickFilterChangeMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public string URL { get; set; }
        public QuickFilterChangeMessage(string url)
        {
            URL = url;
        }
    }
}
