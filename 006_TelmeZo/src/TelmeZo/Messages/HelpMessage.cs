using TinyMessenger;

namespace TelmeZo.Messages
{
    /// <summary>
    /// Opens the help screen at a topic, e.g. "faq" or "contact-us".
    /// </summary>
    public class HelpMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public string SelectedHelpId { get; private set; }
        public bool OrigantedFromWebView { get; set; }

        public HelpMessage(string selectedHelpId)
        {
            SelectedHelpId = selectedHelpId;
        }
    }
}
