using TinyMessenger;

namespace TelmeZo.Messages
{
    /// <summary>
    /// Opens a URL outside the app, in the phone's browser. The title and the text to share are
    /// optional.
    /// </summary>
    public class LaunchExternalUrlMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public string Url { get; private set; }
        public string Title { get; private set; }
        public string ShareText { get; private set; }

        public LaunchExternalUrlMessage(object sender = null, string url = null, string title = null, string shareText = null)
        {
            Sender = sender;
            Url = url;
            Title = title;
            ShareText = shareText;
        }
    }
}
