// Stand-in for Android.Content.BroadcastReceiver and IntentFilter: receivers registered through a Context
// get the broadcasts (Context.SendBroadcast) whose action their filter names.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Runtime;

namespace Android.Content
{
	public abstract partial class BroadcastReceiver : Java.Lang.Object
	{
		protected BroadcastReceiver()
		{
		}

		protected BroadcastReceiver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public abstract void OnReceive(Context context, Intent intent);
	}

	public partial class IntentFilter : Java.Lang.Object
	{
		readonly List<string> actions = new List<string>();

		public IntentFilter()
		{
		}

		public IntentFilter(string action)
		{
			actions.Add(action);
		}

		public void AddAction(string action) => actions.Add(action);

		public int CountActions() => actions.Count;

		internal bool MatchAction(string action) => actions.Contains(action);
	}

	public abstract partial class Context
	{
		public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
		{
			AndroidRuntime.RegisterReceiver(receiver, filter);
			return null;
		}

		public virtual void UnregisterReceiver(BroadcastReceiver receiver) => AndroidRuntime.UnregisterReceiver(receiver);

		public virtual Android.Content.Res.AssetManager Assets => Android.Content.Res.AssetManager.Instance;

		public virtual ContentResolver ContentResolver => ContentResolver.Instance;

		public virtual Android.Content.Res.TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs) => new Android.Content.Res.TypedArray(this, set, attrs);

		public virtual Android.Content.Res.TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new Android.Content.Res.TypedArray(this, set, attrs);

		public virtual Android.Content.Res.TypedArray ObtainStyledAttributes(int[] attrs) => new Android.Content.Res.TypedArray(this, null, attrs);

		/// <summary>
		/// Gives back this same context, so the configuration passed in changes nothing, unlike
		/// Android, which returns a new context with that configuration applied.
		/// </summary>
		public virtual Context CreateConfigurationContext(Android.Content.Res.Configuration overrideConfiguration) => this;

		public virtual PM.Permission CheckSelfPermission(string permission) => PackageManager.CheckPermission(permission, PackageName);
	}

	public partial class ContentResolver : Java.Lang.Object
	{
		internal static readonly ContentResolver Instance = new ContentResolver();

		/// <summary>
		/// Opens uri.Path as a local file whatever the scheme, unlike Android, which resolves
		/// content URIs through their provider.
		/// </summary>
		public System.IO.Stream OpenInputStream(Android.Net.Uri uri) => System.IO.File.OpenRead(uri.Path);

		public System.IO.Stream OpenOutputStream(Android.Net.Uri uri) => System.IO.File.Create(uri.Path);
	}

	public enum TrimMemory
	{
		Complete = 80,
		Moderate = 60,
		Background = 40,
		UiHidden = 20,
		RunningCritical = 15,
		RunningLow = 10,
		RunningModerate = 5,
	}
}
