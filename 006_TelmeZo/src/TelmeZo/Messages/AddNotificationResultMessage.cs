/*
 * Carries the result string of an add-notification request with the AddNotificationMessage that
 * produced it, so a subscriber can match each result to its request.
 */
using TinyMessenger;
using TotalPlatformCommon.Shared.Messages;

namespace TelmeZo.Messages
{
    public class AddNotificationResultMessage : ITinyMessage
    {
        public object Sender { get; set; }
        public string Result { get; set; }
        public AddNotificationMessage OrgRequest { get; set; }
        public AddNotificationResultMessage(string result, AddNotificationMessage orgRequest)
        {
            OrgRequest = orgRequest;
            Result = result;
        }
    }
}
