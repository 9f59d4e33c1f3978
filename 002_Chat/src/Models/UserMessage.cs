/*
 * An outgoing message from the user, built in one of two ways. With text, the text is stripped of
 * tags, and the device type from ChatDataContext and the target queue are attached. Without text,
 * Action is set to "ExitChat". Both constructors copy conversationId into both ConversationId and
 * SessionID.
 */
using Chat.Helpers;
using System;
using System.Collections.Generic;

namespace Chat.Models
{
    public class UserMessage
    {
        public UserMessage(ChatUser chatUser, string conversationId, string targetQueueName, string MessageText, string chatInteractionId)
        {
            this.ChatUser = chatUser;
            this.ConversationId = conversationId;
            this.ChatInteractionId = chatInteractionId;
            this.SessionID = conversationId;
            this.TargetQueueName = targetQueueName;
            // A null MessageText therefore makes this constructor throw.
            this.Text = ChatMessageHelper.StringHtmlRemoval(MessageText);
            this.IsMobileApp = true;
            // Read once here; later changes in ChatDataContext do not update an existing message.
            this.MobileAppDevice = ChatDataContext.MobileAppDeviceType;
        }
        public UserMessage(ChatUser chatUser, string conversationId, string chatInteractionId)
        {
            this.ChatUser = chatUser;
            this.IsMobileApp = true;
            this.SessionID = conversationId;
            this.ConversationId = conversationId;
            this.ChatInteractionId = chatInteractionId;
            // Exit messages leave Text, TargetQueueName and MobileAppDevice null.
            this.Action = "ExitChat";
        }
        public string Text { get; set; }

        public string ConversationId { get; set; }

        public string ChatInteractionId { get; set; }

        public string Action { get; set; }
        internal string TargetDepartment { get; set; }

        public string TargetQueueName { get; set; }

        public ChatUser ChatUser { get; set; }
        public string SelectedItemIndex { get; set; }
        public List<OrderList> SelectedOrders { get; set; }
        public string SessionID { get; set; }

        public bool HasConversationId()
        {
            // False for both null and empty IDs.
            return !string.IsNullOrEmpty(this.ConversationId);
        }

        public bool IsMobileApp { get; set; }
        public string MobileAppDevice { get; set; }
    }

}
