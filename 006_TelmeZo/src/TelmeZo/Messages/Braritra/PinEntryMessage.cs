/*
 * Holds credentials, a PinEntryPresentationStyle and an Animate flag, all set through setters;
 * Animate starts true, and PresentationStyle starts at the enum's default.
 */
using TinyMessenger;
using TelmeZo.Enumerations.Braritra;

namespace TelmeZo.Messages.Braritra
{
    public class PinEntryMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public PinEntryPresentationStyle PresentationStyle { get; set; }
        public bool Animate { get; set; } = true;
    }
}
