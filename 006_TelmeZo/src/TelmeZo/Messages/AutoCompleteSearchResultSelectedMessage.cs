/*
 * Bus message holding a sender and the selected text, both fixed at construction; SelectedText is
 * an empty string when that argument is omitted.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class AutoCompleteSearchResultSelectedMessage : ITinyMessage
    {
        // Implementation of ITinyMessage
        public object Sender { get; private set; }
        public string SelectedText { get; private set; }

        public AutoCompleteSearchResultSelectedMessage(object sender, string selectedText = "")
        {
            Sender = sender;
            SelectedText = selectedText;
        }
    }
}
