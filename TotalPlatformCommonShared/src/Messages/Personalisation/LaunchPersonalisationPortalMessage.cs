/*
 * A TinyMessenger message whose properties are all settable text describing one item for the
 * personalisation portal. With no constructor taking values, the sender fills each property by
 * initialiser.
 */
using TinyMessenger;

namespace TotalPlatformCommon.Shared.Messages.Personalisation
{
    /// <summary>
    /// Asks the app to open the personalisation portal for an item.
    /// </summary>
    public class LaunchPersonalisationPortalMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public string Chain { get; set; }
        public string DDFulfiller { get; set; }
        public string FulfilmentType { get; set; }
        /// <summary>
        /// Flags and prices such as this stay strings here, so the message does no parsing.
        /// </summary>
        public string IsPersonalised { get; set; }
        public string ItemDescription { get; set; }
        public string ItemNumber { get; set; }
        public string ItemPrice { get; set; }
        public string OptionNumber { get; set; }
        public string PersonalisedGiftTheme { get; set; }
    }
}
