// Stand-in for Android.Views.ViewPropertyAnimator: the property changes take effect at once when started
// (nothing is animated), and the end action runs on the UI thread.
using System;
using System.Collections.Generic;
using Android.Animation;

namespace Android.Views
{
	public partial class ViewPropertyAnimator : Java.Lang.Object
	{
		readonly View view;
		readonly List<Action<View>> changes = new List<Action<View>>();
		Action startAction;
		Action endAction;
		Animator.IAnimatorListener listener;
		bool started;

		internal ViewPropertyAnimator(View view)
		{
			this.view = view;
			Post(() => Start());
		}

		static void Post(Action a) => Android.OS.Handler.PostToMain(a, 0);

		ViewPropertyAnimator Change(Action<View> change)
		{
			changes.Add(change);
			return this;
		}

		public long Duration { get; private set; }

		public ViewPropertyAnimator SetDuration(long duration) { Duration = duration; return this; }
		/// <summary>
		/// The delay is ignored, so the changes apply as soon as the queued start runs; Android
		/// waits the given delay before starting.
		/// </summary>
		public ViewPropertyAnimator SetStartDelay(long delay) => this;
		public ViewPropertyAnimator SetInterpolator(ITimeInterpolator interpolator) => this;
		public ViewPropertyAnimator Alpha(float value) => Change(v => v.Alpha = value);
		public ViewPropertyAnimator TranslationX(float value) => Change(v => v.TranslationX = value);
		public ViewPropertyAnimator TranslationY(float value) => Change(v => v.TranslationY = value);
		public ViewPropertyAnimator TranslationYBy(float value) => Change(v => v.TranslationY += value);
		public ViewPropertyAnimator X(float value) => Change(v => v.SetX(value));
		public ViewPropertyAnimator Y(float value) => Change(v => v.SetY(value));
		public ViewPropertyAnimator ScaleX(float value) => Change(v => v.ScaleX = value);
		public ViewPropertyAnimator ScaleY(float value) => Change(v => v.ScaleY = value);
		public ViewPropertyAnimator Rotation(float value) => Change(v => v.Rotation = value);
		public ViewPropertyAnimator RotationBy(float value) => Change(v => v.Rotation += value);
		public ViewPropertyAnimator WithStartAction(Action runnable) { startAction = runnable; return this; }
		public ViewPropertyAnimator WithEndAction(Action runnable) { endAction = runnable; return this; }
		public ViewPropertyAnimator WithEndAction(Java.Lang.IRunnable runnable) { endAction = runnable.Run; return this; }
		public ViewPropertyAnimator SetListener(Animator.IAnimatorListener l) { listener = l; return this; }

		public void Start()
		{
			if (started)
				return;
			started = true;
			startAction?.Invoke();
			listener?.OnAnimationStart(null);
			foreach (var change in changes)
				change(view);
			listener?.OnAnimationEnd(null);
			endAction?.Invoke();
		}

		/// <summary>
		/// Only a start that has not run yet is stopped, and the listener hears nothing; Android
		/// calls the listener's OnAnimationCancel.
		/// </summary>
		public void Cancel()
		{
			started = true;
		}
	}
}
