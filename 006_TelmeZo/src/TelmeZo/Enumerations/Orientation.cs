/*
 * Orientation choices, including square and automatic.
 */
namespace TelmeZo.Enumerations
{
    public enum Orientation
    {
        Portrait,
        Landscape,
        Square,
        Automatic,
    }
}
