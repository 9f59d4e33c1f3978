/*
 * Which sizing guide to show: legacy, new, both, none, or new with a legacy fallback.
 */
namespace TelmeZo.Enumerations
{
    public enum SizingGuideVisibility
    {
        ShowLegacy,
        ShowNewDesign,
        ShowBoth,
        ShowNone,
        Gone,
        Legacy,
        New,
        NewFallbackToLegacy
    }
}
