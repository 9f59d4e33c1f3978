/*
 * Bag notification categories; Unknown is the last of four values.
 */
namespace TelmeZo.Enumerations
{
    public enum BagNotificationType
    {
        PersonalisedGift,
        Descrepancy,
        StaffDescrepancy,
        Unknown
    }
}
