/*
 * Carries a URL, its sender, a flag choosing the internal web view and an optional title.
 */
using TinyMessenger;

namespace TelmeZo.Messages.Braritra
{
    public class LaunchInternalUrlMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public string Url { get; private set; }
        public bool LaunchInInternalWebView { get; set; }
        public string ExplicitTitle { get; set; }

        /// <summary>
        /// ExplicitTitle is null when omitted; Url and Sender are fixed here, while the flag and
        /// title stay settable later.
        /// </summary>
        public LaunchInternalUrlMessage(object sender, string url, bool launchInInternalWebView, string explicitTitle = null)
        {
            Sender = sender;
            Url = url;
            LaunchInInternalWebView = launchInInternalWebView;
            ExplicitTitle = explicitTitle;
        }
    }
}
