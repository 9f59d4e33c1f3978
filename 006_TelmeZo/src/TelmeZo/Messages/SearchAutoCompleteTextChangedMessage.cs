/*
 * Carries the sender and a query; the constructor's searchText argument is stored under the
 * different name SearchQuery.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class SearchAutoCompleteTextChangedMessage : ITinyMessage
    {
        public SearchAutoCompleteTextChangedMessage(object sender, string searchText)
        {
            Sender = sender;
            SearchQuery = searchText;
        }

        public object Sender { get; private set; }
        public string SearchQuery { get; private set; }
    }
}
