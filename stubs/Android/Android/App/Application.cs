// Stand-in for Android.App.Application: the process-wide context, its lifecycle calls and the registered
// activity lifecycle callbacks, which the runtime (AndroidRuntime) calls as activities move.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
	public partial class Application : ContextWrapper
	{
		static Context context;
		internal readonly List<IActivityLifecycleCallbacks> lifecycleCallbacks = new List<IActivityLifecycleCallbacks>();

		public Application()
		{
		}

		protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>The running application (a plain Application until the host starts the app's own).</summary>
		public static Context Context
		{
			get => context ??= new Application();
			internal set => context = value;
		}

		public override Context ApplicationContext => this;

		/// <summary>The UI thread's context (the host's main loop).</summary>
		public static System.Threading.SynchronizationContext SynchronizationContext => (Looper.MainLooper ?? throw new InvalidOperationException("The host has not started the main looper")).Context;

		public virtual void OnCreate()
		{
		}

		public virtual void OnTerminate()
		{
		}

		public virtual void OnLowMemory()
		{
		}

		public virtual void OnTrimMemory(TrimMemory level)
		{
		}

		public virtual void OnConfigurationChanged(Configuration newConfig)
		{
		}

		public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => lifecycleCallbacks.Add(callback);

		public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => lifecycleCallbacks.Remove(callback);

		public partial interface IActivityLifecycleCallbacks : IJavaObject
		{
			void OnActivityCreated(Activity activity, Bundle savedInstanceState);
			void OnActivityDestroyed(Activity activity);
			void OnActivityPaused(Activity activity);
			void OnActivityResumed(Activity activity);
			void OnActivitySaveInstanceState(Activity activity, Bundle outState);
			void OnActivityStarted(Activity activity);
			void OnActivityStopped(Activity activity);
		}
	}
}
