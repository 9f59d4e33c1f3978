/*
 * Four popup buttons; an unset value reads as Close, value zero.
 */
namespace TelmeZo.Enumerations
{
    public enum PopupButtonClickType
    {
        Close,
        Share,
        Favourites,
        Details
    }
}
