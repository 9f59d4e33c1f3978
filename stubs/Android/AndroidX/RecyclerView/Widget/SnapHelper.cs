// Stand-in for AndroidX.RecyclerView.Widget.SnapHelper (Xamarin.AndroidX.RecyclerView): snaps a
// RecyclerView's scroll to an item; attaching listens to the list's scrolling.
using System;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
	public abstract partial class SnapHelper : RecyclerView.OnFlingListener
	{
		RecyclerView recyclerView;
		readonly ScrollListener scrollListener;

		protected SnapHelper()
		{
			scrollListener = new ScrollListener(this);
		}

		/// <summary>
		/// Only the scroll listener is added here; AndroidX also installs the helper as the list's
		/// fling listener, throws if one is already set, and snaps at once.
		/// </summary>
		public void AttachToRecyclerView(RecyclerView recyclerView)
		{
			if (this.recyclerView == recyclerView)
				return;
			this.recyclerView?.RemoveOnScrollListener(scrollListener);
			this.recyclerView = recyclerView;
			recyclerView?.AddOnScrollListener(scrollListener);
		}

		public abstract int[] CalculateDistanceToFinalSnap(RecyclerView.LayoutManager layoutManager, View targetView);

		public abstract View FindSnapView(RecyclerView.LayoutManager layoutManager);

		public abstract int FindTargetSnapPosition(RecyclerView.LayoutManager layoutManager, int velocityX, int velocityY);

		public override bool OnFling(int velocityX, int velocityY)
		{
			var layoutManager = recyclerView?.GetLayoutManager();
			if (layoutManager == null)
				return false;
			var target = FindTargetSnapPosition(layoutManager, velocityX, velocityY);
			if (target == RecyclerView.NoPosition)
				return false;
			recyclerView.SmoothScrollToPosition(target);
			return true;
		}

		// When a scroll settles, the list moves by the distance the helper asks for.
		void SnapToTargetExistingView()
		{
			var layoutManager = recyclerView?.GetLayoutManager();
			if (layoutManager == null)
				return;
			var snapView = FindSnapView(layoutManager);
			if (snapView == null)
				return;
			var distance = CalculateDistanceToFinalSnap(layoutManager, snapView);
			if (distance != null && (distance[0] != 0 || distance[1] != 0))
				recyclerView.ScrollBy(distance[0], distance[1]);
		}

		sealed class ScrollListener : RecyclerView.OnScrollListener
		{
			readonly SnapHelper helper;
			bool scrolled;

			public ScrollListener(SnapHelper helper)
			{
				this.helper = helper;
			}

			public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
			{
				if (newState == RecyclerView.ScrollStateIdle && scrolled)
				{
					scrolled = false;
					helper.SnapToTargetExistingView();
				}
			}

			public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
			{
				if (dx != 0 || dy != 0)
					scrolled = true;
			}
		}
	}
}
