/*
 * Toggles a typing indicator through On, addressed by the AdvisorChatStartResponse ID pair and
 * ChatID.
 */
namespace Chat.Models.Advisor
{
    public class AdvisorChatSetTypingIndicatorRequest
    {
        public string IWTChatID { get; set; }
        public string IWTParticipantID { get; set; }
        public bool On { get; set; }
        public string ChatID { get; set; }
    }
}
