/*
 * Payload-free message; only its type and optional Sender are meaningful.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class ReloadBannerMessage : ITinyMessage
    {
        public object Sender { get; set; }
    }
}
