// Stand-in for Android.Views' GestureDetector, ScaleGestureDetector and OrientationEventListener: the touch
// events the host makes are turned into down/tap/double-tap/scroll/fling calls (one finger: no pinch here).
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	public partial class GestureDetector : Java.Lang.Object
	{
		const int TouchSlop = 24;
		const int DoubleTapTimeout = 300;
		readonly IOnGestureListener listener;
		IOnDoubleTapListener doubleTapListener;
		MotionEvent down;
		MotionEvent previous;
		MotionEvent lastUp;
		bool scrolling;
		int taps;

		public GestureDetector(Context context, IOnGestureListener listener)
		{
			this.listener = listener;
			doubleTapListener = listener as IOnDoubleTapListener;
		}

		/// <summary>
		/// OnTouchEvent calls neither OnLongPress nor OnShowPress, whatever this is set to; Android
		/// calls them after press timeouts.
		/// </summary>
		public bool IsLongpressEnabled { get; set; } = true;

		public void SetOnDoubleTapListener(IOnDoubleTapListener onDoubleTapListener) => doubleTapListener = onDoubleTapListener;

		public bool OnTouchEvent(MotionEvent e)
		{
			bool handled = false;
			switch (e.Action)
			{
				case MotionEventActions.Down:
					if (doubleTapListener != null && lastUp != null && e.EventTime - lastUp.EventTime <= DoubleTapTimeout && Near(lastUp, e))
					{
						handled |= doubleTapListener.OnDoubleTap(down);
						handled |= doubleTapListener.OnDoubleTapEvent(e);
						taps = 2;
					}
					else
						taps = 1;
					down = e;
					previous = e;
					scrolling = false;
					handled |= listener.OnDown(e);
					break;
				case MotionEventActions.Move:
					if (down == null)
						break;
					if (!scrolling && !Near(down, e))
						scrolling = true;
					if (scrolling)
						handled |= listener.OnScroll(down, e, previous.X - e.X, previous.Y - e.Y);
					previous = e;
					break;
				case MotionEventActions.Up:
					if (down == null)
						break;
					if (taps == 2 && doubleTapListener != null)
						handled |= doubleTapListener.OnDoubleTapEvent(e);
					else if (!scrolling)
					{
						handled |= listener.OnSingleTapUp(e);
						if (doubleTapListener != null)
						{
							var tap = down;
							Android.OS.Handler.PostToMain(() =>
							{
								if (lastUp == e && taps == 1)
									doubleTapListener.OnSingleTapConfirmed(tap);
							}, DoubleTapTimeout);
						}
					}
					else
					{
						// Velocity comes only from the last two events, in pixels per second, with
						// a fixed threshold of 50. Android tracks velocity over the whole gesture
						// and uses the device's minimum fling velocity.
						float dt = Math.Max(1, e.EventTime - previous.EventTime) / 1000f;
						float vx = (e.X - previous.X) / dt, vy = (e.Y - previous.Y) / dt;
						if (Math.Abs(vx) > 50 || Math.Abs(vy) > 50)
							handled |= listener.OnFling(down, e, vx, vy);
					}
					lastUp = e;
					break;
				case MotionEventActions.Cancel:
					down = null;
					scrolling = false;
					break;
			}
			return handled;
		}

		static bool Near(MotionEvent a, MotionEvent b) => Math.Abs(a.X - b.X) <= TouchSlop && Math.Abs(a.Y - b.Y) <= TouchSlop;

		public partial interface IOnGestureListener : IJavaObject
		{
			bool OnDown(MotionEvent e);
			bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
			void OnLongPress(MotionEvent e);
			bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
			void OnShowPress(MotionEvent e);
			bool OnSingleTapUp(MotionEvent e);
		}

		public partial interface IOnDoubleTapListener : IJavaObject
		{
			bool OnDoubleTap(MotionEvent e);
			bool OnDoubleTapEvent(MotionEvent e);
			bool OnSingleTapConfirmed(MotionEvent e);
		}
	}

	public partial class ScaleGestureDetector : Java.Lang.Object
	{
		readonly IOnScaleGestureListener listener;

		public ScaleGestureDetector(Context context, IOnScaleGestureListener listener)
		{
			this.listener = listener;
		}

		/// <summary>Pinches need two fingers; the host's touches are single, so no scale gesture starts.</summary>
		public bool IsInProgress => false;

		public float ScaleFactor => 1f;

		public float FocusX { get; private set; }

		public float FocusY { get; private set; }

		public bool OnTouchEvent(MotionEvent e)
		{
			FocusX = e.X;
			FocusY = e.Y;
			return true;
		}

		public partial interface IOnScaleGestureListener : IJavaObject
		{
			bool OnScale(ScaleGestureDetector detector);
			bool OnScaleBegin(ScaleGestureDetector detector);
			void OnScaleEnd(ScaleGestureDetector detector);
		}
	}

	public abstract partial class OrientationEventListener : Java.Lang.Object
	{
		public const int OrientationUnknown = -1;

		protected OrientationEventListener(Context context)
		{
			Context = context;
		}

		protected OrientationEventListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		protected Context Context { get; }

		public bool Enabled { get; private set; }

		public bool CanDetectOrientation() => true;

		/// <summary>
		/// This only sets the flag; no sensor is registered here, unlike Android.
		/// </summary>
		public void Enable() => Enabled = true;

		public void Disable() => Enabled = false;

		public abstract void OnOrientationChanged(int orientation);
	}
}
