/*
 * Carries keychain credentials and state flags for a PIN authentication step; the parameterless
 * constructor leaves both credentials null.
 */
using TinyMessenger;

namespace TelmeZo.Messages.Braritra

{
    public class PinAuthenticationMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public string KeyChainUsername { get; set; }
        public string KeyChainPassword { get; set; }
        /// <summary>
        /// These four flags are public fields that start false; neither constructor sets them, so
        /// publishers assign them after construction.
        /// </summary>
        public bool PreAuthorised;
        public bool HasComeFromLogin;
        public bool PinUpdated;
        public bool ForgottenPin;

        public PinAuthenticationMessage()
        {

        }

        public PinAuthenticationMessage(string username, string password)
        {
            KeyChainUsername = username;
            KeyChainPassword = password;
        }
    }
}
