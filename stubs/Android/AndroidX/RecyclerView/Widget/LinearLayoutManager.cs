// Stand-in for AndroidX.RecyclerView.Widget.LinearLayoutManager (Xamarin.AndroidX.RecyclerView): lays the
// items out in one row or column; every laid-out item counts as on screen.
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;

namespace AndroidX.RecyclerView.Widget
{
	public partial class LinearLayoutManager : RecyclerView.LayoutManager, RecyclerView.SmoothScroller.IScrollVectorProvider
	{
		public const int Horizontal = RecyclerView.Horizontal;
		public const int Vertical = RecyclerView.Vertical;
		public const int InvalidOffset = int.MinValue;

		readonly Context context;

		public LinearLayoutManager(Context context) : this(context, Vertical, false)
		{
		}

		public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
		{
			this.context = context;
			Orientation = orientation;
			ReverseLayout = reverseLayout;
		}

		public LinearLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context)
		{
		}

		protected LinearLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public virtual int Orientation { get; set; }

		public virtual bool ReverseLayout { get; set; }

		public virtual bool StackFromEnd { get; set; }

		public override bool CanScrollHorizontally() => Orientation == Horizontal;

		public override bool CanScrollVertically() => Orientation == Vertical;

		int First => ItemCount == 0 ? RecyclerView.NoPosition : Math.Min(recyclerView?.FirstPosition ?? 0, ItemCount - 1);

		/// <summary>
		/// Last is always the final item, whatever fits on screen, while AndroidX reports only the
		/// laid-out, visible children.
		/// </summary>
		int Last => ItemCount == 0 ? RecyclerView.NoPosition : ItemCount - 1;

		public int FindFirstVisibleItemPosition() => First;

		public int FindFirstCompletelyVisibleItemPosition() => First;

		public int FindLastVisibleItemPosition() => Last;

		public int FindLastCompletelyVisibleItemPosition() => Last;

		/// <summary>
		/// The offset is ignored here, whereas AndroidX places the item that distance from the
		/// start edge.
		/// </summary>
		public void ScrollToPositionWithOffset(int position, int offset) => ScrollToPosition(position);

		public virtual PointF ComputeScrollVectorForPosition(int targetPosition)
		{
			if (ChildCount == 0)
				return null;
			var firstChildPos = GetPosition(GetChildAt(0));
			var direction = targetPosition < firstChildPos != ReverseLayout ? -1 : 1;
			return Orientation == Horizontal ? new PointF(direction, 0) : new PointF(0, direction);
		}

		public override void SmoothScrollToPosition(RecyclerView recyclerView, RecyclerView.State state, int position)
		{
			var scroller = new LinearSmoothScroller(recyclerView.Context);
			scroller.TargetPosition = position;
			StartSmoothScroll(scroller);
		}
	}
}
