using TelmeZo.Enumerations;
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class PerformKeywordSearchMessage : ITinyMessage
    {
        public object Sender { get; private set; }

        public string Keyword { get; private set; }

        public string Filter { get; private set; }

        public SearchType SearchType { get; set; }

        /// <summary>
        /// Using this from third party for tracking purpose. 
        /// From Search CollectionView item: if isCreativeSuggestion, then it is third party context provider product. 
        /// Else if IsSuggestion, Suggestion API was used for this keyword.
        /// </summary>
        public bool IsSuggestion { get; set; }

        public PerformKeywordSearchMessage(string keyword, string filter = null, SearchType searchType = SearchType.Keyword, bool isSuggestion = false)
        {
            Keyword = keyword;
            Filter = filter;
            SearchType = searchType;
            IsSuggestion = isSuggestion;
        }

        /// <summary>
        /// Leaves Keyword and Filter null, SearchType at its zero value and IsSuggestion false. The
        /// other constructor defaults SearchType to Keyword instead.
        /// </summary>
        public PerformKeywordSearchMessage()
        {
        }
    }
}
