/*
 * Header image choice; None is zero, so an unset field reads as None.
 */
namespace TelmeZo.Enumerations
{
    public enum PopUpHeaderImageType
    {
        None,
        CheveronDown
    }
}
