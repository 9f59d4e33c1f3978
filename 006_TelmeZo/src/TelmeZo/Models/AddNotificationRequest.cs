/*
 * Request data for a notification about one item option, sent to an email address, with a flag for
 * whether to keep that address.
 */
namespace TelmeZo.Models
{
    public class AddNotificationRequest
    {
        public string ItemNumber { get; set; }
        public string OptionNumber { get; set; }
        public string EmailAddress { get; set; }
        public bool RememberEmail { get; set; }
    }
}
