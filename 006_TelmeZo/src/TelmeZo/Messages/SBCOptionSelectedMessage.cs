/*
 * Carries an integer index in the public field selectedItemIndex, set by the constructor and
 * writable afterwards.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class SBCOptionSelectedMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public int selectedItemIndex;

        public SBCOptionSelectedMessage(int selectedItemIndex)
        {
            this.selectedItemIndex = selectedItemIndex;
        }
    }
}
