/*
 * Data for opening an advisor chat: the chat ID, the intent name and queue it targets, and three
 * identity or verification statuses. It also carries the customer's account number, email and
 * reference ID, plus the chat history as a list of strings.
 */
using System.Collections.Generic;

namespace Chat.Models.Advisor
{
    public class AdvisorChatStartRequest
    {
        public string ChatID { get; set; }
        public string WatsonConversationIntentName { get; set; }
        public string TargetWorkgroupQueueName { get; set; }
        public string IdentificationVerificationStatus { get; set; }
        public string IdentificationStatus { get; set; }
        public string VerificationStatus { get; set; }
        public string CustomerAccountNumber { get; set; }
        public string CustomerEmailAddress { get; set; }
        public List<string> ChatHistory { get; set; }
        public string CustomerReferenceID { get; set; }
    }
}
