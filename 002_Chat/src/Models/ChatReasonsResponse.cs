/*
 * Wraps the reasons list, which IsChatReasonsMessage requires to be non-empty.
 */
using System.Collections.Generic;

namespace Chat.Models
{
    public class ChatReasonsResponse
    {
        public List<ChatReason> ChatReason { get; set; }
    }
}
