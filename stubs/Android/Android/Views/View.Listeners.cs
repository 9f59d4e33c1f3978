// Stand-in for Android.Views.View's nested listener interfaces and event argument types.
using System;
using Android.Runtime;

namespace Android.Views
{
	public partial class View
	{
		public partial interface IOnClickListener : IJavaObject
		{
			void OnClick(View v);
		}

		public partial interface IOnLongClickListener : IJavaObject
		{
			bool OnLongClick(View v);
		}

		public partial interface IOnTouchListener : IJavaObject
		{
			bool OnTouch(View v, MotionEvent e);
		}

		public partial interface IOnFocusChangeListener : IJavaObject
		{
			void OnFocusChange(View v, bool hasFocus);
		}

		public partial class LongClickEventArgs : EventArgs
		{
			public LongClickEventArgs(bool handled)
			{
				Handled = handled;
			}

			public bool Handled { get; set; }
		}

		public partial class TouchEventArgs : EventArgs
		{
			public TouchEventArgs(bool handled, MotionEvent e)
			{
				Handled = handled;
				Event = e;
			}

			public bool Handled { get; set; }

			public MotionEvent Event { get; }
		}

		public partial class FocusChangeEventArgs : EventArgs
		{
			public FocusChangeEventArgs(bool hasFocus)
			{
				HasFocus = hasFocus;
			}

			public bool HasFocus { get; }
		}

		public static partial class MeasureSpec
		{
			const int ModeShift = 30;
			const int ModeMask = 0x3 << ModeShift;

			public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int)mode & ModeMask);

			public static int GetSize(int measureSpec) => measureSpec & ~ModeMask;

			public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & ModeMask);
		}
	}

	public enum MeasureSpecMode
	{
		Unspecified = 0,
		Exactly = 1073741824,
		AtMost = -2147483648,
	}
}
