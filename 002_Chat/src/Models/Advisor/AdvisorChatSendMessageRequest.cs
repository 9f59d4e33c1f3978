/*
 * Sends text into an advisor chat, addressed by the AdvisorChatStartResponse ID pair plus ChatID.
 * ClearTypingIndicator travels with the text.
 */
namespace Chat.Models.Advisor
{
    public class AdvisorChatSendMessageRequest
    {
        public string IWTChatID { get; set; }
        public string IWTParticipantID { get; set; }
        public string Text { get; set; }
        public bool ClearTypingIndicator { get; set; }
        public string ChatID { get; set; }
    }
}
