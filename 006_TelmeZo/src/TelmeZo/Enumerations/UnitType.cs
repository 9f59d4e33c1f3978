namespace TelmeZo.Enumerations
{
    /// <summary>
    /// Units a size can be measured in.
    /// </summary>
    public enum UnitType
    {
        Pixel,
        Dip,
        Point
    }
}
