/*
 * Describes one row in the shopping bag list: its row type, an optional notification kind whose
 * text, height and close control are worked out on demand, editing flags, and the bag or saved
 * item the row shows.
 */
using System;
using System.Linq;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.ViewModels;
using TelmeZo.ViewModels;

namespace TelmeZo.Models
{
    public class BagCellItem
    {
        /// <summary>
        /// A call with only a row type binds here rather than to the overload below, which leaves
        /// NotificationType at the enum's default value.
        /// </summary>
        public BagCellItem(BagCellType bagcelltype)
        {
            Type = bagcelltype;
        }

        public BagCellItem(BagCellType bagcelltype, BagNotificationType notificationType = BagNotificationType.Unknown)
        {
            Type = bagcelltype;
            NotificationType = notificationType;
        }

        public BagCellType Type { get; set; }

        public BagNotificationType NotificationType { get; set; }

        /// <summary>
        /// Each known notification kind maps to a fixed message passed through Translate; any other
        /// kind, including Unknown, yields an empty string.
        /// </summary>
        public string NotificationText()
        {
            switch (NotificationType)
            {
                default:
                    return string.Empty;
                case BagNotificationType.PersonalisedGift:
                    return "Please review your custom made item(s) as they cannot be returned unless faulty. If you would like to make any changes you will need to remove the item and reorder it from the product page.".Translate();
                case BagNotificationType.Descrepancy:
                    return "There has been a technical issue. Please review the items in your bag before continuing to checkout.".Translate();
                case BagNotificationType.StaffDescrepancy:
                    return "Your bag has been updated to include your staff discount. If you login before adding items to bag, your staff discount will be applied when you checkout.".Translate();
            }
        }

        /// <summary>
        /// Only Descrepancy gets 70; the other two kinds and any unlisted kind all fall to 130.
        /// </summary>
        public int NotificationHeight()
        {
            switch (NotificationType)
            {
                case BagNotificationType.Descrepancy:
                    return 70;
                case BagNotificationType.PersonalisedGift:                
                case BagNotificationType.StaffDescrepancy:
                default:
                    return 130;
            }
        }

        /// <summary>
        /// Only the two discrepancy kinds offer a close control; a personalised-gift notice and
        /// every other kind return false.
        /// </summary>
        public bool NotificationCloseActive()
        {
            switch (NotificationType)
            {
                case BagNotificationType.Descrepancy:
                case BagNotificationType.StaffDescrepancy:
                    return true;
                default:
                    return false;
            }
        }

        public bool EditMode { get; set; }
        public bool Active { get; set; }

        public ShoppingBagItemViewModel BagItemViewModel { get; set; }
        public AppSavedItem SavedDataItem { get; set; }

        /// <summary>
        /// Gives each row type a distinct number from 0 to 6, for example SavedItem gives 3. Any
        /// unlisted type returns 999, so a new BagCellType value needs its own case here to get its
        /// own number.
        /// </summary>
        public int CellViewType
        {
            get
            {
                switch (Type)
                {
                    case BagCellType.BagItem:
                        return 0;
                    case BagCellType.Recommendations:
                        return 1;
                    case BagCellType.SaveForLaterHeader:
                        return 2;
                    case BagCellType.SavedItem:
                        return 3;
                    case BagCellType.SaveForLaterFooter:
                        return 4;
                    case BagCellType.CustomItemNotification:
                        return 5;
                    case BagCellType.GoogleAd:
                        return 6;
                    default:
                        return 999;
                }
            }
        }
    }
}
