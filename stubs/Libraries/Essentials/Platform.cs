// Stand-in for Xamarin.Essentials.Platform (the served 1.8.1 throws on net10.0): Init registers the
// application's activity lifecycle callbacks, which keep the current activity and raise
// ActivityStateChanged as activities move.
using System;
using Android.App;
using Android.Content;
using Android.OS;

namespace Xamarin.Essentials
{
	public static partial class Platform
	{
		static ActivityLifecycleContextListener lifecycleListener;

		public static event EventHandler<ActivityStateChangedEventArgs> ActivityStateChanged;

		public static Context AppContext => Application.Context;

		public static Activity CurrentActivity => lifecycleListener?.Activity;

		/// <summary>
		/// Essentials also offers Init(Activity, Bundle), which sets the current activity at once;
		/// only this form exists here, so CurrentActivity stays null until an activity is next
		/// created, paused or resumed.
		/// </summary>
		public static void Init(Application application)
		{
			if (lifecycleListener != null)
				return;
			lifecycleListener = new ActivityLifecycleContextListener();
			application.RegisterActivityLifecycleCallbacks(lifecycleListener);
		}

		static void OnActivityStateChanged(Activity activity, ActivityState state) => ActivityStateChanged?.Invoke(null, new ActivityStateChangedEventArgs(activity, state));

		sealed partial class ActivityLifecycleContextListener : Java.Lang.Object, Application.IActivityLifecycleCallbacks
		{
			WeakReference<Activity> currentActivity = new WeakReference<Activity>(null);

			public Activity Activity
			{
				get => currentActivity.TryGetTarget(out var activity) ? activity : null;
				set => currentActivity.SetTarget(value);
			}

			public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
			{
				Activity = activity;
				OnActivityStateChanged(activity, ActivityState.Created);
			}

			public void OnActivityDestroyed(Activity activity) => OnActivityStateChanged(activity, ActivityState.Destroyed);

			public void OnActivityPaused(Activity activity)
			{
				Activity = activity;
				OnActivityStateChanged(activity, ActivityState.Paused);
			}

			public void OnActivityResumed(Activity activity)
			{
				Activity = activity;
				OnActivityStateChanged(activity, ActivityState.Resumed);
			}

			public void OnActivitySaveInstanceState(Activity activity, Bundle outState) => OnActivityStateChanged(activity, ActivityState.SaveInstanceState);

			public void OnActivityStarted(Activity activity) => OnActivityStateChanged(activity, ActivityState.Started);

			public void OnActivityStopped(Activity activity) => OnActivityStateChanged(activity, ActivityState.Stopped);
		}
	}
}
