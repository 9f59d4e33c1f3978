// Stand-in for AndroidX.Fragment.App.FragmentManager (Xamarin.AndroidX.Fragment): holds the fragments
// of an activity (or of a parent fragment), runs the transactions and keeps the back stack.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.Fragment.App
{
	public partial class FragmentManager : Java.Lang.Object
	{
		public const int PopBackStackInclusive = 1;

		readonly FragmentActivity activity;
		readonly Fragment parent;
		readonly List<Fragment> added = new List<Fragment>();
		readonly List<Fragment> active = new List<Fragment>();
		readonly List<FragmentTransaction> backStack = new List<FragmentTransaction>();
		readonly List<Action> pending = new List<Action>();
		readonly List<FragmentLifecycleCallbacks> callbacks = new List<FragmentLifecycleCallbacks>();
		int hostState = Fragment.Initializing;
		int nextIndex;
		bool executing;

		internal FragmentManager(FragmentActivity activity)
		{
			this.activity = activity;
		}

		internal FragmentManager(Fragment parent)
		{
			this.parent = parent;
			hostState = parent.state;
		}

		public event EventHandler BackStackChanged;

		internal FragmentActivity HostActivity => activity ?? parent?.Activity;

		internal Fragment ParentFragment => parent;

		public IList<Fragment> Fragments => added.ToList();

		public int BackStackEntryCount => backStack.Count;

		public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

		public IBackStackEntry GetBackStackEntryAt(int index) => backStack[index];

		public Fragment FindFragmentById(int id)
		{
			return added.LastOrDefault(f => f.Id == id) ?? active.LastOrDefault(f => f.Id == id);
		}

		public Fragment FindFragmentByTag(string tag)
		{
			if (tag == null)
				return null;
			return added.LastOrDefault(f => f.Tag == tag) ?? active.LastOrDefault(f => f.Tag == tag);
		}

		public void RegisterFragmentLifecycleCallbacks(FragmentLifecycleCallbacks cb, bool recursive)
		{
			// The recursive flag is ignored, so callbacks hear only about this manager's own
			// fragments; in AndroidX, passing true also reports the fragments of every child
			// manager.
			callbacks.Add(cb);
		}

		public void UnregisterFragmentLifecycleCallbacks(FragmentLifecycleCallbacks cb)
		{
			callbacks.Remove(cb);
		}

		public bool ExecutePendingTransactions()
		{
			// Here a call made while transactions are already running just returns false; AndroidX
			// throws an IllegalStateException for such a reentrant call.
			if (executing)
				return false;
			var any = false;
			executing = true;
			try
			{
				while (pending.Count > 0)
				{
					var next = pending[0];
					pending.RemoveAt(0);
					next();
					any = true;
				}
			}
			finally
			{
				executing = false;
			}
			return any;
		}

		public void PopBackStack() => Pend(() => PopBackStackImmediate());

		public void PopBackStack(string name, int flags) => Pend(() => PopBackStackImmediate(name, flags));

		public void PopBackStack(int id, int flags) => Pend(() => PopBackStackImmediate(id, flags));

		// A pop waits in the queue behind the transactions committed before it (and ahead of later ones), as on Android.
		void Pend(Action pop)
		{
			pending.Add(pop);
			Post(() => ExecutePendingTransactions());
		}

		public bool PopBackStackImmediate()
		{
			ExecutePendingTransactions();
			return PopTo(backStack.Count - 1);
		}

		public bool PopBackStackImmediate(string name, int flags)
		{
			ExecutePendingTransactions();
			var index = backStack.Count - 1;
			if (name != null)
			{
				index = backStack.FindLastIndex(t => t.Name == name);
				if (index < 0)
					return false;
				if ((flags & PopBackStackInclusive) != 0)
					while (index > 0 && backStack[index - 1].Name == name)
						index--;
				else
					index++;
			}
			else if ((flags & PopBackStackInclusive) != 0)
				index = 0;
			return PopTo(index);
		}

		public bool PopBackStackImmediate(int id, int flags)
		{
			if (id < 0)
				throw new ArgumentException("Bad id: " + id);
			ExecutePendingTransactions();
			var index = backStack.FindLastIndex(t => t.Id == id);
			if (index < 0)
				return false;
			if ((flags & PopBackStackInclusive) == 0)
				index++;
			return PopTo(index);
		}

		// Reverses the back stack entries from the top down to (and with) the one at index.
		bool PopTo(int index)
		{
			if (index < 0 || index >= backStack.Count)
				return false;
			while (backStack.Count > index)
			{
				var last = backStack[backStack.Count - 1];
				backStack.RemoveAt(backStack.Count - 1);
				last.Run(true);
			}
			BackStackChanged?.Invoke(this, EventArgs.Empty);
			return true;
		}

		internal int Enqueue(FragmentTransaction transaction, bool now)
		{
			var index = -1;
			if (transaction.AddedToBackStack)
				index = transaction.Id = nextIndex++;
			if (now)
				transaction.Run(false);
			else
			{
				pending.Add(() => transaction.Run(false));
				Post(() => ExecutePendingTransactions());
			}
			return index;
		}

		internal void Recorded(FragmentTransaction transaction)
		{
			backStack.Add(transaction);
			BackStackChanged?.Invoke(this, EventArgs.Empty);
		}

		// Work is posted to the UI thread, as Android's FragmentManager does through its host's handler.
		static void Post(Action action)
		{
			var context = Android.OS.Looper.MainLooper?.Context ?? SynchronizationContext.Current;
			if (context == null)
				action();
			else
				context.Post(_ => action(), null);
		}

		internal ViewGroup FindContainer(int id)
		{
			if (id == 0)
				return null;
			if (parent != null)
				return parent.View?.FindViewById(id) as ViewGroup;
			return activity?.FindViewById(id) as ViewGroup;
		}

		internal void AddFragment(Fragment fragment)
		{
			if (fragment.manager != null && fragment.manager != this)
				throw new InvalidOperationException("Fragment " + fragment + " is already added to another FragmentManager");
			fragment.manager = this;
			if (!active.Contains(fragment))
				active.Add(fragment);
			fragment.removing = false;
			if (fragment.detached)
				return;
			// Adding a fragment that is already added is silently ignored here; AndroidX throws an
			// IllegalStateException saying the fragment is already added.
			if (!added.Contains(fragment))
				added.Add(fragment);
			fragment.added = true;
		}

		// A removed fragment that a back stack entry still names keeps its instance (down to Created);
		// otherwise it is destroyed and detached.
		internal void RemoveFragment(Fragment fragment, bool keep)
		{
			added.Remove(fragment);
			fragment.added = false;
			fragment.removing = true;
			if (!keep)
			{
				fragment.MoveToState(Fragment.Initializing);
				active.Remove(fragment);
				fragment.manager = null;
				fragment.childManager = null;
				fragment.removing = false;
			}
			else
				fragment.MoveToState(Math.Min(fragment.state, Fragment.Created));
		}

		internal void DetachFragment(Fragment fragment)
		{
			fragment.detached = true;
			added.Remove(fragment);
			fragment.added = false;
			fragment.MoveToState(Math.Min(fragment.state, Fragment.Created));
		}

		internal void AttachFragment(Fragment fragment)
		{
			fragment.detached = false;
			AddFragment(fragment);
		}

		internal void SetHidden(Fragment fragment, bool hidden)
		{
			if (fragment.IsHidden == hidden)
				return;
			fragment.IsHidden = hidden;
			if (fragment.View != null)
				fragment.View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
			fragment.OnHiddenChanged(hidden);
		}

		// Brings every added fragment to the state its host is in (going down, the newest first).
		internal void MoveAll()
		{
			var list = added.ToList();
			if (list.Any(f => f.state > hostState))
				list.Reverse();
			foreach (var fragment in list)
				if (fragment.manager == this && fragment.added)
					fragment.MoveToState(hostState);
		}

		internal void DispatchState(int state)
		{
			hostState = state;
			if (state > Fragment.Initializing)
				ExecutePendingTransactions();
			MoveAll();
			if (state == Fragment.Initializing)
			{
				foreach (var fragment in active.ToList())
					fragment.MoveToState(Fragment.Initializing);
				active.Clear();
				added.Clear();
			}
		}

		internal int HostState => hostState;

		internal void DispatchAttached(Fragment fragment)
		{
			foreach (var cb in callbacks.ToList())
				cb.OnFragmentAttached(this, fragment, fragment.Context);
		}

		internal void DispatchDetached(Fragment fragment)
		{
			foreach (var cb in callbacks.ToList())
				cb.OnFragmentDetached(this, fragment);
		}

		// A back press pops this manager's back stack (the deepest child with entries first).
		internal bool HandleBack()
		{
			// Here every visible added fragment's child manager may take the back press, the
			// newest first; AndroidX offers it only to the primary navigation fragment's child
			// manager.
			foreach (var fragment in added.AsEnumerable().Reverse())
				if (fragment.IsVisible && fragment.childManager != null && fragment.childManager.HandleBack())
					return true;
			if (BackStackEntryCount > 0)
				return PopBackStackImmediate();
			return false;
		}

		// The fragments whose views are being made on this thread, innermost last: a <fragment> element in
		// a fragment's layout belongs to that fragment's child manager.
		[ThreadStatic]
		static List<Fragment> creatingViews;

		internal static void BeginCreateView(Fragment fragment) => (creatingViews ??= new List<Fragment>()).Add(fragment);

		internal static void EndCreateView(Fragment fragment) => creatingViews?.Remove(fragment);

		// The layout inflater's maker of <fragment android:name="..."/> views.
		internal static View InflateFragment(Android.Content.Context context, ViewGroup parentView, IAttributeSet attrs)
		{
			const string AndroidNs = "http://schemas.android.com/apk/res/android";
			var className = attrs.GetAttributeValue(AndroidNs, "name") ?? attrs.GetAttributeValue(null, "class");
			var id = attrs.GetAttributeResourceValue(AndroidNs, "id", 0);
			var tag = attrs.GetAttributeValue(AndroidNs, "tag");
			FragmentManager manager;
			if (creatingViews != null && creatingViews.Count > 0)
				manager = creatingViews[creatingViews.Count - 1].ChildFragmentManager;
			else
			{
				var c = context;
				while (!(c is FragmentActivity) && c is Android.Content.ContextWrapper wrapper)
					c = wrapper.BaseContext;
				manager = (c as FragmentActivity)?.SupportFragmentManager ?? throw new InvalidOperationException("A <fragment> needs a FragmentActivity to inflate in");
			}
			return manager.OnInflateFragment(className, id, tag, parentView);
		}

		// Makes the fragment a <fragment> element names (or finds the one already made for its id or tag),
		// adds it with the element's id and tag, and answers its view.
		View OnInflateFragment(string className, int id, string tag, ViewGroup parentView)
		{
			var fragment = (id != 0 ? FindFragmentById(id) : null) ?? FindFragmentByTag(tag);
			if (fragment == null)
			{
				var type = FindType(className) ?? throw new InvalidOperationException("Unable to instantiate fragment " + className + ": make sure class name exists");
				fragment = (Fragment)Activator.CreateInstance(type);
				fragment.Id = id;
				fragment.Tag = tag;
				AddFragment(fragment);
			}
			fragment.MoveToState(Fragment.Created);
			if (fragment.View == null)
			{
				BeginCreateView(fragment);
				try
				{
					var view = fragment.OnCreateView(LayoutInflater.From(HostActivity), parentView, null);
					fragment.SetInflatedView(view);
				}
				finally
				{
					EndCreateView(fragment);
				}
			}
			if (fragment.View == null)
				throw new InvalidOperationException("Fragment " + className + " did not create a view.");
			if (id != 0)
				fragment.View.Id = id;
			if (hostState > Fragment.Created)
				fragment.MoveToState(hostState);
			return fragment.View;
		}

		static Type FindType(string name)
			=> Android.Content.PM.PackageManager.AppTypes().FirstOrDefault(type => string.Equals(type.FullName, name, StringComparison.OrdinalIgnoreCase) && typeof(Fragment).IsAssignableFrom(type));

		public partial interface IBackStackEntry
		{
			int Id { get; }

			string Name { get; }
		}

		public abstract partial class FragmentLifecycleCallbacks : Java.Lang.Object
		{
			public virtual void OnFragmentAttached(FragmentManager fm, Fragment f, Android.Content.Context context)
			{
			}

			public virtual void OnFragmentDetached(FragmentManager fm, Fragment f)
			{
			}
		}
	}
}
