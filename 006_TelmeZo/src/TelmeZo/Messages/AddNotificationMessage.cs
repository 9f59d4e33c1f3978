using TelmeZo.Models;
using TinyMessenger;

namespace TelmeZo.Messages
{
    /// <summary>
    /// Asks for a "notify me" e-mail when an item is back in stock.
    /// </summary>
    public class AddNotificationMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public AddNotificationRequest NotificationMessage { get; private set; }

        public AddNotificationMessage(AddNotificationRequest notificationMessage)
        {
            NotificationMessage = notificationMessage;
        }
    }
}
