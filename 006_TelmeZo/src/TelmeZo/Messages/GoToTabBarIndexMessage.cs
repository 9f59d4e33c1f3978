/*
 * Carries an integer tab index from the constructor; no range check is made here.
 */
using System;
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class GoToTabBarIndexMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public int Index { get; set; }
        public GoToTabBarIndexMessage(int index)
        {
            Index = index;
        }
    }
}
