/*
 * Height variants: the default, with swatches, or with swatches and more.
 */
namespace TelmeZo.Enumerations
{
    public enum HeightType
    {
        HeightTypeDefault,
        HeightTypeWithSwatches,
        HeightTypeWithSwatchesMore
    }
}
