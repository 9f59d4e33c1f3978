// Stand-in for Android.App.Activity: a screen with a content view, an intent, a result, and lifecycle
// methods that the runtime (AndroidRuntime) calls as the host starts, covers, finishes and backs out of it.
using System;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	public partial class Activity : ContextThemeWrapper
	{
		Window window;

		public Activity()
		{
		}

		protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public Intent Intent { get; set; }

		public Application Application => Android.App.Application.Context as Application;

		public override Context ApplicationContext => Android.App.Application.Context;

		public Window Window => window ??= new Window(this);

		public IWindowManager WindowManager => Window.WindowManager;

		public LayoutInflater LayoutInflater => Window.LayoutInflater;

		public MenuInflater MenuInflater => new MenuInflater(this);

		public View CurrentFocus => View.Focused != null && View.Focused.RootView == Window.DecorView ? View.Focused : null;

		public string Title { get; set; }

		public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;

		public bool IsFinishing { get; internal set; }

		public bool IsDestroyed { get; internal set; }

		/// <summary>
		/// Always false in this stub. On Android it is true while the activity is being destroyed
		/// so it can be recreated for a configuration change.
		/// </summary>
		public bool IsChangingConfigurations => false;

		/// <summary>Where the activity is in its lifecycle (set by the runtime).</summary>
		public LifecycleState State { get; internal set; }

		internal Activity Caller { get; set; }

		internal int RequestCode { get; set; } = -1;

		public Result ResultCode { get; private set; } = Result.Canceled;

		public Intent ResultData { get; private set; }

		public virtual void SetContentView(int layoutResID)
		{
			Window.ContentParent.RemoveAllViews();
			LayoutInflater.Inflate(layoutResID, Window.ContentParent, true);
		}

		public virtual void SetContentView(View view)
		{
			Window.ContentParent.RemoveAllViews();
			Window.ContentParent.AddView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
		}

		public virtual void SetContentView(View view, ViewGroup.LayoutParams @params)
		{
			Window.ContentParent.RemoveAllViews();
			Window.ContentParent.AddView(view, @params);
		}

		public bool RequestWindowFeature(WindowFeatures featureId) => Window.RequestFeature(featureId);

		public virtual void AddContentView(View view, ViewGroup.LayoutParams @params) => Window.ContentParent.AddView(view, @params);

		public View FindViewById(int id) => Window.DecorView.FindViewById(id);

		public T FindViewById<T>(int id) where T : View => Window.DecorView.FindViewById<T>(id);

		public override void StartActivity(Intent intent) => AndroidRuntime.StartActivity(this, intent, -1, null);

		public override void StartActivity(Type type) => StartActivity(new Intent(this, type));

		public virtual void StartActivityForResult(Intent intent, int requestCode) => AndroidRuntime.StartActivity(this, intent, requestCode, null);

		public virtual void StartActivityForResult(Type activityType, int requestCode) => StartActivityForResult(new Intent(this, activityType), requestCode);

		protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
		}

		internal void DeliverResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

		public void SetResult(Result resultCode)
		{
			ResultCode = resultCode;
			ResultData = null;
		}

		public void SetResult(Result resultCode, Intent data)
		{
			ResultCode = resultCode;
			ResultData = data;
		}

		public virtual void Finish() => AndroidRuntime.Finish(this);

		public virtual void FinishAffinity() => AndroidRuntime.FinishAll();

		public virtual void FinishAndRemoveTask() => AndroidRuntime.FinishAll();

		/// <summary>
		/// This stub does nothing and reports success. On Android the task moves behind others, and
		/// the result says whether it did.
		/// </summary>
		public virtual bool MoveTaskToBack(bool nonRoot) => true;

		/// <summary>
		/// Empty in this stub. On Android this destroys the instance and creates a new one through
		/// the lifecycle.
		/// </summary>
		public virtual void Recreate()
		{
		}

		public void RunOnUiThread(Action action)
		{
			var looper = Looper.MainLooper;
			if (looper == null || looper.IsCurrentThread)
				action();
			else
				Handler.PostToMain(action, 0);
		}

		public void RunOnUiThread(Java.Lang.IRunnable action) => RunOnUiThread(action.Run);

		public virtual void OnBackPressed() => Finish();

		/// <summary>
		/// Ignored in this stub. On Android the two animation resources are used for the transition
		/// that was just requested.
		/// </summary>
		public virtual void OverridePendingTransition(int enterAnim, int exitAnim)
		{
		}

		public virtual void RequestPermissions(string[] permissions, int requestCode) => AndroidRuntime.RequestPermissions(this, permissions, requestCode);

		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
		{
		}

		public virtual bool OnCreateOptionsMenu(IMenu menu) => false;

		public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

		public virtual void OnConfigurationChanged(Configuration newConfig)
		{
		}

		public virtual void OnTrimMemory(TrimMemory level)
		{
		}

		public virtual void OnLowMemory()
		{
		}

		public virtual void OnWindowFocusChanged(bool hasFocus)
		{
		}

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
			// As on Android, the application's lifecycle callbacks hear of the creation from the activity's own base OnCreate.
			if (global::Android.App.Application.Context is global::Android.App.Application app)
				foreach (var cb in app.lifecycleCallbacks.ToArray())
					cb.OnActivityCreated(this, savedInstanceState);
		}

		protected virtual void OnPostCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnStart()
		{
		}

		protected virtual void OnRestart()
		{
		}

		protected virtual void OnResume()
		{
		}

		protected virtual void OnPostResume()
		{
		}

		protected virtual void OnPause()
		{
		}

		protected virtual void OnStop()
		{
		}

		protected virtual void OnDestroy()
		{
		}

		protected virtual void OnNewIntent(Intent intent)
		{
		}

		protected virtual void OnSaveInstanceState(Bundle outState)
		{
		}

		protected virtual void OnRestoreInstanceState(Bundle savedInstanceState)
		{
		}

		protected virtual void OnUserLeaveHint()
		{
		}

		internal void PerformCreate(Bundle savedInstanceState)
		{
			OnCreate(savedInstanceState);
			OnPostCreate(savedInstanceState);
			State = LifecycleState.Created;
			Window.DecorView.attachedToWindow = true;
			Window.DecorView.DispatchAttached(true);
		}

		internal void PerformStart()
		{
			OnStart();
			State = LifecycleState.Started;
		}

		internal void PerformRestart()
		{
			OnRestart();
			PerformStart();
		}

		internal void PerformResume()
		{
			OnResume();
			OnPostResume();
			State = LifecycleState.Resumed;
			OnWindowFocusChanged(true);
			LayoutPass.Run(Window.DecorView);
		}

		internal void PerformPause()
		{
			OnPause();
			State = LifecycleState.Paused;
		}

		internal void PerformStop()
		{
			OnStop();
			State = LifecycleState.Stopped;
		}

		internal void PerformDestroy()
		{
			OnDestroy();
			State = LifecycleState.Destroyed;
			IsDestroyed = true;
			Window.DecorView.DispatchAttached(false);
			Window.DecorView.attachedToWindow = false;
		}

		internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);

		internal void PerformSaveInstanceState(Bundle outState) => OnSaveInstanceState(outState);
	}

	public enum LifecycleState
	{
		Initialized,
		Created,
		Started,
		Resumed,
		Paused,
		Stopped,
		Destroyed,
	}

	public enum Result
	{
		Canceled = 0,
		FirstUser = 1,
		Ok = -1,
	}
}
