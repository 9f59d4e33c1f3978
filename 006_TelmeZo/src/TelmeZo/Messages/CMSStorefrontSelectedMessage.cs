/*
 * Carries a page id that the publisher assigns after construction.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class CMSStorefrontSelectedMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public string PageId { get; set; }
    }
}
