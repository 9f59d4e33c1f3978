// Stand-in for the Android system's activity manager, driven by the host program: the running Application,
// the activity stack, the intents started, the dialogs and toasts shown, broadcast receivers and system
// services. Activities are created from intents and moved through their lifecycle here, on the UI thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
	public static partial class AndroidRuntime
	{
		static string dataDirectory;
		static readonly List<Activity> activities = new List<Activity>();
		static readonly List<Intent> startedIntents = new List<Intent>();
		static readonly List<Intent> externalIntents = new List<Intent>();
		static readonly List<(BroadcastReceiver receiver, IntentFilter filter)> receivers = new List<(BroadcastReceiver, IntentFilter)>();

		/// <summary>The app's data folder (files/, shared_prefs/, cache/): a temp folder unless the host sets it first.</summary>
		public static string DataDirectory
		{
			get
			{
				if (dataDirectory == null)
				{
					dataDirectory = Path.Combine(Path.GetTempPath(), "android-data-" + System.Environment.ProcessId);
					Directory.CreateDirectory(dataDirectory);
				}
				return dataDirectory;
			}
			set
			{
				dataDirectory = value;
				Directory.CreateDirectory(value);
			}
		}

		/// <summary>Every intent given to StartActivity, in order.</summary>
		public static IReadOnlyList<Intent> StartedIntents => startedIntents;

		/// <summary>Intents no activity of the app handles (a browser, dialer, share sheet...): kept here.</summary>
		public static IReadOnlyList<Intent> ExternalIntents => externalIntents;

		/// <summary>The activity stack, bottom first.</summary>
		public static IReadOnlyList<Activity> Activities => activities;

		public static Activity CurrentActivity => activities.LastOrDefault(a => !a.IsFinishing);

		/// <summary>Dialogs shown and not dismissed, oldest first.</summary>
		public static IReadOnlyList<Dialog> Dialogs => dialogs;

		internal static readonly List<Dialog> dialogs = new List<Dialog>();

		/// <summary>Raised (on the UI thread) when an activity starts, finishes, a dialog shows, a toast shows.</summary>
		public static event EventHandler Changed;

		internal static void OnChanged() => Changed?.Invoke(null, EventArgs.Empty);

		/// <summary>Creates the app's Application subclass, makes it the Application.Context and calls OnCreate.</summary>
		public static Application StartApplication(Type applicationType)
		{
			var app = applicationType == null ? new Application() : (Application)Create(applicationType);
			Application.Context = app;
			app.OnCreate();
			return app;
		}

		static object Create(Type type)
		{
			var ctor = type.GetConstructor(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (ctor != null)
				return ctor.Invoke(null);
			ctor = type.GetConstructor(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { typeof(IntPtr), typeof(Android.Runtime.JniHandleOwnership) }, null);
			if (ctor != null)
				return ctor.Invoke(new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer });
			throw new InvalidOperationException(type.FullName + " has no constructor Android could call");
		}

		/// <summary>Starts the launcher activity, or with an intent and no type the app's activity that takes it (the host's first call after StartApplication).</summary>
		public static Activity Launch(Type activityType, Intent intent = null)
		{
			intent ??= new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher);
			intent.ComponentType = activityType ?? Resolve(intent) ?? throw new ArgumentException("no activity of the app takes " + intent.Data);
			startedIntents.Add(intent);
			return LaunchNow(intent, null, -1);
		}

		internal static void StartActivity(Context from, Intent intent, int requestCode, Bundle options)
		{
			if (intent == null)
				throw new ArgumentNullException(nameof(intent));
			startedIntents.Add(intent);
			var caller = from as Activity ?? (from as ContextWrapper)?.BaseContext as Activity;
			intent.ComponentType ??= Resolve(intent);
			if (intent.ComponentType == null || !typeof(Activity).IsAssignableFrom(intent.ComponentType))
			{
				externalIntents.Add(intent);
				OnChanged();
				return;
			}
			Handler.PostToMain(() => LaunchNow(intent, caller, requestCode), 0);
		}

		// An intent without a class goes to the app's activity whose [IntentFilter] takes it, else to another app.
		static Type Resolve(Intent intent) => Content.PM.PackageManager.Instance.QueryIntentActivities(intent, 0).FirstOrDefault()?.ActivityType;

		/// <summary>Creates the intent's activity and runs it through OnCreate, OnStart and OnResume, pausing
		/// and stopping the one it covers (flags ClearTop/SingleTop/ClearTask/NoHistory and the NoHistory of its [Activity] are followed).</summary>
		public static Activity LaunchNow(Intent intent, Activity caller, int requestCode)
		{
			var flags = intent.Flags;
			if ((flags & ActivityFlags.ClearTask) != 0 && (flags & ActivityFlags.NewTask) != 0)
				foreach (var a in activities.ToArray())
					Destroy(a);
			var existing = activities.LastOrDefault(a => a.GetType() == intent.ComponentType && !a.IsFinishing);
			if (existing != null && ((flags & ActivityFlags.ClearTop) != 0 || ((flags & ActivityFlags.SingleTop) != 0 && existing == CurrentActivity) || (flags & ActivityFlags.ReorderToFront) != 0))
			{
				if ((flags & ActivityFlags.ReorderToFront) != 0)
				{
					activities.Remove(existing);
					activities.Add(existing);
				}
				foreach (var above in activities.Skip(activities.IndexOf(existing) + 1).ToArray())
					Destroy(above);
				existing.PerformNewIntent(intent);
				Bring(existing);
				OnChanged();
				return existing;
			}
			// The one in front pauses first, also when it is finishing (as an activity that starts another and finishes).
			var previous = activities.LastOrDefault();
			var activity = (Activity)Create(intent.ComponentType);
			activity.Intent = intent;
			activity.Caller = caller;
			activity.RequestCode = requestCode;
			if (previous != null && previous.State == LifecycleState.Resumed)
				Step(previous, a => a.PerformPause(), (cb, a) => cb.OnActivityPaused(a));
			activities.Add(activity);
			// The created callbacks come from the activity's base OnCreate.
			Step(activity, a => a.PerformCreate(null), (cb, a) => { });
			// An activity that finishes in OnCreate goes straight to OnDestroy, as Android documents.
			if (activity.IsFinishing)
			{
				OnChanged();
				return activity;
			}
			Step(activity, a => a.PerformStart(), (cb, a) => cb.OnActivityStarted(a));
			Step(activity, a => a.PerformResume(), (cb, a) => cb.OnActivityResumed(a));
			if (previous != null && !previous.IsFinishing)
			{
				Step(previous, a => a.PerformStop(), (cb, a) => cb.OnActivityStopped(a));
				if ((previous.Intent?.Flags & ActivityFlags.NoHistory) != 0 || ((ActivityAttribute)Attribute.GetCustomAttribute(previous.GetType(), typeof(ActivityAttribute)))?.NoHistory == true)
					Destroy(previous);
			}
			OnChanged();
			return activity;
		}

		static void Step(Activity activity, Action<Activity> step, Action<Application.IActivityLifecycleCallbacks, Activity> callback)
		{
			step(activity);
			if (Application.Context is Application app)
				foreach (var cb in app.lifecycleCallbacks.ToArray())
					callback(cb, activity);
		}

		static void Bring(Activity activity)
		{
			if (activity.State == LifecycleState.Stopped)
				Step(activity, a => a.PerformRestart(), (cb, a) => cb.OnActivityStarted(a));
			if (activity.State != LifecycleState.Resumed)
				Step(activity, a => a.PerformResume(), (cb, a) => cb.OnActivityResumed(a));
		}

		static void Destroy(Activity activity)
		{
			activity.IsFinishing = true;
			if (activity.State == LifecycleState.Resumed)
				Step(activity, a => a.PerformPause(), (cb, a) => cb.OnActivityPaused(a));
			if (activity.State == LifecycleState.Paused || activity.State == LifecycleState.Started)
				Step(activity, a => a.PerformStop(), (cb, a) => cb.OnActivityStopped(a));
			if (activity.State != LifecycleState.Destroyed)
				Step(activity, a => a.PerformDestroy(), (cb, a) => cb.OnActivityDestroyed(a));
			activities.Remove(activity);
			foreach (var d in dialogs.Where(d => d.Context == activity).ToArray())
				dialogs.Remove(d);
		}

		internal static void Finish(Activity activity)
		{
			if (activity.IsFinishing)
				return;
			activity.IsFinishing = true;
			Handler.PostToMain(() => FinishNow(activity), 0);
		}

		/// <summary>Pauses the activity, gives the one below the result and resumes it, then stops and destroys the activity (Android's order).</summary>
		public static void FinishNow(Activity activity)
		{
			bool wasTop = activities.LastOrDefault() == activity;
			var below = activities.LastOrDefault(a => a != activity && !a.IsFinishing);
			if (below != null && wasTop)
			{
				if (activity.State == LifecycleState.Resumed)
					Step(activity, a => a.PerformPause(), (cb, a) => cb.OnActivityPaused(a));
				if (activity.RequestCode >= 0 && activity.Caller == below)
					below.DeliverResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
				// One that finishes in OnActivityResult is not resumed: the activity it starts comes in front.
				if (!below.IsFinishing)
					Bring(below);
			}
			else if (below != null && activity.RequestCode >= 0 && activity.Caller != null && !activity.Caller.IsFinishing)
				activity.Caller.DeliverResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
			Destroy(activity);
			OnChanged();
		}

		internal static void FinishAll()
		{
			foreach (var a in activities.ToArray())
				Finish(a);
		}

		/// <summary>The Back key: a shown dialog is cancelled, else the current activity's OnBackPressed runs.</summary>
		public static void Back()
		{
			// Back goes to the window in front: a hidden dialog takes no keys.
			var dialog = dialogs.LastOrDefault(d => d.IsShowing);
			if (dialog != null)
			{
				if (dialog.Cancelable)
					dialog.Cancel();
				return;
			}
			CurrentActivity?.OnBackPressed();
		}

		/// <summary>The dangerous permissions the person allows; a permission request is answered as PackageManager.CheckPermission answers.</summary>
		public static ISet<string> GrantedPermissions { get; } = new HashSet<string>();

		internal static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
		{
			var results = permissions.Select(p => Content.PM.PackageManager.Instance.CheckPermission(p, null)).ToArray();
			Handler.PostToMain(() => activity.OnRequestPermissionsResult(requestCode, permissions, results), 0);
		}

		internal static void RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) => receivers.Add((receiver, filter));

		internal static void UnregisterReceiver(BroadcastReceiver receiver) => receivers.RemoveAll(r => r.receiver == receiver);

		internal static void SendBroadcast(Context context, Intent intent)
		{
			foreach (var (receiver, filter) in receivers.ToArray())
				if (filter == null || filter.MatchAction(intent.Action))
					Handler.PostToMain(() => receiver.OnReceive(context, intent), 0);
		}

		static readonly Dictionary<string, Func<Context, Java.Lang.Object>> services = new Dictionary<string, Func<Context, Java.Lang.Object>>();

		/// <summary>Lets another part of the stand-in answer GetSystemService(name).</summary>
		public static void RegisterSystemService(string name, Func<Context, Java.Lang.Object> factory) => services[name] = factory;

		internal static Java.Lang.Object GetSystemService(Context context, string name)
		{
			if (services.TryGetValue(name, out var factory))
				return factory(context);
			switch (name)
			{
				case Context.LayoutInflaterService:
					return context is Activity a ? a.LayoutInflater : new LayoutInflater(context);
				case Context.InputMethodService:
					return Views.InputMethods.InputMethodManager.Instance;
				case Context.WindowService:
					return Views.WindowManager.Instance;
				case Context.TelephonyService:
					return Telephony.TelephonyManager.Instance;
				case Context.VibratorService:
					return Vibrator.Instance;
				case Context.ConnectivityService:
					return Net.ConnectivityManager.Instance;
				case Context.DownloadService:
					return DownloadManager.Instance;
				case Context.AlarmService:
					return AlarmManager.Instance;
				default:
					return null;
			}
		}
	}
}
