using NGraphics;
using TelmeZo.Enumerations;

namespace TotalPlatformCommon.Shared.Providers.SupportProviders
{
    /// <summary>
    /// Draws the app's SVG icons into images.
    /// </summary>
    public interface ISvgProvider
    {
        /// <summary>
        /// The named SVG drawn at the size given (keeping its proportions); with no size it is drawn at
        /// its own size. Null when there is no SVG of that name.
        /// </summary>
        IImage GetSvgImage(string name, int? width = null, int? height = null, UnitType unitType = UnitType.Default);

        /// <summary>
        /// A plain rectangle of the colour, to show until an image arrives.
        /// </summary>
        IImage PlaceHolderImage(int width, int height, Color color, UnitType unitType = UnitType.Default);
    }
}
