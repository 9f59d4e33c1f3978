/*
 * Carries a swatch image URL given at construction; both it and Sender stay publicly settable.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class NewSwatchSelectedMessage : ITinyMessage
    {
        public object Sender { get; set; }
        public string SwatchImageUrl { get; set; }
        public NewSwatchSelectedMessage(string url)
        {
            SwatchImageUrl = url;
        }
    }
}
