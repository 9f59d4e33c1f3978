/*
 * Sign-out request with three independent flags, each false unless the publisher sets it.
 */
using TinyMessenger;

namespace TelmeZo.Messages.Braritra
{
    public class SignoutMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public bool FromPinReset { get; set; }
        public bool SoftReset { get; set; }
        public bool FromInvalidCredentials { get; set; }
    }
}
