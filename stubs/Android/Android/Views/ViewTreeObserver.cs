// Stand-in for Android.Views.ViewTreeObserver: one per view tree (a detached view's own observer merges into
// the tree it joins); the layout pass fires its global-layout listeners, scrolling its scroll listeners.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Views
{
	public sealed partial class ViewTreeObserver : Java.Lang.Object
	{
		readonly List<IOnGlobalLayoutListener> globalLayoutListeners = new List<IOnGlobalLayoutListener>();
		readonly List<IOnScrollChangedListener> scrollChangedListeners = new List<IOnScrollChangedListener>();
		readonly List<IOnPreDrawListener> preDrawListeners = new List<IOnPreDrawListener>();

		internal ViewTreeObserver(View owner)
		{
			Owner = owner;
		}

		internal View Owner { get; }

		public bool IsAlive { get; private set; } = true;

		void CheckAlive()
		{
			if (!IsAlive)
				throw new Java.Lang.IllegalStateException("This ViewTreeObserver is not alive, call getViewTreeObserver() again");
		}

		/// <summary>Moves this observer's listeners to the observer of the tree it joins (it is then no longer alive).</summary>
		internal void MergeInto(ViewTreeObserver target)
		{
			if (target == this || !IsAlive)
				return;
			target.globalLayoutListeners.AddRange(globalLayoutListeners);
			target.scrollChangedListeners.AddRange(scrollChangedListeners);
			target.preDrawListeners.AddRange(preDrawListeners);
			target.GlobalLayout += GlobalLayout;
			target.ScrollChanged += ScrollChanged;
			globalLayoutListeners.Clear();
			scrollChangedListeners.Clear();
			preDrawListeners.Clear();
			GlobalLayout = null;
			ScrollChanged = null;
			IsAlive = false;
		}

		public event EventHandler GlobalLayout;

		public event EventHandler ScrollChanged;

		public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener)
		{
			CheckAlive();
			globalLayoutListeners.Add(listener);
		}

		/// <summary>
		/// Removing from an observer that is no longer alive is allowed here; Android calls the
		/// same alive check as on adding and throws IllegalStateException.
		/// </summary>
		public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener victim) => globalLayoutListeners.Remove(victim);

		public void RemoveGlobalOnLayoutListener(IOnGlobalLayoutListener victim) => globalLayoutListeners.Remove(victim);

		public void AddOnScrollChangedListener(IOnScrollChangedListener listener)
		{
			CheckAlive();
			scrollChangedListeners.Add(listener);
		}

		public void RemoveOnScrollChangedListener(IOnScrollChangedListener listener) => scrollChangedListeners.Remove(listener);

		public void AddOnPreDrawListener(IOnPreDrawListener listener)
		{
			CheckAlive();
			preDrawListeners.Add(listener);
		}

		public void RemoveOnPreDrawListener(IOnPreDrawListener listener) => preDrawListeners.Remove(listener);

		public void DispatchOnGlobalLayout()
		{
			if (!IsAlive)
				return;
			foreach (var l in globalLayoutListeners.ToArray())
				l.OnGlobalLayout();
			GlobalLayout?.Invoke(Owner, EventArgs.Empty);
			// Pre-draw listeners fire within the layout dispatch, and a false return is ignored;
			// on Android they fire just before drawing, and false cancels that draw.
			foreach (var l in preDrawListeners.ToArray())
				l.OnPreDraw();
		}

		public void DispatchOnScrollChanged()
		{
			foreach (var l in scrollChangedListeners.ToArray())
				l.OnScrollChanged();
			ScrollChanged?.Invoke(Owner, EventArgs.Empty);
		}

		public partial interface IOnGlobalLayoutListener : IJavaObject
		{
			void OnGlobalLayout();
		}

		public partial interface IOnScrollChangedListener : IJavaObject
		{
			void OnScrollChanged();
		}

		public partial interface IOnPreDrawListener : IJavaObject
		{
			bool OnPreDraw();
		}
	}
}
