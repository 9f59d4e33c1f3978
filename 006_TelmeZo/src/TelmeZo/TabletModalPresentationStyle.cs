/*
 * How a modal appears on tablets: from the bottom, centred, centred without animation, or full
 * screen.
 */
namespace TelmeZo
{
    public enum TabletModalPresentationStyle
    {
        FromBottom,
        FromCentre,
        FromCentreNotAnimated,
        FullScreen
    }
}
