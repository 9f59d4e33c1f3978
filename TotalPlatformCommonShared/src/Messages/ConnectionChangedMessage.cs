using TinyMessenger;

namespace TotalPlatformCommon.Shared.Messages
{
    /// <summary>
    /// Tells that the network connection came or went.
    /// </summary>
    public class ConnectionChangedMessage : ITinyMessage
    {
        public object Sender { get; private set; }

        public ConnectionChangedMessage(bool isConnected)
        {
            IsConnected = isConnected;
        }

        public bool IsConnected { get; }
    }
}
