// Stand-in for Android.Animation: animators that jump to their end value when started (on the UI thread),
// raising start, one update at the end value, and end; ObjectAnimator sets the named view property.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;

namespace Android.Animation
{
	public partial interface ITimeInterpolator : IJavaObject
	{
		float GetInterpolation(float input);
	}

	public abstract partial class Animator : Java.Lang.Object
	{
		readonly List<IAnimatorListener> listeners = new List<IAnimatorListener>();

		protected Animator()
		{
		}

		protected Animator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public virtual long Duration { get; set; } = 300;

		public virtual long StartDelay { get; set; }

		public virtual bool IsRunning { get; protected set; }

		public virtual bool IsStarted => IsRunning;

		public event EventHandler AnimationStart;

		public event EventHandler AnimationEnd;

		public event EventHandler AnimationCancel;

		public void AddListener(IAnimatorListener listener) => listeners.Add(listener);

		public void RemoveListener(IAnimatorListener listener) => listeners.Remove(listener);

		public void RemoveAllListeners() => listeners.Clear();

		/// <summary>
		/// Duration, StartDelay, Interpolator, RepeatCount and RepeatMode play no part in this
		/// stub. On Android, the animator waits out the start delay, steps through its values over
		/// the duration, and repeats as set.
		/// </summary>
		public virtual void Start()
		{
			IsRunning = true;
			Android.OS.Handler.PostToMain(() =>
			{
				if (!IsRunning)
					return;
				foreach (var l in listeners.ToArray())
					l.OnAnimationStart(this);
				AnimationStart?.Invoke(this, EventArgs.Empty);
				Finish();
				IsRunning = false;
				foreach (var l in listeners.ToArray())
					l.OnAnimationEnd(this);
				AnimationEnd?.Invoke(this, EventArgs.Empty);
			}, 0);
		}

		/// <summary>Jumps to the end state.</summary>
		protected virtual void Finish()
		{
		}

		/// <summary>
		/// This stub raises only the cancel notices. On Android, a cancel is followed by
		/// onAnimationEnd for the listeners.
		/// </summary>
		public virtual void Cancel()
		{
			if (!IsRunning)
				return;
			IsRunning = false;
			foreach (var l in listeners.ToArray())
				l.OnAnimationCancel(this);
			AnimationCancel?.Invoke(this, EventArgs.Empty);
		}

		public virtual void End()
		{
			if (IsRunning)
			{
				IsRunning = false;
				Finish();
				foreach (var l in listeners.ToArray())
					l.OnAnimationEnd(this);
				AnimationEnd?.Invoke(this, EventArgs.Empty);
			}
		}

		public partial interface IAnimatorListener : IJavaObject
		{
			void OnAnimationCancel(Animator animation);
			void OnAnimationEnd(Animator animation);
			void OnAnimationRepeat(Animator animation);
			void OnAnimationStart(Animator animation);
		}
	}

	public abstract partial class AnimatorListenerAdapter : Java.Lang.Object, Animator.IAnimatorListener
	{
		public virtual void OnAnimationCancel(Animator animation)
		{
		}

		public virtual void OnAnimationEnd(Animator animation)
		{
		}

		public virtual void OnAnimationRepeat(Animator animation)
		{
		}

		public virtual void OnAnimationStart(Animator animation)
		{
		}
	}

	public partial class ValueAnimator : Animator
	{
		protected float[] floatValues;
		protected int[] intValues;

		public ValueAnimator()
		{
		}

		public static ValueAnimator OfFloat(params float[] values) => new ValueAnimator { floatValues = values };

		public static ValueAnimator OfInt(params int[] values) => new ValueAnimator { intValues = values };

		public ITimeInterpolator Interpolator { get; set; }

		public void SetInterpolator(ITimeInterpolator value) => Interpolator = value;

		public int RepeatCount { get; set; }

		public int RepeatMode { get; set; } = 1;

		public Java.Lang.Object AnimatedValue { get; private set; }

		public float AnimatedFraction { get; private set; }

		public virtual ValueAnimator SetDuration(long duration)
		{
			Duration = duration;
			return this;
		}

		public void SetFloatValues(params float[] values) => floatValues = values;

		public void SetIntValues(params int[] values) => intValues = values;

		public event EventHandler<AnimatorUpdateEventArgs> Update;

		readonly List<IAnimatorUpdateListener> updateListeners = new List<IAnimatorUpdateListener>();

		public void AddUpdateListener(IAnimatorUpdateListener listener) => updateListeners.Add(listener);

		public void RemoveAllUpdateListeners() => updateListeners.Clear();

		protected override void Finish()
		{
			if (floatValues != null && floatValues.Length > 0)
				AnimatedValue = floatValues[floatValues.Length - 1];
			else if (intValues != null && intValues.Length > 0)
				AnimatedValue = intValues[intValues.Length - 1];
			AnimatedFraction = 1f;
			OnEndValue();
			foreach (var l in updateListeners.ToArray())
				l.OnAnimationUpdate(this);
			Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
		}

		protected virtual void OnEndValue()
		{
		}

		public partial interface IAnimatorUpdateListener : IJavaObject
		{
			void OnAnimationUpdate(ValueAnimator animation);
		}

		public partial class AnimatorUpdateEventArgs : EventArgs
		{
			public AnimatorUpdateEventArgs(ValueAnimator animation)
			{
				Animation = animation;
			}

			public ValueAnimator Animation { get; }
		}
	}

	public sealed partial class ObjectAnimator : ValueAnimator
	{
		Java.Lang.Object target;
		string propertyName;

		public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values) => new ObjectAnimator { target = target, propertyName = propertyName, floatValues = values };

		public static ObjectAnimator OfInt(Java.Lang.Object target, string propertyName, params int[] values) => new ObjectAnimator { target = target, propertyName = propertyName, intValues = values };

		public override ValueAnimator SetDuration(long duration)
		{
			Duration = duration;
			return this;
		}

		public string PropertyName => propertyName;

		public Java.Lang.Object Target => target;

		protected override void OnEndValue()
		{
			if (!(target is View v) || AnimatedValue == null)
				return;
			float f = Convert.ToSingle(AnimatedValue.ToValue());
			switch (propertyName)
			{
				case "alpha": v.Alpha = f; break;
				case "translationX": v.TranslationX = f; break;
				case "translationY": v.TranslationY = f; break;
				case "scaleX": v.ScaleX = f; break;
				case "scaleY": v.ScaleY = f; break;
				case "rotation": v.Rotation = f; break;
				case "rotationX": v.RotationX = f; break;
				case "rotationY": v.RotationY = f; break;
				case "x": v.SetX(f); break;
				case "y": v.SetY(f); break;
				case "scrollY": v.ScrollTo(v.ScrollX, (int)f); break;
				case "scrollX": v.ScrollTo((int)f, v.ScrollY); break;
				default:
					var p = target.GetType().GetProperty(char.ToUpperInvariant(propertyName[0]) + propertyName.Substring(1));
					if (p != null && p.CanWrite)
						p.SetValue(target, Convert.ChangeType(AnimatedValue.ToValue(), p.PropertyType));
					break;
			}
		}
	}
}
