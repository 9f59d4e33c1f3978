// Stand-in for AndroidX.Transitions (Xamarin.AndroidX.Transition): Transition, AutoTransition,
// TransitionManager and TransitionListenerAdapter. Nothing is animated: a transition begun by
// BeginDelayedTransition starts at once and ends after the changes made in the same UI message.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Views;

namespace AndroidX.Transitions
{
	public abstract partial class Transition : Java.Lang.Object
	{
		readonly List<ITransitionListener> listeners = new List<ITransitionListener>();

		/// <summary>
		/// Stored but never read in this stub; in AndroidX it sets how long the animation of the
		/// transition runs.
		/// </summary>
		public long Duration { get; private set; } = -1;

		public virtual Transition SetDuration(long duration)
		{
			Duration = duration;
			return this;
		}

		public virtual Transition AddListener(ITransitionListener listener)
		{
			listeners.Add(listener);
			return this;
		}

		public virtual Transition RemoveListener(ITransitionListener listener)
		{
			listeners.Remove(listener);
			return this;
		}

		internal void Run()
		{
			foreach (var listener in listeners.ToList())
				listener.OnTransitionStart(this);
			Action end = () =>
			{
				foreach (var listener in listeners.ToList())
					listener.OnTransitionEnd(this);
			};
			var context = SynchronizationContext.Current;
			if (context == null)
				end();
			else
				context.Post(_ => end(), null);
		}

		public partial interface ITransitionListener : Android.Runtime.IJavaObject
		{
			void OnTransitionStart(Transition transition);

			void OnTransitionEnd(Transition transition);

			void OnTransitionCancel(Transition transition);

			void OnTransitionPause(Transition transition);

			void OnTransitionResume(Transition transition);
		}
	}

	public partial class TransitionSet : Transition
	{
	}

	public partial class AutoTransition : TransitionSet
	{
	}

	public partial class TransitionManager : Java.Lang.Object
	{
		public static void BeginDelayedTransition(ViewGroup sceneRoot) => BeginDelayedTransition(sceneRoot, new AutoTransition());

		/// <summary>
		/// The scene root is not read: unlike AndroidX, no view changes are captured or animated,
		/// and a second call for a root that already has a pending transition is not skipped.
		/// </summary>
		public static void BeginDelayedTransition(ViewGroup sceneRoot, Transition transition)
		{
			(transition ?? new AutoTransition()).Run();
		}
	}

	public partial class TransitionListenerAdapter : Java.Lang.Object, Transition.ITransitionListener
	{
		public virtual void OnTransitionStart(Transition transition)
		{
		}

		public virtual void OnTransitionEnd(Transition transition)
		{
		}

		public virtual void OnTransitionCancel(Transition transition)
		{
		}

		public virtual void OnTransitionPause(Transition transition)
		{
		}

		public virtual void OnTransitionResume(Transition transition)
		{
		}
	}
}
