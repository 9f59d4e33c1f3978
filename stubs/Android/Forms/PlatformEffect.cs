// Stand-in for Xamarin.Forms.Platform.Android.PlatformEffect: an effect attached to the Android view (and
// its container) that renders a Forms element.
using System;
using Android.Views;

namespace Xamarin.Forms.Platform.Android
{
	public abstract partial class PlatformEffect : PlatformEffect<ViewGroup, global::Android.Views.View>
	{
	}
}
