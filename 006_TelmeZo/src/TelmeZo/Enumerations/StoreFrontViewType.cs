/*
 * Single storefront view kind, ClearanceFullScreen, which is also the default value.
 */
namespace TelmeZo.Enumerations
{
    public enum StoreFrontViewType
    {
        ClearanceFullScreen
    }
}
