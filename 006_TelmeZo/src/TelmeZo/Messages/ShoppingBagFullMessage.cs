/*
 * Carries one flag, IsBagFull, fixed at construction; the parameter shares its name, hence
 * this.IsBagFull.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class ShoppingBagFullMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public bool IsBagFull { get; private set; }
        public ShoppingBagFullMessage(bool IsBagFull)
        {
            this.IsBagFull = IsBagFull;
        }
    }
}
