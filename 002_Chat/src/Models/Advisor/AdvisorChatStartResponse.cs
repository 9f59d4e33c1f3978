/*
 * Supplies the two IDs that the finish, send-message and typing-indicator requests carry back in
 * their own fields.
 */
namespace Chat.Models.Advisor
{
    public class AdvisorChatStartResponse
    {
        public string IWTChatID { get; set; }
        public string IWTParticipantID { get; set; }
    }
}
