using TinyMessenger;

namespace TelmeZo.Messages
{
    /// <summary>
    /// Goes back to the home screen.
    /// </summary>
    public class HomeMessage : ITinyMessage
    {
        public object Sender { get; private set; }
    }
}
