/*
 * Carries one flag, isDrawerLock, taken from the constructor's isLock argument and settable
 * afterwards.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class DrawerLayoutState : ITinyMessage
    {
        public object Sender { get; private set; }

        public bool isDrawerLock { get; set; }

        public DrawerLayoutState(bool isLock)
        {
            isDrawerLock = isLock;
        }
    }
}
