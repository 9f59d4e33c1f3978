// Stand-in for Xamarin.Forms.Forms of Xamarin.Forms.Platform.Android: Init gives the served Xamarin.Forms
// core its platform services (the UI thread, timers, device idiom and screen) so Forms code runs.
using System;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
	public static partial class Forms
	{
		public static bool IsInitialized { get; private set; }

		[Obsolete("Context is obsolete as of version 2.5. Please use a local context instead.")]
		public static Context Context { get; private set; }

		public static void Init(Context activity, Bundle bundle)
		{
			Context = activity;
			if (IsInitialized)
				return;
			Device.PlatformServices = new AndroidPlatformServices(activity);
			Device.Info = new AndroidDeviceInfo(activity);
			var metrics = activity.Resources.DisplayMetrics;
			var smallestWidthDp = Math.Min(metrics.WidthPixels, metrics.HeightPixels) / metrics.Density;
			Device.SetIdiom(smallestWidthDp >= 600 ? TargetIdiom.Tablet : TargetIdiom.Phone);
			IsInitialized = true;
		}
	}
}
