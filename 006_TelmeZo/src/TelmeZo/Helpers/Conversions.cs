/*
 * Converts between screen pixels and density-independent units using the current device screen's
 * pixel density: it divides to go from pixels to dips and multiplies to go back. The int variants
 * round, while the float variants keep the exact quotient or product.
 */
using TelmeZo.Infrastructure;

namespace TelmeZo.Helpers
{
	public static class Conversions
	{
		public static int GetDipsFromPixel(float pixels)
		{
			var pixelScreenDensity = DeviceDetail.Current.Device.Screen.PixelDensity;
			// Adding 0.5 before truncating rounds to nearest for non-negative input, e.g. 10
			// pixels at density 3 gives 3.33 + 0.5, which yields 3.
			return (int)(pixels / pixelScreenDensity + 0.5f);
		}

		public static int GetPixelFromDips(float dips)
		{
			var pixelScreenDensity = DeviceDetail.Current.Device.Screen.PixelDensity;
			return (int)(dips * pixelScreenDensity + 0.5f);
		}

		public static float GetDipsFromPixelFloat(float pixels)
		{
			var pixelScreenDensity = DeviceDetail.Current.Device.Screen.PixelDensity;
			return pixels / pixelScreenDensity;
		}

		public static float GetPixelFromDipsFloat(float dips)
		{
			var pixelScreenDensity = DeviceDetail.Current.Device.Screen.PixelDensity;
			return dips * pixelScreenDensity;
		}
	}
}
