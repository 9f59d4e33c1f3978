using TinyMessenger;

namespace TelmeZo.Messages
{
    /// <summary>
    /// The answer to the camera permission request with this request code has arrived.
    /// </summary>
    public class BarcodeScannerPermissionsMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public int RequestCode { get; private set; }

        public BarcodeScannerPermissionsMessage(int requestCode)
        {
            RequestCode = requestCode;
        }
    }
}
