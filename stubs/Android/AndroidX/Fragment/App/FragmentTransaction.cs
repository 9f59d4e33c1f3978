// Stand-in for AndroidX.Fragment.App.FragmentTransaction (Xamarin.AndroidX.Fragment): a recorded list of
// fragment operations that the FragmentManager runs on commit and reverses when popped off the back stack.
using System;
using System.Collections.Generic;
using System.Linq;

namespace AndroidX.Fragment.App
{
	public partial class FragmentTransaction : Java.Lang.Object, FragmentManager.IBackStackEntry
	{
		public const int TransitNone = 0;
		public const int TransitFragmentOpen = 4097;
		public const int TransitFragmentClose = 8194;
		public const int TransitFragmentFade = 4099;

		enum Command
		{
			Add,
			Replace,
			Remove,
			Show,
			Hide,
			Detach,
			Attach,
		}

		sealed class Op
		{
			public Command Command;
			public Fragment Fragment;
			public List<Fragment> Removed = new List<Fragment>();
		}

		readonly FragmentManager manager;
		readonly List<Op> ops = new List<Op>();
		bool committed;

		internal FragmentTransaction(FragmentManager manager)
		{
			this.manager = manager;
		}

		public int Id { get; internal set; } = -1;

		public string Name { get; private set; }

		internal bool AddedToBackStack { get; private set; }

		public int Transition { get; private set; }

		public int EnterAnimation { get; private set; }

		public int ExitAnimation { get; private set; }

		public int PopEnterAnimation { get; private set; }

		public int PopExitAnimation { get; private set; }

		FragmentTransaction Do(Command command, int containerViewId, Fragment fragment, string tag)
		{
			if (fragment == null)
				throw new ArgumentNullException(nameof(fragment));
			if (tag != null)
				fragment.Tag = tag;
			if (containerViewId != 0)
			{
				fragment.ContainerId = containerViewId;
				fragment.Id = containerViewId;
			}
			ops.Add(new Op { Command = command, Fragment = fragment });
			return this;
		}

		public FragmentTransaction Add(Fragment fragment, string tag) => Do(Command.Add, 0, fragment, tag);

		public FragmentTransaction Add(int containerViewId, Fragment fragment) => Do(Command.Add, containerViewId, fragment, null);

		public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Do(Command.Add, containerViewId, fragment, tag);

		public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Do(Command.Replace, containerViewId, fragment, null);

		public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => Do(Command.Replace, containerViewId, fragment, tag);

		public FragmentTransaction Remove(Fragment fragment) => Do(Command.Remove, 0, fragment, null);

		public FragmentTransaction Show(Fragment fragment) => Do(Command.Show, 0, fragment, null);

		public FragmentTransaction Hide(Fragment fragment) => Do(Command.Hide, 0, fragment, null);

		public FragmentTransaction Detach(Fragment fragment) => Do(Command.Detach, 0, fragment, null);

		public FragmentTransaction Attach(Fragment fragment) => Do(Command.Attach, 0, fragment, null);

		public FragmentTransaction AddToBackStack(string name)
		{
			AddedToBackStack = true;
			Name = name;
			return this;
		}

		public FragmentTransaction SetCustomAnimations(int enter, int exit)
		{
			return SetCustomAnimations(enter, exit, 0, 0);
		}

		public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit)
		{
			// Like SetTransition below, this only records the values and no animation is ever
			// played, whereas AndroidX runs these animations as the fragments enter and leave.
			EnterAnimation = enter;
			ExitAnimation = exit;
			PopEnterAnimation = popEnter;
			PopExitAnimation = popExit;
			return this;
		}

		public FragmentTransaction SetTransition(int transit)
		{
			Transition = transit;
			return this;
		}

		/// <summary>
		/// Commit makes no check for saved state and so acts exactly like CommitAllowingStateLoss;
		/// AndroidX throws when Commit is called after the activity has saved its state.
		/// </summary>
		public int Commit() => CommitInternal(false);

		public int CommitAllowingStateLoss() => CommitInternal(false);

		/// <summary>
		/// AndroidX throws when CommitNow is used on a transaction added to the back stack, but
		/// here such a transaction is run and recorded on the back stack.
		/// </summary>
		public void CommitNow() => CommitInternal(true);

		public void CommitNowAllowingStateLoss() => CommitInternal(true);

		int CommitInternal(bool now)
		{
			if (committed)
				throw new InvalidOperationException("commit already called");
			committed = true;
			return manager.Enqueue(this, now);
		}

		// Runs the operations (or, when popping, undoes them in reverse order) and then brings the
		// fragments to their host's state.
		internal void Run(bool pop)
		{
			if (!pop)
			{
				foreach (var op in ops)
				{
					var f = op.Fragment;
					switch (op.Command)
					{
						case Command.Add:
							manager.AddFragment(f);
							break;
						case Command.Replace:
							op.Removed.Clear();
							foreach (var old in manager.Fragments)
							{
								if (old != f && old.ContainerId == f.ContainerId)
								{
									op.Removed.Add(old);
									manager.RemoveFragment(old, AddedToBackStack);
								}
							}
							manager.AddFragment(f);
							break;
						case Command.Remove:
							manager.RemoveFragment(f, AddedToBackStack);
							break;
						case Command.Show:
							manager.SetHidden(f, false);
							break;
						case Command.Hide:
							manager.SetHidden(f, true);
							break;
						case Command.Detach:
							manager.DetachFragment(f);
							break;
						case Command.Attach:
							manager.AttachFragment(f);
							break;
					}
				}
				manager.MoveAll();
				if (AddedToBackStack)
					manager.Recorded(this);
				return;
			}
			foreach (var op in ops.AsEnumerable().Reverse())
			{
				var f = op.Fragment;
				switch (op.Command)
				{
					case Command.Add:
						manager.RemoveFragment(f, false);
						break;
					case Command.Replace:
						manager.RemoveFragment(f, false);
						foreach (var old in op.Removed)
							manager.AddFragment(old);
						break;
					case Command.Remove:
						manager.AddFragment(f);
						break;
					case Command.Show:
						manager.SetHidden(f, true);
						break;
					case Command.Hide:
						manager.SetHidden(f, false);
						break;
					case Command.Detach:
						manager.AttachFragment(f);
						break;
					case Command.Attach:
						manager.DetachFragment(f);
						break;
				}
			}
			manager.MoveAll();
		}
	}
}
