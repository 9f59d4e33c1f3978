// Stand-in for AndroidX.Core.Graphics.Drawable.DrawableCompat (Xamarin.AndroidX.Core). The app imports the
// namespace but uses nothing from it; this type gives the namespace its place.
using System;

namespace AndroidX.Core.Graphics.Drawable
{
	public partial class DrawableCompat : Java.Lang.Object
	{
	}
}
