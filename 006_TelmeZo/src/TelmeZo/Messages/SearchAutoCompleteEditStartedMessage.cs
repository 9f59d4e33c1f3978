/*
 * Carries the sender and a search text string, both fixed at construction and read-only to
 * subscribers.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class SearchAutoCompleteEditStartedMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public string SearchText { get; private set; }  

        public SearchAutoCompleteEditStartedMessage(object sender, string text)
        {
            Sender = sender;
            SearchText = text; 
        }

    }
}
