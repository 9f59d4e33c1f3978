/*
 * Two presentation layouts for a collection indicator: grid or list.
 */
namespace TelmeZo.Enumerations
{
    public enum CollectionIndicatorViewPresentationType
    {
        Grid,
        List
    }
}
