/*
 * Chooses whether a personalised item can be edited live, non-live or not at all. The choice
 * depends on its fulfiller code, gift theme, fulfilment type and personalised flag. Every check is
 * an exact, case-sensitive string comparison.
 */
using TelmeZo.Enumerations;
using TelmeZo.Models.CustomisedItem;

namespace TelmeZo.Extensions
{
    public static class CustomItemTypeExtensions
    {
        public static CustomisedItemEditType CustomItemEditType(this PersonalisedItem personalisedItem) 
        {
            CustomisedItemEditType customisedItemEditType;

            // A null item switches on null and reaches the default branch, so it gets None.
            switch (personalisedItem?.DDFulfiller)
            {
                case "CG":
                    if (personalisedItem.PersonalisedGiftTheme == "0" && personalisedItem.FulfilmentType == "P")
                    {
                        customisedItemEditType = CustomisedItemEditType.NonLive;
                    }
                    else
                    {
                        // Only an empty fulfilment type passes the second test, not a null one.
                        // For example, theme "1", type "" and personalised "Y" give Live, but the
                        // same item with a null type gives None.
                        if ((personalisedItem.PersonalisedGiftTheme == "1" && personalisedItem.FulfilmentType == "P") || (personalisedItem.FulfilmentType == string.Empty && personalisedItem.IsPersonalised == "Y" && personalisedItem.PersonalisedGiftTheme == "1"))
                        {
                            customisedItemEditType = CustomisedItemEditType.Live;
                        }
                        else if (personalisedItem.FulfilmentType == "M")
                        {
                            customisedItemEditType = CustomisedItemEditType.Live;
                        }
                        else
                        {
                            customisedItemEditType = CustomisedItemEditType.None;
                        }
                    }
                    break;
                // Fulfiller "M" is Live whatever the other fields hold.
                case "M":
                    customisedItemEditType = CustomisedItemEditType.Live;
                    break;
                default:
                    customisedItemEditType = CustomisedItemEditType.None;
                    break;
            }

            return customisedItemEditType;
        }
    }
}
