/*
 * TinyMessenger message carrying one flag, ManualEntryMode, fixed at construction; Sender is never
 * assigned, so it reads null.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class BarcodeManualEntryMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public bool ManualEntryMode { get; private set; }
        public BarcodeManualEntryMessage(bool manualEntryMode)
        {
            ManualEntryMode = manualEntryMode;
        }
    }
}
