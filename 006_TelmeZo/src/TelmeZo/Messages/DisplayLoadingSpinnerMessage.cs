using TinyMessenger;

namespace TelmeZo.Messages
{
    /// <summary>
    /// Shows (true) or hides (false) the loading spinner over the current screen.
    /// </summary>
    public class DisplayLoadingSpinnerMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public bool DisplayState { get; private set; }

        public DisplayLoadingSpinnerMessage(bool displayState)
        {
            DisplayState = displayState;
        }
    }
}
