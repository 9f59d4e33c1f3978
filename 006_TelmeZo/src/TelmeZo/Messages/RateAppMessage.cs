using TelmeZo.Models;
using TinyMessenger;

namespace TelmeZo.Messages
{
    /// <summary>
    /// Sent after an order is completed; CompOrders holds the count that decides when to ask
    /// for a rating.
    /// </summary>
    public class RateAppMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public CompletedOrders CompOrders { get; set; }
    }
}
