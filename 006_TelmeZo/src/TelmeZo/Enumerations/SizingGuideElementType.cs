/*
 * Five sizing guide element kinds, including an error alert; the header image element is zero.
 */
namespace TelmeZo.Enumerations
{
    public enum SizingGuideElementType
    {
        SizingGuideHeaderImageElement,
        SizingGuideControlsElement,
        SizingGuideTableElement,
        SizingGuideHowToMeasureElement,
        SizingGuideErrorAlert
    }
}
