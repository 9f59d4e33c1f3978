/*
 * An item's personalisation details held as plain strings. They can be filled from a
 * LaunchPersonalisationPortalMessage or set one by one after the empty constructor.
 */
using TotalPlatformCommon.Shared.Messages.Personalisation;

namespace TelmeZo.Models.CustomisedItem
{
    public class PersonalisedItem
    {
        public string ItemNumber { get; set; }
        public string OptionNumber { get; set; }
        public string Chain { get; set; }
        public string IsPersonalised { get; set; }
        public string PersonalisedGiftTheme { get; set; }
        public string DDFulfiller { get; set; }
        public string ItemPrice { get; set; }
        public string ItemDescription { get; set; }
        public string FulfilmentType { get; set; }

        /// <summary>
        /// Leaves every field null, for callers that set the values themselves.
        /// </summary>
        public PersonalisedItem()
        {
        }

        /// <summary>
        /// Copies the nine message fields one to one and keeps every value as text, including
        /// IsPersonalised and ItemPrice.
        /// </summary>
        public PersonalisedItem(LaunchPersonalisationPortalMessage msg)
        {
            ItemNumber = msg.ItemNumber;
            OptionNumber = msg.OptionNumber;
            ItemPrice = msg.ItemPrice;
            Chain = msg.Chain;
            IsPersonalised = msg.IsPersonalised;
            PersonalisedGiftTheme = msg.PersonalisedGiftTheme;
            DDFulfiller = msg.DDFulfiller;
            ItemDescription = msg.ItemDescription;
            FulfilmentType = msg.FulfilmentType;
        }
    }
}
