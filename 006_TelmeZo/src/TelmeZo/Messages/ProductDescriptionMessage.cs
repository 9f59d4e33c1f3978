/*
 * Message carrying the active product style. The sub-style and custom colour are optional and stay
 * null when omitted.
 */
using TelmeZo.Models;
using TinyMessenger;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Messages
{
    public class ProductDescriptionMessage : ITinyMessage
    {
        public object Sender { get; private set; }

        public Style ActiveStyle { get; set; }
        public SubStyle ActiveSubStyle { get; set; }
        public CustomColor ActiveCustomColour{ get; set; }

        public ProductDescriptionMessage(Style style, SubStyle substyle = null, CustomColor colour = null)
        {
            ActiveStyle = style;
            ActiveSubStyle = substyle;
            ActiveCustomColour = colour;
        }
    }
}
