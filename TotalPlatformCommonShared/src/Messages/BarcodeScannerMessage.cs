using TinyMessenger;

namespace TotalPlatformCommon.Shared.Messages
{
    /// <summary>
    /// Asks the app to open the barcode scanner.
    /// </summary>
    public class BarcodeScannerMessage : ITinyMessage
    {
        public object Sender { get; private set; }
    }
}
