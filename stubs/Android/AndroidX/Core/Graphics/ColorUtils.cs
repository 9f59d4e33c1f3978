// Stand-in for AndroidX.Core.Graphics.ColorUtils (Xamarin.AndroidX.Core). The app imports the namespace
// but uses nothing from it; this type gives the namespace its place.
using System;

namespace AndroidX.Core.Graphics
{
	public sealed partial class ColorUtils : Java.Lang.Object
	{
	}
}
