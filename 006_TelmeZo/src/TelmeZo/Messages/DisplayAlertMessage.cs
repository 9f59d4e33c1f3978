using TelmeZo.Enumerations;
using TinyMessenger;

namespace TelmeZo.Messages
{
    /// <summary>
    /// Shows an alert of the given type (sign in, favourites full, error...).
    /// </summary>
    public class DisplayAlertMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public AlertType AlertType { get; set; }
    }
}
