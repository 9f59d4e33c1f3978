/*
 * Shapes the result of polling an advisor chat. A response holds lists of content batches,
 * member-change batches and attribute-change batches. Every list starts empty, so a freshly built
 * object can be iterated without null checks. Typing state is derived rather than stored:
 * StartedTyping and StoppedTyping scan the IsTyping flag of every changed member across all member
 * batches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Chat.Models
{
    public class AdvisorChatContentsMessage
    {
        public IList<AdvisorMessage> MessagesAdded { get; set; }
        public AdvisorChatContentsMessage()
        {
            MessagesAdded = new List<AdvisorMessage>();
        }
    }

    public class AdvisorChatGetMessagesResponse
    {
        public IList<AdvisorChatContentsMessage> ChatContentsMessage { get; set; }
        public IList<AdvisorChatMembersMessage> ChatMembersMessage { get; set; }
        public IList<AdvisorInteractionChangedMessage> ChatInteractionChangedMessage { get; set; }

        public AdvisorChatGetMessagesResponse()
        {
            ChatContentsMessage = new List<AdvisorChatContentsMessage>();
            ChatMembersMessage = new List<AdvisorChatMembersMessage>();
            ChatInteractionChangedMessage = new List<AdvisorInteractionChangedMessage>();
        }
        /// <summary>
        /// True when any changed member in any batch has IsTyping set. With no member changes at
        /// all it returns false, and added or removed members are never consulted.
        /// </summary>
        public bool StartedTyping()
        {
            return ChatMembersMessage
                .SelectMany(cmm => cmm.ChatMembersChanged)
                .Select(cmc => cmc.IsTyping)
                .Contains(true);
        }
        /// <summary>
        /// True when any changed member has IsTyping false, including members whose flag was simply
        /// left at its default. With two changed members, one typing and one not, both this and
        /// StartedTyping return true.
        /// </summary>
        public bool StoppedTyping()
        {
            return ChatMembersMessage
                .SelectMany(cmm => cmm.ChatMembersChanged)
                .Select(cmc => cmc.IsTyping)
                .Contains(false);
        }
    }

    public class AdvisorChatMember
    {
        public string ChatMemberType { get; set; }
        public string DisplayName { get; set; }
        public string InteractionID { get; set; }
        public string UserID { get; set; }
        public bool IsTyping { get; set; }
    }

    /// <summary>
    /// Only ChatMembersChanged feeds the typing checks; added and removed members are kept for
    /// other uses.
    /// </summary>
    public class AdvisorChatMembersMessage
    {
        public IList<AdvisorChatMember> ChatMembersAdded { get; set; }
        public IList<AdvisorChatMember> ChatMembersChanged { get; set; }
        public IList<AdvisorChatMember> ChatMembersRemoved { get; set; }

        public AdvisorChatMembersMessage()
        {
            ChatMembersAdded = new List<AdvisorChatMember>();
            ChatMembersChanged = new List<AdvisorChatMember>();
            ChatMembersRemoved = new List<AdvisorChatMember>();
        }
    }

    public class AdvisorInteractionChangedMessage
    {
        public IDictionary<string, string> ChatAttributes { get; set; }
        public AdvisorInteractionChangedMessage()
        {
            // A default Dictionary, so keys compare case-sensitively and each attribute name
            // appears at most once.
            ChatAttributes = new Dictionary<string, string>();
        }
    }

    public class AdvisorMessage
    {
        public AdvisorChatMember ChatMember { get; set; }
        public string Text { get; set; }
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// Creates an empty member, so a new message never has a null ChatMember.
        /// </summary>
        public AdvisorMessage()
        {
            ChatMember = new AdvisorChatMember();
        }
    }
}
