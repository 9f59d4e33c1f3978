// Stand-in for Android.Views.Animations: view animations that end at once (on the UI thread, after the
// start), leaving the view as the animation's end says when FillAfter; an infinitely repeating one stays
// running until cancelled. AnimationUtils loads res/anim xml (alpha, rotate, translate, scale, set).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Android.Animation;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;

namespace Android.Views.Animations
{
	public abstract partial class Animation : Java.Lang.Object
	{
		public const int Infinite = -1;
		public const int Restart = 1;
		public const int Reverse = 2;
		IAnimationListener listener;

		protected Animation()
		{
		}

		protected Animation(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public long Duration { get; set; }

		public long StartOffset { get; set; }

		public bool FillAfter { get; set; }

		public bool FillBefore { get; set; } = true;

		public bool FillEnabled { get; set; }

		public int RepeatCount { get; set; }

		public RepeatMode RepeatMode { get; set; } = RepeatMode.Restart;

		public IInterpolator Interpolator { get; set; }

		/// <summary>
		/// The resource id is ignored and a linear interpolator is always set, unlike Android,
		/// which loads the interpolator from the resource.
		/// </summary>
		public void SetInterpolator(Context context, int resID) => Interpolator = new LinearInterpolator();

		public bool HasStarted { get; private set; }

		public bool HasEnded { get; private set; }

		internal View Target { get; private set; }

		public event EventHandler<AnimationStartEventArgs> AnimationStart;

		public event EventHandler<AnimationEndEventArgs> AnimationEnd;

		public event EventHandler<AnimationRepeatEventArgs> AnimationRepeat;

		public void SetAnimationListener(IAnimationListener listener) => this.listener = listener;

		/// <summary>
		/// This does nothing, unlike Android, where Start marks the animation to begin on the
		/// view's next drawing pass.
		/// </summary>
		public virtual void Start()
		{
		}

		public virtual void Cancel()
		{
			if (HasStarted && !HasEnded)
				End();
		}

		public virtual void Reset()
		{
			HasStarted = false;
			HasEnded = false;
		}

		internal void RunOn(View view)
		{
			Target = view;
			HasStarted = false;
			HasEnded = false;
			Android.OS.Handler.PostToMain(() =>
			{
				if (view.Animation != this || HasStarted)
					return;
				HasStarted = true;
				Initialize(view.Width, view.Height, (view.Parent as View)?.Width ?? 0, (view.Parent as View)?.Height ?? 0);
				listener?.OnAnimationStart(this);
				AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
				if (RepeatCount != Infinite)
					End();
			}, 0);
		}

		void End()
		{
			HasEnded = true;
			ApplyTransformation(1f, new Transformation());
			// This sets the view's own properties. In Android, a filled-after view animation only
			// keeps drawing its end transformation and leaves properties such as Alpha or
			// TranslationX unchanged.
			if (FillAfter && Target != null)
				ApplyEnd(Target);
			listener?.OnAnimationEnd(this);
			AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
		}

		/// <summary>Called once, with the end time (1), since animations end at once.</summary>
		protected virtual void ApplyTransformation(float interpolatedTime, Transformation t)
		{
		}

		public virtual bool WillChangeBounds() => true;

		public virtual void Initialize(int width, int height, int parentWidth, int parentHeight)
		{
		}

		/// <summary>Leaves the view as the animation ends (for FillAfter).</summary>
		internal virtual void ApplyEnd(View view)
		{
		}

		public partial interface IAnimationListener : IJavaObject
		{
			void OnAnimationEnd(Animation animation);
			void OnAnimationRepeat(Animation animation);
			void OnAnimationStart(Animation animation);
		}

		public partial class AnimationStartEventArgs : EventArgs
		{
			public AnimationStartEventArgs(Animation animation)
			{
				Animation = animation;
			}

			public Animation Animation { get; }
		}

		public partial class AnimationEndEventArgs : EventArgs
		{
			public AnimationEndEventArgs(Animation animation)
			{
				Animation = animation;
			}

			public Animation Animation { get; }
		}

		public partial class AnimationRepeatEventArgs : EventArgs
		{
			public AnimationRepeatEventArgs(Animation animation)
			{
				Animation = animation;
			}

			public Animation Animation { get; }
		}
	}

	public enum RepeatMode
	{
		Restart = 1,
		Reverse = 2,
	}

	public enum Dimension
	{
		Absolute = 0,
		RelativeToSelf = 1,
		RelativeToParent = 2,
	}

	public partial class AlphaAnimation : Animation
	{
		public AlphaAnimation(float fromAlpha, float toAlpha)
		{
			FromAlpha = fromAlpha;
			ToAlpha = toAlpha;
		}

		public float FromAlpha { get; }

		public float ToAlpha { get; }

		internal override void ApplyEnd(View view) => view.Alpha = ToAlpha;
	}

	public partial class RotateAnimation : Animation
	{
		public RotateAnimation(float fromDegrees, float toDegrees)
		{
			FromDegrees = fromDegrees;
			ToDegrees = toDegrees;
		}

		/// <summary>
		/// The pivot is ignored here, unlike Android, which rotates around it.
		/// </summary>
		public RotateAnimation(float fromDegrees, float toDegrees, float pivotX, float pivotY) : this(fromDegrees, toDegrees)
		{
		}

		public RotateAnimation(float fromDegrees, float toDegrees, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue) : this(fromDegrees, toDegrees)
		{
		}

		public float FromDegrees { get; }

		public float ToDegrees { get; }

