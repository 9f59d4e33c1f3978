using TinyMessenger;

namespace TotalPlatformCommon.Shared.Messages
{
    /// <summary>
    /// Tells that the content configuration changed under the screen that sent it.
    /// </summary>
    public class ContentChurnDetectedMessage : ITinyMessage
    {
        public object Sender { get; private set; }

        public ContentChurnDetectedMessage(object sender)
        {
            Sender = sender;
        }
    }
}
