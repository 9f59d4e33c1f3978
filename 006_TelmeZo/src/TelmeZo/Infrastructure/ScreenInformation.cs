/*
 * Builds a screen snapshot from the current activity's display, using its real pixel size and
 * metrics. When no display is available, fixed placeholder values are used instead. Width and
 * Height are stored as pixel-count strings, and IsRetina and ColourDepth are not set here.
 */
using Android.App;
using Android.Graphics;
using Android.Util;
using Plugin.CurrentActivity;

namespace TelmeZo.Infrastructure {
	public class ScreenInformation
	{
		public bool IsRetina { get; set; }

		public static ScreenInformation Create()
		{
			var screen = new ScreenInformation();

			var display = CrossCurrentActivity.Current.Activity.WindowManager.DefaultDisplay;
			if (display != null) {
			
				var size = new Point();
				display.GetRealSize(size);

				var metrics = new DisplayMetrics();
				display.GetRealMetrics(metrics);

				screen.Height = $"{size.Y}";
				screen.Width = $"{size.X}";
				// Density is the scale factor relative to 160 dpi; for example, a 320 dpi screen
				// gives 2.0.
				screen.PixelDensity = metrics.Density; 
				screen.Xdpi = metrics.Xdpi;
				screen.Ydpi = metrics.Ydpi;
				screen.BoundsWidth = size.X;
			}
			else
			{
				screen.Height = "10";
				screen.Width = "10";
				screen.PixelDensity = 15;
				screen.Xdpi = 100;
				screen.Ydpi = 100;
				screen.BoundsWidth = 100;

			}
			return screen;
		}

		public string Width { get; set; }
		public string Height { get; set; }
		public float PixelDensity { get; set; }
		public float Xdpi { get; set; }
		public float Ydpi { get; set; }
		public string ColourDepth { get; set; }
		public float BoundsWidth { get; set; }
	}
}
