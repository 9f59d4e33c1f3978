/*
 * Carries a product item number, passed to the constructor as itemNumber and stored in
 * ProductItemNumber.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class RequestCountdownTimer : ITinyMessage
    {
        public object Sender { get; private set; }
        public string ProductItemNumber { get; set; }

        public RequestCountdownTimer(string itemNumber)
        {
            ProductItemNumber = itemNumber;
        }
    }
}
