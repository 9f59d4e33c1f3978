// Stand-in for NGraphics' Platforms, IPlatform, ICanvas, IImageCanvas and CanvasEx: the current platform
// makes image canvases, here a pixel raster whose image is an Android Bitmap.
namespace NGraphics
{
	public static partial class Platforms
	{
		static readonly IPlatform current = new AndroidPlatform();

		public static IPlatform Current => current;
	}

	public partial interface IPlatform
	{
		IImageCanvas CreateImageCanvas(Size size, double scale = 1.0, bool transparency = true);
	}

	/// <summary>What can be drawn on; the drawing itself is done by the raster canvas behind it.</summary>
	public partial interface ICanvas
	{
	}

	public partial interface IImageCanvas : ICanvas
	{
		Size Size { get; }

		double Scale { get; }

		IImage GetImage();
	}

	public static partial class CanvasEx
	{
		public static void FillRectangle(this ICanvas canvas, Rect frame, Color color)
		{
			var points = new[]
			{
				new Vector(frame.X, frame.Y),
				new Vector(frame.X + frame.Width, frame.Y),
				new Vector(frame.X + frame.Width, frame.Y + frame.Height),
				new Vector(frame.X, frame.Y + frame.Height)
			};
			((RasterCanvas)canvas).Fill(new[] { points }, Affine.Identity, color, false);
		}
	}

	sealed class AndroidPlatform : IPlatform
	{
		public IImageCanvas CreateImageCanvas(Size size, double scale = 1.0, bool transparency = true) => new RasterCanvas(size, scale, transparency);
	}
}
