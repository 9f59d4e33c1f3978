using TelmeZo.Enumerations;
using NGraphics;
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeZo.Helpers
{
    public class ResourceHelper
    {
        private static Assembly callingAssembly;
        /// <summary>
        /// Resolves to the assembly holding this code, not the caller's, and caches it on first
        /// use; concurrent first calls store the same assembly.
        /// </summary>
        private static Assembly CallingAssembly
        {
            get
            {
                if (callingAssembly == null)
                {
                    callingAssembly = Assembly.GetExecutingAssembly();
                }
                return callingAssembly;
            }
        }

        /// <summary>
        /// Opens a resource by it's name that is located in the SVGs folder
        /// </summary>
        /// <param name="name">The name of the resource without the file extension</param>
        /// <returns>The embedded resource as a stream or null</returns>
        private static Stream OpenResource(string name)
        {
            // For an assembly named "App" and name "heart", looks up "App.SVGs.heart.svg"; a
            // missing resource gives a null stream.
            var resource = CallingAssembly.GetName().Name + ".SVGs." + name + ".svg";
            return CallingAssembly.GetManifestResourceStream(resource);
        }

        /// <summary>
        /// Renders an SVG as an Image
        /// </summary>
        /// <param name="name">The name of the resource without the file extension</param>
        /// <param name="width">An optional width for the SVG</param>
        /// <param name="height">An optional height for the SVG</param>
        /// <param name="unitType">Sets the size unit as being passed in as either Dips or Pixels</param>
        /// <returns>An NGraphics IImage or null if the resource was not found</returns>
        public static IImage GetSvgImage(string name, int? width, int? height, UnitType unitType = UnitType.Pixel)
        {
            try
            {
                // Dip sizes are turned into pixels before scaling, so every later number is in
                // pixels.
                if (unitType == UnitType.Dip)
                {
                    if (width != null)
                        width = Conversions.GetPixelFromDips(width.Value);
                    if (height != null)
                        height = Conversions.GetPixelFromDips(height.Value);
                }

                using (var stream = OpenResource(name))
                {
                    if (stream != null)
                    {
                        var reader = new SvgReader(new StreamReader(stream));
                        double scale = 1.0f;
                        // With both sizes given, the smaller ratio wins so the aspect ratio is
                        // kept: a 24x24 graphic asked for 48x36 scales by 1.5 and renders 36x36.
                        // With neither size the graphic keeps its own size.
                        if (width != null && height != null)
                            scale = Math.Min(width.Value / reader.Graphic.Size.Width, height.Value / reader.Graphic.Size.Height);
                        else if (width != null)
                            scale = width.Value / reader.Graphic.Size.Width;
                        else if (height != null)
                            scale = height.Value / reader.Graphic.Size.Height;
                        // The canvas takes the graphic's own size and the scale, so the output
                        // pixel size is the graphic size times the scale.
                        var canvas = Platforms.Current.CreateImageCanvas(reader.Graphic.Size, scale);
                        reader.Graphic.Draw(canvas);
                        return canvas.GetImage();
                    }
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Renders an SVG as a square Image of the given size
        /// </summary>
        public static IImage GetSvgImage(string name, int size, UnitType unitType = UnitType.Pixel)
        {
            return GetSvgImage(name, size, size, unitType);
        }

        public static async Task<IImage> GetSvgImageAsync(string name, int? width, int? height, UnitType unitType = UnitType.Pixel)
        {
            // Renders on a thread-pool task so the calling thread is not blocked.
            return await Task.Factory.StartNew(() => GetSvgImage(name, width, height, unitType));
        }

        /// <summary>
        /// Renders an SVG as a memory stream of a PNG or null based on cancellation token
        /// </summary>
        /// <param name="token">The cancellation token</param>
        /// <param name="name">The name of the resource without the file extension</param>
        /// <param name="width">An optional width for the SVG</param>
        /// <param name="height">An optional height for the SVG</param>
        /// <param name="unitType">Sets the size unit as being passed in as either Dips or Pixels</param>
        /// <returns>A MemoryStream or null if the resource was not found</returns>
        public static Task<Stream> GetSvgImageStreamTask(CancellationToken token, string name, int? width, int? height, UnitType unitType = UnitType.Pixel)
        {
            // The token only stops the task from starting; a render already running is not
            // interrupted. The caller owns the returned stream.
            return Task.Factory.StartNew<Stream>(() =>
            {
                var img = GetSvgImage(name, width, height, unitType);
                if (img == null)
                    return null;
                var memoryStream = new MemoryStream();
                img.SaveAsPng(memoryStream);
                memoryStream.Position = 0;
                return memoryStream;
            }, token);
        }

        /// <summary>
        /// Renders a Placeholder SVG as an Image
        /// </summary>
        /// <param name="width">The width for the placeholder SVG</param>
        /// <param name="height">The height for the placeholder SVG</param>
        /// <param name="color">An optional color for the placeholder backfround</param>
        /// <param name="unitType">Sets the size unit as being passed in as either Dips or Pixels</param>
        /// <returns>An NGraphics IImage or null if the resource was not found</returns>
        public static IImage PlaceHolderImage(int width, int height, string color = "#CCC", UnitType unitType = UnitType.Pixel)
        {
            // The color string is parsed by NGraphics, so an unparsable value throws here rather
            // than falling back to grey.
            return PlaceHolderImage(width, height, new Color(color), unitType);
        }

        /// <summary>
        /// Renders a Placeholder SVG as an Image
        /// </summary>
        /// <param name="width">The width for the placeholder SVG</param>
        /// <param name="height">The height for the placeholder SVG</param>
        /// <param name="color">An optional color for the placeholder backfround</param>
        /// <param name="unitType">Sets the size unit as being passed in as either Dips or Pixels</param>
        /// <returns>An NGraphics IImage or null if the resource was not found</returns>
        public static IImage PlaceHolderImage(int width, int height, Color? color = null, UnitType unitType = UnitType.Pixel)
        {
            if (unitType == UnitType.Dip)
            {
                width = Conversions.GetPixelFromDips(width);
                height = Conversions.GetPixelFromDips(height);
            }

            // A null color falls back to the same "#CCC" grey as the string overload.
            if (color == null)
                color = new Color("#CCC");
            var canvas = Platforms.Current.CreateImageCanvas(new Size(width, height));
            canvas.FillRectangle(new Rect(canvas.Size), color.Value);
            return canvas.GetImage();
        }
    }
}