		internal override void ApplyEnd(View view) => view.Rotation = ToDegrees;
	}

	public partial class TranslateAnimation : Animation
	{
		public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta)
		{
			ToX = toXDelta;
			ToY = toYDelta;
		}

		public TranslateAnimation(Dimension fromXType, float fromXValue, Dimension toXType, float toXValue, Dimension fromYType, float fromYValue, Dimension toYType, float toYValue)
		{
			// Relative sizes give 0 here, unlike Android, which scales them by the view's or
			// parent's size.
			ToX = toXType == Dimension.Absolute ? toXValue : 0;
			ToY = toYType == Dimension.Absolute ? toYValue : 0;
		}

		public float ToX { get; }

		public float ToY { get; }

		internal override void ApplyEnd(View view)
		{
			view.TranslationX = ToX;
			view.TranslationY = ToY;
		}
	}

	public partial class ScaleAnimation : Animation
	{
		public ScaleAnimation(float fromX, float toX, float fromY, float toY)
		{
			ToX = toX;
			ToY = toY;
		}

		/// <summary>
		/// The pivot is ignored here, unlike Android, which scales around it.
		/// </summary>
		public ScaleAnimation(float fromX, float toX, float fromY, float toY, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue) : this(fromX, toX, fromY, toY)
		{
		}

		public float ToX { get; }

		public float ToY { get; }

		internal override void ApplyEnd(View view)
		{
			view.ScaleX = ToX;
			view.ScaleY = ToY;
		}
	}

	public partial class AnimationSet : Animation
	{
		readonly List<Animation> animations = new List<Animation>();

		public AnimationSet(bool shareInterpolator)
		{
		}

		public IList<Animation> Animations => animations;

		public void AddAnimation(Animation a) => animations.Add(a);

		internal override void ApplyEnd(View view)
		{
			foreach (var a in animations)
				a.ApplyEnd(view);
		}
	}

	public static partial class AnimationUtils
	{
		public static Animation LoadAnimation(Context context, int id)
		{
			if (id == Android.Resource.Animation.FadeIn)
				return new AlphaAnimation(0f, 1f) { Duration = 500 };
			if (id == Android.Resource.Animation.FadeOut)
				return new AlphaAnimation(1f, 0f) { Duration = 500 };
			return FromXml(ResourceFiles.LoadXml(context, id, "anim").Root);
		}

		static Animation FromXml(XElement e)
		{
			float F(string name, float def)
			{
				string v = ResourceFiles.Attr(e, name);
				if (v == null)
					return def;
				// "50%" and "50%p" are read as the plain number 50, unlike Android, which makes
				// them relative to the view or the parent.
				v = v.TrimEnd('%', 'p');
				return float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : def;
			}
			Animation a;
			switch (e.Name.LocalName)
			{
				case "alpha": a = new AlphaAnimation(F("fromAlpha", 1), F("toAlpha", 1)); break;
				case "rotate": a = new RotateAnimation(F("fromDegrees", 0), F("toDegrees", 0)); break;
				case "translate": a = new TranslateAnimation(F("fromXDelta", 0), F("toXDelta", 0), F("fromYDelta", 0), F("toYDelta", 0)); break;
				case "scale": a = new ScaleAnimation(F("fromXScale", 1), F("toXScale", 1), F("fromYScale", 1), F("toYScale", 1)); break;
				case "set":
					var set = new AnimationSet(true);
					foreach (var child in e.Elements())
						set.AddAnimation(FromXml(child));
					a = set;
					break;
				default: throw new Java.Lang.RuntimeException("Unknown animation name: " + e.Name.LocalName);
			}
			a.Duration = (long)F("duration", a is AnimationSet s && s.Animations.Count > 0 ? s.Animations.Max(x => x.Duration) : 0);
			a.StartOffset = (long)F("startOffset", 0);
			a.FillAfter = ResourceFiles.Attr(e, "fillAfter") == "true";
			// The value "infinite" fails to parse here and gives 0, while Android reads it as -1.
			a.RepeatCount = (int)F("repeatCount", 0);
			return a;
		}

		public static long CurrentAnimationTimeMillis() => Android.OS.SystemClock.UptimeMillis();
	}

	public partial interface IInterpolator : ITimeInterpolator
	{
	}

	public partial class LinearInterpolator : Java.Lang.Object, IInterpolator
	{
		public float GetInterpolation(float input) => input;
	}

	public partial class AccelerateInterpolator : Java.Lang.Object, IInterpolator
	{
		readonly float factor;

		public AccelerateInterpolator()
		{
			factor = 1f;
		}

		public AccelerateInterpolator(float factor)
		{
			this.factor = factor;
		}

		public float GetInterpolation(float input) => factor == 1f ? input * input : (float)Math.Pow(input, factor * 2);
	}

	public partial class DecelerateInterpolator : Java.Lang.Object, IInterpolator
	{
		public float GetInterpolation(float input) => 1f - (1f - input) * (1f - input);
	}

	public partial class AccelerateDecelerateInterpolator : Java.Lang.Object, IInterpolator
	{
		public float GetInterpolation(float input) => (float)(Math.Cos((input + 1) * Math.PI) / 2.0) + 0.5f;
	}

	public partial class Transformation : Java.Lang.Object
	{
		public float Alpha { get; set; } = 1f;
	}

	public partial class LayoutAnimationController : Java.Lang.Object
	{
		public LayoutAnimationController(Animation animation)
		{
			Animation = animation;
		}

		public Animation Animation { get; }
	}
}
