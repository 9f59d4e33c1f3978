/*
 * Five app modes; Phone is zero, so an unset mode reads as Phone.
 */
namespace TelmeZo.Infrastructure
{
    public enum AppMode
    {
        Phone,
        Tablet,
        Homepage,
        NORMAL,
        ClearanceShop
    };
}
