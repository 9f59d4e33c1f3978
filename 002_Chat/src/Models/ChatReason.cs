/*
 * One reason with its numeric ID, text, queue name and a flag kept as a string, plus a Selected
 * flag.
 */
namespace Chat.Models
{
    public class ChatReason
    {
        public bool Selected { get; set; }
        public int ReasonID { get; set; }
        public string Reason { get; set; }
        public string WorkgroupQueueName { get; set; }
        public string WAWelcomeTextFlag { get; set; }
    }
}
