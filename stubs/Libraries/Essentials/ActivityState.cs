// Stand-in for Xamarin.Essentials' ActivityState and ActivityStateChangedEventArgs: an activity's
// lifecycle step, as Platform.ActivityStateChanged reports it.
using System;
using Android.App;

namespace Xamarin.Essentials
{
	public enum ActivityState
	{
		Created,
		Resumed,
		Paused,
		Destroyed,
		SaveInstanceState,
		Started,
		Stopped
	}

	public partial class ActivityStateChangedEventArgs : EventArgs
	{
		internal ActivityStateChangedEventArgs(Activity activity, ActivityState state)
		{
			Activity = activity;
			State = state;
		}

		public ActivityState State { get; }

		public Activity Activity { get; }
	}
}
