using TinyMessenger;

namespace TelmeZo.Messages
{
    /// <summary>
    /// Opens an internal URL. Another class with the same name exists in the Braritra namespace, so
    /// check usings.
    /// </summary>
    public class LaunchInternalUrlMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public string Url { get; private set; }

        public LaunchInternalUrlMessage(object sender, string url)
        {
            Sender = sender;
            Url = url;
        }
    }
}
