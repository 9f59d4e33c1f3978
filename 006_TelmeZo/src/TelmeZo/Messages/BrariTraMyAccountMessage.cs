using TinyMessenger;

namespace TelmeZo.Messages
{
    /// <summary>
    /// Loads TargetUrl in the open account web screen.
    /// </summary>
    public class BrariTraMyAccountMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public string TargetUrl { get; set; }
    }
}
