/*
 * An Android SVG provider. It loads SVG files embedded in a given assembly and converts dip sizes
 * to pixels before the base class renders them. Drawing goes onto NGraphics image canvases.
 * Placeholders are plain images filled with one colour.
 */
using System.IO;
using System.Reflection;
using NGraphics;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TelmeZo.Enumerations;
using FormsCanvasCanvas = NGraphics.ICanvas;
using Point = Android.Graphics.Point;

namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    public class SvgProvider : Shared.Providers.SupportProviders.BaseSvgProvider
    {
        private readonly IPixelDIPConverterProvider pixelDIPConverter;
        private readonly Assembly welvalinAssembly;

        public SvgProvider(Assembly welvalinAssembly)
        {
            pixelDIPConverter = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
            this.welvalinAssembly = welvalinAssembly;
        }

        protected override Stream OpenResource(string name)
        {
            // For an assembly named App and the name logo, this gives App.SVGs.logo.svg. If no
            // resource has that name, the stream is null.
            var resource = $"{welvalinAssembly.GetName().Name}.SVGs.{name}.svg";
            return welvalinAssembly.GetManifestResourceStream(resource);
        }

        public override IImage GetSvgImage(string name, int? width, int? height, UnitType unitType = UnitType.Default)
        {
            // Only Dip sizes are converted. Other unit types reach the base unchanged, and
            // unitType is always passed through.
            if (unitType == UnitType.Dip)
            {
                if (width.HasValue)
                {
                    // The conversion rounds to the nearest pixel, so 24 dip at density 3 gives 72
                    // px.
                    width = pixelDIPConverter.GetPixelFromDips(width.Value);
                }
                if (height.HasValue)
                {
                    height = pixelDIPConverter.GetPixelFromDips(height.Value);
                }
            }


            return base.GetSvgImage(name, width, height, unitType);
        }

        public override IImage PlaceHolderImage(int width, int height, Color color, UnitType unitType = UnitType.Default)
        {
            if (unitType == UnitType.Dip)
            {
                width = pixelDIPConverter.GetPixelFromDips(width);
                height = pixelDIPConverter.GetPixelFromDips(height);
            }

            // Setup a Canvas
            var platform = Platforms.Current;
            // At scale 1 the canvas is exactly width by height pixels, and it starts transparent.
            var canvas = platform.CreateImageCanvas(new Size(width, height), scale: 1.0, transparency: true);
            var rect = new Rect(canvas.Size);
            CanvasEx.FillRectangle(canvas, rect, color);
            return canvas.GetImage();

        }

        protected override IImage DrawSvgIntoCanvas(Graphic graphic, double scale)
        {
            // Setup a Canvas
            var platform = Platforms.Current;
            // The graphic's own size and the given scale set the canvas dimensions.
            var canvas = platform.CreateImageCanvas(graphic.Size, scale: scale, transparency: true);

            // Draw it
            graphic.Draw(canvas);
            return canvas.GetImage();
        }
    }
}
