/*
 * Holds the fixed strings and the single integer that the chat code shares: prompts and error
 * texts shown to the user, button and popup labels, an email pattern, and a set of method and
 * event name strings.
 */
namespace Chat
{
    public class ChatTextConstants
    {
        public const string ChatsonHubTitle = "ChatsonHub";
        /// <summary>
        /// A plain integer; the declaration itself fixes no unit.
        /// </summary>
        public const int ChatMessageDelayTime = 1000;
        public const string ChatUnavailableText = "Sorry, your chat has disconnected. Please end the chat and start again.";
        public const string ChatOfflineText = "Sorry Chat is currently unavailable, please try again later or alternatively call us on 01632 960000.";
        public const string ChatMessageNotSentText = "Sorry, it seems your chat message hasn't sent. Please try again.";
        public const string ChatGetNameText = "Hi, please can I take your full name?";
        public const string ChatGetEmailText = "Can I also take your email?";
        public const string InvalidEmailAddress = "Sorry that email is not valid, please provide your email address.";
        /// <summary>
        /// Starts in lower case with no subject, so on its own it reads as a sentence fragment.
        /// </summary>
        public const string LeftConversationMessages = "has left the chat conversation";
        public const string MultipleChoiceQuestions = "Please select from the following";
        public const string ChatCloseMessage = "This chat has ended. Please close the window and reopen to restart chat.";
        public const string HowCanWeHelpTodayMessage = "What can we help you with today?";
        public const string LoadingText = "Loading...";
        public const string TypingText = "Typing";
        public const string PositiveSelection = "YES";
        public const string NegativeSelection = "NO";
        public const string DisplayThumbs = "DisplayThumbs";
        public const string CloseLiveChatString = "Close Chat";
        public const string MinimiseAlertPopUpString = "Minimise";
        public const string EndChatAlertPopUpString = "End Chat";
        public const string CancelChatAlertPopUpString = "Cancel";
        public const string EmailRegexString = "^([\\w\\.\\-]+)@([\\w\\-]+)((\\.(\\w){2,})+)$";
        /// <summary>
        /// Each of these name strings is matched exactly. Casing is mixed: ChatsonResponse and
        /// TypingStatusChange start lower case, while the others start upper case.
        /// </summary>
        public const string ChatReasonsMethod = "GetChatReasons";
        public const string ChatAvailable = "IsChatAvailable";
        public const string OnIsChatAvailable = "OnIsChatAvailable";
        public const string OnChatReasons = "OnChatReasons";
        public const string OnChatUserInfoSave = "OnChatUserInfoSave";
        public const string SendChatUserInformation = "SendChatUserInformation";
        public const string AcknowledgeAgentMessage = "AcknowledgeAgentMessage";
        public const string OnChatInitiate = "OnChatInitiate";
        public const string ChatsonResponse = "chatsonResponse";
        public const string SendMessageMethod = "SendMessage";
        public const string TypingStatusChange = "typingStatusChange";
        public const string Continueshopping = "Continue shopping...";
        public const string EnquiresDepartment = "Enquiries";
        /// <summary>
        /// Instances carry no data, since every member here is a const and is read through the
        /// type.
        /// </summary>
        public ChatTextConstants()
        {

        }
    }
}
