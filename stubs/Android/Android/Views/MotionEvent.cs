// Stand-in for Android.Views.MotionEvent: a touch event made by the host (action, position, time, and the view under the finger).
using System;

namespace Android.Views
{
	public sealed partial class MotionEvent : InputEvent
	{
		public MotionEvent(MotionEventActions action, float x, float y)
		{
			Action = action;
			ActionMasked = action;
			X = x;
			Y = y;
			RawX = x;
			RawY = y;
			EventTime = Android.OS.SystemClock.UptimeMillis();
			DownTime = EventTime;
		}

		public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new MotionEvent(action, x, y) { DownTime = downTime, EventTime = eventTime };

		public MotionEventActions Action { get; set; }

		public MotionEventActions ActionMasked { get; private set; }

		public int ActionIndex => 0;

		public float X { get; private set; }

		public float Y { get; private set; }

		public float GetX() => X;

		public float GetY() => Y;

		public float GetX(int pointerIndex) => X;

		public float GetY(int pointerIndex) => Y;

		public float RawX { get; private set; }

		public float RawY { get; private set; }

		public int PointerCount => 1;

		public long EventTime { get; private set; }

		public long DownTime { get; private set; }

		/// <summary>The view under the finger, which the host names (the stand-in's layouts are not the app's real ones).</summary>
		public View Under { get; set; }

		/// <summary>The event in a child's coordinates, as a view group hands it down.</summary>
		internal MotionEvent Offset(float dx, float dy) => new MotionEvent(Action, X + dx, Y + dy) { RawX = RawX, RawY = RawY, DownTime = DownTime, EventTime = EventTime, Under = Under };

		internal MotionEvent With(MotionEventActions action) => new MotionEvent(action, X, Y) { RawX = RawX, RawY = RawY, DownTime = DownTime, EventTime = EventTime, Under = Under };

		public void Recycle()
		{
		}
	}

	public abstract partial class InputEvent : Java.Lang.Object
	{
	}

	[Flags]
	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
		Move = 2,
		Cancel = 3,
		Outside = 4,
		PointerDown = 5,
		PointerUp = 6,
		HoverMove = 7,
		Scroll = 8,
		HoverEnter = 9,
		HoverExit = 10,
		Mask = 255,
		PointerIndexMask = 65280,
		PointerIndexShift = 8,
	}
}
