using TinyMessenger;

namespace TotalPlatformCommon.Shared.Messages
{
    /// <summary>
    /// Tells that the customer signed in or out.
    /// </summary>
    public class LoginStateChangeMessage : ITinyMessage
    {
        public object Sender { get; private set; }

        public LoginStateChangeMessage(bool isLoggedIn)
        {
            IsLoggedIn = isLoggedIn;
        }

        public bool IsLoggedIn { get; }
    }
}
