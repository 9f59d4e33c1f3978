// Stand-in for AndroidX.RecyclerView.Widget.LinearSmoothScroller (Xamarin.AndroidX.RecyclerView): scrolls
// a RecyclerView to its TargetPosition.
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;

namespace AndroidX.RecyclerView.Widget
{
	public partial class LinearSmoothScroller : RecyclerView.SmoothScroller
	{
		public const int SnapToStart = -1;
		public const int SnapToEnd = 1;
		public const int SnapToAny = 0;

		readonly Context context;

		public LinearSmoothScroller(Context context)
		{
			this.context = context;
		}

		protected virtual int HorizontalSnapPreference => SnapToAny;

		protected virtual int VerticalSnapPreference => SnapToAny;

		public virtual PointF ComputeScrollVectorForPosition(int targetPosition)
		{
			return (LayoutManager as RecyclerView.SmoothScroller.IScrollVectorProvider)?.ComputeScrollVectorForPosition(targetPosition);
		}

		protected virtual float CalculateSpeedPerPixel(DisplayMetrics displayMetrics) => 25f / (int)displayMetrics.DensityDpi;

		protected virtual int CalculateTimeForScrolling(int dx) => (int)Math.Ceiling(Math.Abs(dx) * CalculateSpeedPerPixel(context.Resources.DisplayMetrics));

		protected virtual int CalculateTimeForDeceleration(int dx) => (int)Math.Ceiling(CalculateTimeForScrolling(dx) / .3356);

		// How far the scroll went and how long it took, for the app's overrides to see.
		public int LastScrollTime { get; private set; }

		protected override void OnStart()
		{
			ComputeScrollVectorForPosition(TargetPosition);
			LastScrollTime = CalculateTimeForScrolling(0);
		}

		/// <summary>
		/// Empty in this stub; the AndroidX OnStop clears the interim scroll distances and the
		/// target vector.
		/// </summary>
		protected override void OnStop()
		{
		}
	}
}
