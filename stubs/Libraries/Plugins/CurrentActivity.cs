// Stand-in for Plugin.CurrentActivity: the activity in front, kept from the application's activity
// lifecycle callbacks once Init has registered them (and from the app setting Activity itself).
using System;
using Android.App;
using Android.Content;
using Android.OS;

namespace Plugin.CurrentActivity
{
	public static partial class CrossCurrentActivity
	{
		static readonly CurrentActivityImplementation implementation = new CurrentActivityImplementation();

		public static ICurrentActivity Current => implementation;
	}

	public partial interface ICurrentActivity
	{
		Activity Activity { get; set; }

		Context AppContext { get; }

		void Init(Application application);
	}

	public partial class CurrentActivityImplementation : ICurrentActivity
	{
		WeakReference<Activity> activity;
		ActivityLifecycleContextListener listener;

		public Activity Activity
		{
			get => activity != null && activity.TryGetTarget(out var current) ? current : null;
			set => activity = value == null ? null : new WeakReference<Activity>(value);
		}

		public Context AppContext => Application.Context;

		public void Init(Application application)
		{
			if (listener != null)
				return;
			listener = new ActivityLifecycleContextListener(this);
			application.RegisterActivityLifecycleCallbacks(listener);
		}
	}

	partial class ActivityLifecycleContextListener : Java.Lang.Object, Application.IActivityLifecycleCallbacks
	{
		readonly CurrentActivityImplementation owner;

		public ActivityLifecycleContextListener(CurrentActivityImplementation owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Each callback here only records or ignores the activity; the plugin's own listener also
		/// raises its ActivityStateChanged event, which this stub has none of.
		/// </summary>
		public void OnActivityCreated(Activity activity, Bundle savedInstanceState) => owner.Activity = activity;

		public void OnActivityDestroyed(Activity activity)
		{
		}

		public void OnActivityPaused(Activity activity) => owner.Activity = activity;

		public void OnActivityResumed(Activity activity) => owner.Activity = activity;

		public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
		{
		}

		public void OnActivityStarted(Activity activity)
		{
		}

		public void OnActivityStopped(Activity activity)
		{
		}
	}
}
