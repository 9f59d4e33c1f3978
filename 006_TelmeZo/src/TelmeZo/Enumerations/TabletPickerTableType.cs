/*
 * Picker table kinds for colour, size and style; Colour is zero.
 */
namespace TelmeZo.Enumerations
{
    public enum TabletPickerTableType
    {
        Colour,
        Size,
        Style
    }
}
