/*
 * Empty message type; subscribers respond to its arrival alone.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class SBCFabricInformationMessage : ITinyMessage
    {
        public object Sender { get; private set; }
    }
}
