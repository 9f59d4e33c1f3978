/*
 * Parameters for an availability query; IsMobileApp is a field that starts true, while the other
 * members start null.
 */
namespace Chat.Models
{
    public class ChatAvailableParam
    {
        public bool IsMobileApp = true;
        public string Department { get; set; }
        public string ChatInteractionId { get; set; }
        public string MobileAppDevice { get; set; }
    }
}
