using TinyMessenger;

namespace TelmeZo.Messages
{
    /// <summary>
    /// A category link was tapped in the shopping bag.
    /// </summary>
    public class ShoppingBagCategorySelectedMessage : ITinyMessage
    {
        public object Sender { get; private set; }
    }
}
