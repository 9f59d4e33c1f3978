// Stand-in for Xamarin.Forms.Platform.Android.ColorExtensions: Forms colours as Android colours.
using System;

namespace Xamarin.Forms.Platform.Android
{
	public static partial class ColorExtensions
	{
		public static global::Android.Graphics.Color ToAndroid(this Color self)
		{
			return new global::Android.Graphics.Color((byte)(byte.MaxValue * self.R), (byte)(byte.MaxValue * self.G), (byte)(byte.MaxValue * self.B), (byte)(byte.MaxValue * self.A));
		}

		public static global::Android.Graphics.Color ToAndroid(this Color self, global::Android.Graphics.Color defaultColor)
		{
			return self == Color.Default ? defaultColor : ToAndroid(self);
		}
	}
}
