using TelmeZo.Models;
using TinyMessenger;

namespace TelmeZo.Messages
{
    /// <summary>
    /// A scanned code that was found in the catalogue, with the content that was loaded for it.
    /// </summary>
    public class BarcodeProductSelectedMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public string ItemNumber { get; private set; }
        public Content ProductContent { get; private set; }

        public BarcodeProductSelectedMessage(string itemNumber, Content productContent)
        {
            ItemNumber = itemNumber;
            ProductContent = productContent;
        }
    }
}
