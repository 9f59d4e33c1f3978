// Stand-in for Xamarin.Essentials.DeviceDisplay, DisplayInfo and DisplayOrientation: the main display as
// the app's resources describe it (metrics and configuration orientation).
using Android.App;

namespace Xamarin.Essentials
{
	public static partial class DeviceDisplay
	{
		public static DisplayInfo MainDisplayInfo
		{
			get
			{
				var resources = Application.Context.Resources;
				var metrics = resources.DisplayMetrics;
				// Any orientation but landscape gives Portrait here; Essentials answers Unknown
				// when the orientation is undefined.
				var orientation = resources.Configuration.Orientation == global::Android.Content.Res.Orientation.Landscape ? DisplayOrientation.Landscape : DisplayOrientation.Portrait;
				return new DisplayInfo(metrics.WidthPixels, metrics.HeightPixels, metrics.Density, orientation);
			}
		}
	}

	public readonly partial struct DisplayInfo
	{
		public DisplayInfo(double width, double height, double density, DisplayOrientation orientation)
		{
			Width = width;
			Height = height;
			Density = density;
			Orientation = orientation;
		}

		public double Width { get; }

		public double Height { get; }

		public double Density { get; }

		public DisplayOrientation Orientation { get; }
	}

	public enum DisplayOrientation
	{
		Unknown,
		Portrait,
		Landscape
	}
}
