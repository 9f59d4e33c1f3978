using System.Drawing;
using System;
using TelmeZo.Helpers;

namespace TotalPlatformCommon.Shared.Providers.SupportProviders
{
    /// <summary>
    /// Hit-tests image maps with the app's image map helper.
    /// </summary>
    public class ImageMapProvider : IImageMapProvider
    {
        public bool WasHotspotTapped(Point touchPoint, Rectangle imagePosition, Tuple<string, string> imageMapShapesAndCoords, int imageMapCoordsWidth)
        {
            return ImageMapHelper.WasHotspotTapped(touchPoint, imagePosition, imageMapShapesAndCoords, imageMapCoordsWidth);
        }
    }
}
