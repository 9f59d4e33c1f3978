using System.IO;
using System;
using NGraphics;
using TelmeZo.Enumerations;

namespace TotalPlatformCommon.Shared.Providers.SupportProviders
{
    /// <summary>
    /// Reads an SVG and scales it to the size asked; the platform opens the resource and draws.
    /// </summary>
    public abstract class BaseSvgProvider : ISvgProvider
    {
        /// <summary>
        /// The stream of the named SVG, or null when there is none.
        /// </summary>
        protected abstract Stream OpenResource(string name);

        public virtual IImage GetSvgImage(string name, int? width = null, int? height = null, UnitType unitType = UnitType.Default)
        {
            Graphic graphic;
            using (var stream = OpenResource(name))
            {
                if (stream == null)
                {
                    return null;
                }
                using (var reader = new StreamReader(stream))
                {
                    graphic = new SvgReader(reader).Graphic;
                }
            }

            return DrawSvgIntoCanvas(graphic, GetScale(graphic.Size, width, height));
        }

        public abstract IImage PlaceHolderImage(int width, int height, Color color, UnitType unitType = UnitType.Default);

        protected abstract IImage DrawSvgIntoCanvas(Graphic graphic, double scale);

        /// <summary>
        /// With both sizes the SVG fits inside them; with one, that side is matched.
        /// </summary>
        private static double GetScale(Size size, int? width, int? height)
        {
            var widthScale = width.HasValue && size.Width > 0 ? width.Value / size.Width : (double?)null;
            var heightScale = height.HasValue && size.Height > 0 ? height.Value / size.Height : (double?)null;
            if (widthScale.HasValue && heightScale.HasValue)
            {
                return Math.Min(widthScale.Value, heightScale.Value);
            }
            return widthScale ?? heightScale ?? 1.0;
        }
    }
}
