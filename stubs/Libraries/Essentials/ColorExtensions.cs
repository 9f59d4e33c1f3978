// Stand-in for Xamarin.Essentials.ColorExtensions on Android: a System.Drawing.Color as an Android colour.
namespace Xamarin.Essentials
{
	public static partial class ColorExtensions
	{
		public static global::Android.Graphics.Color ToPlatformColor(this System.Drawing.Color color)
		{
			return new global::Android.Graphics.Color(color.R, color.G, color.B, color.A);
		}
	}
}
