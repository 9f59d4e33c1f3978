/*
 * One chat entry from the bot or the user. It carries an optional action, an optional reasons list
 * and display-state flags. The two extra constructors wrap a reasons or availability response in
 * Attribute, and ReadMessage only sets MessageRead.
 */
using System;

namespace Chat.Models
{
    public class BotMessage
    {
        public string Text { get; set; }
        public string MessageId { get; set; }

        public bool isUserMessage { get; set; }
        public string ConversationId { get; set; }

        public string ChatInteractionId { get; set; }

        public BotAction action { get; set; }

        public DateTime createdAt { get; set; }

        /// <summary>
        /// A field rather than a property, and it starts true whichever constructor runs.
        /// </summary>
        public bool IsNewMessage = true;

        public string MemberType { get; set; }
        public bool IsLongestWait { get; set; }
        public object Attribute { get; set; }
        public bool IsMultipleChoiceQuestion { get; set; }
        public ChatReasonsResponse ChatReasons { get; set; }
        public bool SelectionConfirmed { get; set; }
        public bool MessageRead { get; set; }
        public bool IsTypingIdentifier { get; set; }
        
        public BotMessage()
        {

        }
        /// <summary>
        /// The response goes into Attribute, not ChatReasons. So
        /// ChatMessageHelper.IsChatReasonsMessage returns false for this message unless ChatReasons
        /// is also set.
        /// </summary>
        public BotMessage(ChatReasonsResponse response)
        {
            this.Text = "ChatReasons";
            this.Attribute = response;
            this.IsMultipleChoiceQuestion = true;
        }

        /// <summary>
        /// Text is copied from MessageText and IsMultipleChoiceQuestion stays false.
        /// </summary>
        public BotMessage(ChatAvailable response)
        {
            this.Text = response.MessageText;
            this.Attribute = response;
        }

        public void ReadMessage()
        {
            this.MessageRead = true;
        }
    }
}
