// Stand-in for Xamarin.Essentials.MainThread: work for the UI thread is posted to its looper (the host's
// SynchronizationContext loop), or run at once when already on it (or when no host runs a UI loop).
using System;
using Android.OS;

namespace Xamarin.Essentials
{
	public static partial class MainThread
	{
		public static bool IsMainThread => Looper.MainLooper?.IsCurrentThread ?? false;

		public static void BeginInvokeOnMainThread(Action action)
		{
			var looper = Looper.MainLooper;
			if (looper == null || looper.IsCurrentThread)
				action();
			else
				new Handler(looper).Post(action);
		}
	}
}
