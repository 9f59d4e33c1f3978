/*
 * A request that names a chat by the two IDs AdvisorChatStartResponse returns, plus ChatID.
 */
namespace Chat.Models.Advisor
{
    public class AdvisorChatFinishRequest
    {
        public string IWTChatID { get; set; }
        public string IWTParticipantID { get; set; }
        public string ChatID { get; set; }
    }
}
