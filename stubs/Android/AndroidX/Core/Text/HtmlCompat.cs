// Stand-in for AndroidX.Core.Text.HtmlCompat (Xamarin.AndroidX.Core). The app imports the namespace but
// uses nothing from it; this type gives the namespace its place.
using System;

namespace AndroidX.Core.Text
{
	public sealed partial class HtmlCompat : Java.Lang.Object
	{
	}
}
