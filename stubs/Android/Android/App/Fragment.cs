// Stand-in for the framework's Android.App.Fragment and FragmentManager (the pre-AndroidX ones the settings
// screen uses): a transaction's Replace/Add puts the fragment's view into the container and runs it through
// OnCreate, OnCreateView, OnViewCreated, OnStart and OnResume on the UI thread.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	public partial class Fragment : Java.Lang.Object
	{
		public Fragment()
		{
		}

		protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public Activity Activity { get; internal set; }

		public Context Context => Activity;

		public View View { get; internal set; }

		public int Id { get; internal set; }

		public string Tag { get; internal set; }

		public bool IsAdded => Activity != null;

		/// <summary>
		/// Before the fragment is added, or after it is removed, Activity is null, so this throws
		/// NullReferenceException in this stub, unlike Android, which throws IllegalStateException
		/// for a fragment not attached to an activity.
		/// </summary>
		public Android.Content.Res.Resources Resources => Activity.Resources;

		public virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

		public virtual void OnViewCreated(View view, Bundle savedInstanceState)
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
	}

	public partial class Activity
	{
		FragmentManager fragmentManager;

		public FragmentManager FragmentManager => fragmentManager ??= new FragmentManager(this);
	}

	public partial class FragmentManager : Java.Lang.Object
	{
		readonly Activity activity;
		readonly List<Fragment> fragments = new List<Fragment>();

		internal FragmentManager(Activity activity)
		{
			this.activity = activity;
		}

		public IList<Fragment> Fragments => fragments.AsReadOnly();

		public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

		public Fragment FindFragmentById(int id) => fragments.FindLast(f => f.Id == id);

		public Fragment FindFragmentByTag(string tag) => fragments.FindLast(f => f.Tag == tag);

		internal void Attach(Fragment fragment, int containerViewId, string tag, bool replace)
		{
			var container = containerViewId == 0 ? null : activity.FindViewById<ViewGroup>(containerViewId);
			if (replace)
			{
				foreach (var old in fragments.FindAll(f => f.Id == containerViewId))
					Detach(old);
				container?.RemoveAllViews();
			}
			fragment.Activity = activity;
			fragment.Id = containerViewId;
			fragment.Tag = tag;
			fragments.Add(fragment);
			fragment.OnCreate(null);
			var view = fragment.OnCreateView(activity.LayoutInflater, container, null);
			fragment.View = view;
			if (view != null)
			{
				container?.AddView(view);
				fragment.OnViewCreated(view, null);
			}
			fragment.OnStart();
			fragment.OnResume();
		}

		internal void Detach(Fragment fragment)
		{
			fragment.OnPause();
			fragment.OnStop();
			fragment.OnDestroyView();
			if (fragment.View?.Parent is ViewGroup parent)
				parent.RemoveView(fragment.View);
			fragment.OnDestroy();
			fragment.View = null;
			fragment.Activity = null;
			fragments.Remove(fragment);
		}
	}

	public partial class FragmentTransaction : Java.Lang.Object
	{
		readonly FragmentManager manager;
		readonly List<Action> operations = new List<Action>();

		internal FragmentTransaction(FragmentManager manager)
		{
			this.manager = manager;
		}

		public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);

		public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
		{
			operations.Add(() => manager.Attach(fragment, containerViewId, tag, false));
			return this;
		}

		public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);

		public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
		{
			operations.Add(() => manager.Attach(fragment, containerViewId, tag, true));
			return this;
		}

		public FragmentTransaction Remove(Fragment fragment)
		{
			operations.Add(() => manager.Detach(fragment));
			return this;
		}

		public int Commit()
		{
			var ops = operations.ToArray();
			Handler.PostToMain(() =>
			{
				foreach (var op in ops)
					op();
			}, 0);
			// Always 0 in this stub, unlike Android, which returns the back stack entry's
			// identifier only after AddToBackStack and a negative number otherwise.
			return 0;
		}
	}

	[Flags]
	public enum PopBackStackFlags
	{
		None = 0,
		Inclusive = 1,
	}
}
