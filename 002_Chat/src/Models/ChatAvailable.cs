/*
 * An availability answer: the open flag, the MessageText that BotMessage copies into Text, a date
 * and the target queue.
 */
using System;

namespace Chat.Models
{
    public class ChatAvailable
    {
        public bool IsChatAvailable { get; set; }
        public string MessageText { get; set; }
        public DateTime Date { get; set; }
        public string TargetQueueName { get; set; }
    }
}
