/*
 * Quick shop load states; NotLoaded is zero, so unset means not loaded.
 */
namespace TelmeZo.Enumerations
{
    public enum TabletQuickShopContainerState
    {
        NotLoaded,
        Loading,
        LoadedFound,
        LoadedNotFound
    }
}
