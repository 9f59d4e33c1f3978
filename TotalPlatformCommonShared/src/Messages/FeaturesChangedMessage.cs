using TinyMessenger;

namespace TotalPlatformCommon.Shared.Messages
{
    /// <summary>
    /// Tells that the enabled features changed.
    /// </summary>
    public class FeaturesChangedMessage : ITinyMessage
    {
        public object Sender { get; private set; }
    }
}
