// Stand-in for AndroidX.Core.Widget.NestedScrollView (Xamarin.AndroidX.Core): a FrameLayout that scrolls
// its one child; the scroll position is kept (nothing is drawn).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace AndroidX.Core.Widget
{
	public partial class NestedScrollView : FrameLayout
	{
		public NestedScrollView(Context context) : base(context)
		{
		}

		public NestedScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public NestedScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
		}

		protected NestedScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public bool SmoothScrollingEnabled { get; set; } = true;

		public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);

		public void SmoothScrollBy(int dx, int dy) => ScrollBy(dx, dy);
	}
}
