using TinyMessenger;

namespace TotalPlatformCommon.Shared.Messages
{
    /// <summary>
    /// Asks the app to start checkout.
    /// </summary>
    public class CheckoutMessage : ITinyMessage
    {
        public object Sender { get; private set; }
    }
}
