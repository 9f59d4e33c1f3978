// Stand-in for AndroidX.Fragment.App.Fragment (Xamarin.AndroidX.Fragment): a piece of a screen whose
// lifecycle the FragmentManager that holds it drives, following its host activity or parent fragment.
using System;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;

namespace AndroidX.Fragment.App
{
	public partial class Fragment : Java.Lang.Object
	{
		// The lifecycle states a fragment goes through, in order.
		internal const int Initializing = 0;
		internal const int Attached = 1;
		internal const int Created = 2;
		internal const int ActivityCreated = 3;
		internal const int Started = 4;
		internal const int Resumed = 5;

		internal int state = Initializing;
		internal FragmentManager manager;
		internal FragmentManager childManager;
		internal bool added;
		internal bool detached;
		internal bool removing;

		public Fragment()
		{
		}

		protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public int Id { get; internal set; }

		public string Tag { get; internal set; }

		internal int ContainerId { get; set; }

		public Bundle Arguments { get; set; }

		public bool RetainInstance { get; set; }

		public bool HasOptionsMenu { get; set; }

		public View View { get; private set; }

		public FragmentActivity Activity => manager?.HostActivity;

		public Context Context => manager?.HostActivity;

		/// <summary>The host activity's inflater (the fragment must be attached).</summary>
		public LayoutInflater LayoutInflater => Activity.LayoutInflater;

		public Resources Resources => Context?.Resources;

		public FragmentManager FragmentManager => manager;

		public FragmentManager ParentFragmentManager => manager;

		public Fragment ParentFragment => manager?.ParentFragment;

		public FragmentManager ChildFragmentManager => childManager ??= new FragmentManager(this);

		public bool IsAdded => manager != null && added;

		public bool IsDetached => detached;

		public bool IsRemoving => removing;

		public bool IsHidden { get; internal set; }

		public bool IsResumed => state >= Resumed;

		public bool IsVisible => IsAdded && !IsHidden && View != null && View.Visibility == ViewStates.Visible;

		/// <summary>
		/// When the fragment is not attached, Context is null and this throws
		/// NullReferenceException. The library throws IllegalStateException instead, as it also
		/// does for StartActivity below.
		/// </summary>
		public string GetString(int resId) => Context.GetString(resId);

		public virtual void OnAttach(Context context)
		{
		}

		public virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return null;
		}

		public virtual void OnViewCreated(View view, Bundle savedInstanceState)
		{
		}

		public virtual void OnActivityCreated(Bundle savedInstanceState)
		{
		}

		public virtual void OnStart()
		{
		}

		public virtual void OnResume()
		{
		}

		public virtual void OnPause()
		{
		}

		public virtual void OnStop()
		{
		}

		public virtual void OnDestroyView()
		{
		}

		public virtual void OnDestroy()
		{
		}

		public virtual void OnDetach()
		{
		}

		public virtual void OnHiddenChanged(bool hidden)
		{
		}

		public virtual void OnSaveInstanceState(Bundle outState)
		{
		}

		public virtual void OnConfigurationChanged(Configuration newConfig)
		{
		}

		public virtual void OnLowMemory()
		{
		}

		public virtual Animation OnCreateAnimation(int transit, bool enter, int nextAnim)
		{
			return null;
		}

		public virtual void OnActivityResult(int requestCode, int resultCode, Intent data)
		{
		}

		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
		{
		}

		public void StartActivity(Intent intent) => Activity.StartActivity(intent);

		// The request code is kept so the activity's result reaches this fragment.
		public void StartActivityForResult(Intent intent, int requestCode)
		{
			Activity.StartActivityFromFragment(this, intent, requestCode);
		}

		// Asked of the activity; its answer comes back to this fragment's OnRequestPermissionsResult.
		public void RequestPermissions(string[] permissions, int requestCode)
		{
			Activity.RequestPermissionsFromFragment(this, permissions, requestCode);
		}

		// Moves this fragment up or down its lifecycle, one state at a time.
		internal void MoveToState(int target)
		{
			while (state < target)
			{
				switch (state)
				{
					case Initializing:
						OnAttach(Context);
						state = Attached;
						manager.DispatchAttached(this);
						break;
					case Attached:
						// OnCreate and OnActivityCreated are always given null here. The library
						// passes the saved state when the fragment is recreated.
						OnCreate(null);
						state = Created;
						break;
					case Created:
						CreateView();
						OnActivityCreated(null);
						state = ActivityCreated;
						break;
					case ActivityCreated:
						OnStart();
						state = Started;
						childManager?.DispatchState(Started);
						break;
					case Started:
						OnResume();
						state = Resumed;
						childManager?.DispatchState(Resumed);
						break;
				}
			}
			while (state > target)
			{
				switch (state)
				{
					case Resumed:
						childManager?.DispatchState(Started);
						OnPause();
						state = Started;
						break;
					case Started:
						childManager?.DispatchState(ActivityCreated);
						OnStop();
						state = ActivityCreated;
						break;
					case ActivityCreated:
						DestroyView();
						state = Created;
						break;
					case Created:
						childManager?.DispatchState(Initializing);
						OnDestroy();
						state = Attached;
						break;
					case Attached:
						OnDetach();
						state = Initializing;
						manager.DispatchDetached(this);
						break;
				}
			}
		}

		void CreateView()
		{
			if (View != null)
			{
				// Made by the layout inflater from a <fragment> element.
				childManager?.DispatchState(ActivityCreated);
				return;
			}
			BeforeCreateView();
			var container = manager.FindContainer(ContainerId);
			if (ContainerId != 0 && container == null)
				throw new Java.Lang.IllegalArgumentException("No view found for id 0x" + ContainerId.ToString("x") + " for fragment " + GetType().Name);
			View view;
			FragmentManager.BeginCreateView(this);
			try
			{
				view = OnCreateView(LayoutInflater.From(Context), container, null);
			}
			finally
			{
				FragmentManager.EndCreateView(this);
			}
			View = view;
			if (view != null)
			{
				if (container != null && view.Parent == null)
					container.AddView(view);
				if (IsHidden)
					view.Visibility = ViewStates.Gone;
				OnViewCreated(view, null);
			}
			childManager?.DispatchState(ActivityCreated);
		}

		internal virtual void BeforeCreateView()
		{
		}

		internal void SetInflatedView(View view)
		{
			View = view;
			if (view != null)
				OnViewCreated(view, null);
		}

		void DestroyView()
		{
			childManager?.DispatchState(Created);
			OnDestroyView();
			if (View?.Parent is ViewGroup parent)
				parent.RemoveView(View);
			View = null;
		}
	}
}
