/*
 * Three message positions, top through bottom, with top the default.
 */
namespace TelmeZo.Enumerations
{
    public enum NotificationMessagePosition
    {
        Position_Top,
        Position_Center,
        Position_Bottom
    }
}
