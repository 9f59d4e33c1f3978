/*
 * Four states for a size cell: default, selected, unavailable, or notify-me.
 */
namespace TelmeZo.Enumerations
{
    public enum CustomSizeCellState
    {
        Default,
        Selected,
        Unavailable,
        NotifyMe
    }
}
