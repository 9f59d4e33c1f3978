using TinyMessenger;

namespace TotalPlatformCommon.Shared.Messages
{
    /// <summary>
    /// Asks the app to show quick shop.
    /// </summary>
    public class QuickshopMessage : ITinyMessage
    {
        public object Sender { get; private set; }
    }
}
