using System.Drawing;
using System;

namespace TotalPlatformCommon.Shared.Providers.SupportProviders
{
    /// <summary>
    /// Hit-tests taps on image maps.
    /// </summary>
    public interface IImageMapProvider
    {
        /// <summary>
        /// Whether the tap falls inside the shape (with its coordinates, relative to an image the given
        /// width) of an image laid out at the rectangle.
        /// </summary>
        bool WasHotspotTapped(Point touchPoint, Rectangle imagePosition, Tuple<string, string> imageMapShapesAndCoords, int imageMapCoordsWidth);
    }
}
