/*
 * Cell kinds for a bag list: notifications, bag and saved items, headers, footers, recommendations
 * and ads.
 */
namespace TelmeZo.Enumerations
{
    public enum BagCellType
    {
        BagNotification,
        SavedItemNotification,
        CustomItemNotification,
        BagItem,
        SaveForLaterHeader,
        SavedItem,
        SaveForLaterFooter,
        Recommendations,
        GoogleAd
    }
}
