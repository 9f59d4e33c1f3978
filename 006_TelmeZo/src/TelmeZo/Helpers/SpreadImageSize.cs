/*
 * Spread image sizes by use, from 1024 for Full down to 85 for Timeline.
 */
namespace TelmeZo.Helpers
{
    public enum SpreadImageSize
    {
        Full = 1024,
        Grid = 180,
        Timeline = 85
    }
}
