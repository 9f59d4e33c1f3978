/*
 * Five quick buy outcomes; GeneralError is zero, the default when unset.
 */
namespace TelmeZo.Enumerations
{
    public enum QuickBuyStatus
    {
        GeneralError,
        ShoppingBagFull,
        SelectedOptionNotProvided,
        ItemAddedToBag,
        UIRequiresUpdate
    }
}
