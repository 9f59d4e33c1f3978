/*
 * Pairs a message ID with its conversation ID; the constructor stores both as given, without
 * checks.
 */
namespace Chat.Models
{
    public class UserMessageSeen
    {
        public UserMessageSeen(string messageId, string conversationId)
        {
            this.MessageID = messageId;
            this.ConversationId = conversationId;
        }

        public string MessageID { get; set; }
        public string ConversationId { get; set; }
    }
}
