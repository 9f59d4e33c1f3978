/*
 * Message describing a contingency state: redirect target, image URL, mode flag and state. Every
 * property is publicly settable, so a subscriber can change a value after it is received.
 */
using TelmeZo.Enumerations;
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class ContingencyMessage : ITinyMessage
    {
        public object Sender { get; private set; }

        public string ContingencyRedirect { get; set; }

        public string ContingencyImageUrl { get; set; }

        public bool ContingencyMode { get; set; }

        public ContingencyState ContingencyModeState { get; set; }

        public bool ContingencyRestartRequest { get; set; }

        public ContingencyMessage(string contingencyRedirect, string contingencyImageURL, bool contingencyMode, ContingencyState contingencyModeState, bool contingencyRestartRequest = false)
        {
            ContingencyRedirect = contingencyRedirect;
            ContingencyImageUrl = contingencyImageURL;
            ContingencyMode = contingencyMode;
            ContingencyModeState = contingencyModeState;
            // When the caller omits it, the restart request defaults to false.
            ContingencyRestartRequest = contingencyRestartRequest;
        }
    }
}
