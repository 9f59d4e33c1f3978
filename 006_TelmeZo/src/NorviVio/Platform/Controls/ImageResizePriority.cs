/*
 * Chooses which dimension, width or height, governs an image resize.
 */
namespace NorviVio.Platform.Controls
{
    public enum ImageResizePriority
    {
        Width,
        Height
    }
}
