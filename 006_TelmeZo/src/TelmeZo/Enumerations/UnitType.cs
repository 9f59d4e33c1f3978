/*
 * Measurement units. Pixel and Pixels are distinct values, not aliases, and so are Dip and Dp.
 */
namespace TelmeZo.Enumerations
{
    public enum UnitType
    {
        Pixel,
        Dip,
        Point,
        Pixels,
        Dp,
        Device,
        DeviceIndependent,
        Density,
        ABSOLUTE,
        Default
    }
}
