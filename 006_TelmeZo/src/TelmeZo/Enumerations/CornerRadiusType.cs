/*
 * Which corners of a shape are rounded, from None through single corners and combinations of
 * corners up to All; values follow declaration order from zero.
 */
namespace TelmeZo.Enumerations
{
    public enum CornerRadiusType
    {
        None,
        TopLeft,
        TopRight,
        LopLeft,
        BottomLeft,
        TopLeft_BottomLeft,
        TopRight_BottomLeft,
        TopLeft_BottomLeft_TopRight,
        BottomRight,
        TopLeft_BottomRight,
        TopRight_BottomRight,
        TopLeft_TopRight_BottomRight,
        BottomLeft_BottomRight,
        TopLeft_BottomLeft_BottomRight,
        TopRight_BottomLeft_BottomRight,
        All
    }
}
