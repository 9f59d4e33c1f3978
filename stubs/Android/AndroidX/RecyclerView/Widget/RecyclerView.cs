// Stand-in for AndroidX.RecyclerView.Widget.RecyclerView (Xamarin.AndroidX.RecyclerView): a list view
// that asks its Adapter for the item count, view types and view holders, binds one holder per item and
// keeps the item views as its children. Its LayoutManager lays out every item (nothing is drawn, so
// every item counts as on screen); the Notify* calls of the adapter rebind the items they name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
	public partial class RecyclerView : ViewGroup
	{
		public const int NoPosition = -1;
		public const int Horizontal = 0;
		public const int Vertical = 1;
		public const int InvalidType = -1;
		public const long NoId = -1;
		public const int ScrollStateIdle = 0;
		public const int ScrollStateDragging = 1;
		public const int ScrollStateSettling = 2;

		Adapter adapter;
		LayoutManager layout;
		readonly DataObserver observer;
		readonly List<ItemDecoration> decorations = new List<ItemDecoration>();
		readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();
		readonly RecycledViewPool pool = new RecycledViewPool();
		// The holders laid out, in position order.
		internal readonly List<ViewHolder> attached = new List<ViewHolder>();
		bool layoutPosted;
		int scrollOffsetX;
		int scrollOffsetY;

		public RecyclerView(Context context) : base(context)
		{
			observer = new DataObserver(this);
		}

		public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			observer = new DataObserver(this);
		}

		public RecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			observer = new DataObserver(this);
		}

		protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			observer = new DataObserver(this);
		}

		public bool IsComputingLayout { get; private set; }

		public int ScrollState { get; private set; }

		public bool HasFixedSize { get; private set; }

		public void SetHasFixedSize(bool hasFixedSize) => HasFixedSize = hasFixedSize;

		public Adapter GetAdapter() => adapter;

		public virtual void SetAdapter(Adapter adapter)
		{
			if (this.adapter != null)
			{
				this.adapter.UnregisterAdapterDataObserver(observer);
				this.adapter.OnDetachedFromRecyclerView(this);
			}
			RecycleAll();
			pool.Clear();
			this.adapter = adapter;
			if (adapter != null)
			{
				adapter.RegisterAdapterDataObserver(observer);
				adapter.OnAttachedToRecyclerView(this);
			}
			RequestItemLayout();
		}

		public LayoutManager GetLayoutManager() => layout;

		public virtual void SetLayoutManager(LayoutManager layout)
		{
			if (this.layout == layout)
				return;
			RecycleAll();
			if (this.layout != null)
				this.layout.recyclerView = null;
			this.layout = layout;
			if (layout != null)
			{
				if (layout.recyclerView != null)
					throw new ArgumentException("LayoutManager " + layout + " is already attached to a RecyclerView");
				layout.recyclerView = this;
			}
			RequestItemLayout();
		}

		public RecycledViewPool GetRecycledViewPool() => pool;

		public void AddItemDecoration(ItemDecoration decor)
		{
			decorations.Add(decor);
			RequestItemLayout();
		}

		public void AddItemDecoration(ItemDecoration decor, int index)
		{
			// No in-layout check here; AndroidX throws IllegalStateException when a decoration is
			// added during a layout or scroll.
			decorations.Insert(index < 0 ? decorations.Count : index, decor);
			RequestItemLayout();
		}

		public void RemoveItemDecoration(ItemDecoration decor)
		{
			decorations.Remove(decor);
			RequestItemLayout();
		}

		public int ItemDecorationCount => decorations.Count;

		public void AddOnScrollListener(OnScrollListener listener) => scrollListeners.Add(listener);

		public void RemoveOnScrollListener(OnScrollListener listener) => scrollListeners.Remove(listener);

		public void ClearOnScrollListeners() => scrollListeners.Clear();

		/// <summary>
		/// Returns null for a view that is not a laid-out item; AndroidX throws
		/// IllegalArgumentException when the view is not a direct child.
		/// </summary>
		public ViewHolder GetChildViewHolder(View child)
		{
			return attached.FirstOrDefault(h => h.ItemView == child);
		}

		public int GetChildAdapterPosition(View child) => GetChildViewHolder(child)?.AdapterPosition ?? NoPosition;

		public int GetChildLayoutPosition(View child) => GetChildViewHolder(child)?.LayoutPosition ?? NoPosition;

		public ViewHolder FindViewHolderForLayoutPosition(int position) => attached.FirstOrDefault(h => h.position == position);

		public ViewHolder FindViewHolderForAdapterPosition(int position) => attached.FirstOrDefault(h => h.position == position);

		public ViewHolder FindContainingViewHolder(View view)
		{
			while (view != null)
			{
				if (view.Parent == this)
					return GetChildViewHolder(view);
				view = view.Parent as View;
			}
			return null;
		}

		// The first item on screen: scrolling moves it; the list is not measured, so the rest follow it.
		internal int FirstPosition { get; private set; }

		public virtual void ScrollToPosition(int position)
		{
			StopScroll();
			if (layout == null)
				return;
			layout.ScrollToPosition(position);
		}

		internal void ScrollToPositionInternal(int position)
		{
			var count = adapter?.ItemCount ?? 0;
			var target = Math.Max(0, Math.Min(position, count - 1));
			FirstPosition = target;
			RequestItemLayout();
		}

		public virtual void SmoothScrollToPosition(int position)
		{
			if (layout == null)
				return;
			layout.SmoothScrollToPosition(this, CreateState(), position);
		}

		/// <summary>
		/// Only the scroll state is reset here; AndroidX also stops the running smooth scroller.
		/// </summary>
		public virtual void StopScroll()
		{
			SetScrollState(ScrollStateIdle);
		}

		public override void ScrollBy(int x, int y)
		{
			if (layout == null)
				return;
			// Unlike AndroidX, where the layout manager consumes the scroll and stops at the end
			// of the content, no item moves here and the offsets stop only at zero.
			var dx = layout.CanScrollHorizontally() ? x : 0;
			var dy = layout.CanScrollVertically() ? y : 0;
			if (dx == 0 && dy == 0)
				return;
			scrollOffsetX = Math.Max(0, scrollOffsetX + dx);
			scrollOffsetY = Math.Max(0, scrollOffsetY + dy);
			DispatchOnScrolled(dx, dy);
		}

		/// <summary>
		/// Applied at once here, with no settling state; AndroidX animates the scroll over frames.
		/// </summary>
		public virtual void SmoothScrollBy(int dx, int dy) => ScrollBy(dx, dy);

		public int ComputeVerticalScrollOffset() => scrollOffsetY;

		public int ComputeHorizontalScrollOffset() => scrollOffsetX;

		// The height of all the items laid out (every item is), at least the list's own height.
		public int ComputeVerticalScrollRange()
		{
			var total = PaddingTop + PaddingBottom;
			foreach (var holder in attached)
				total += holder.ItemView.Height;
			return Math.Max(total, ComputeVerticalScrollExtent());
		}

		public int ComputeVerticalScrollExtent() => Height;

		// Every item is laid out and counts as on screen, so there is nothing further to scroll to.
		public virtual bool CanScrollVertically(int direction)
		{
			if (layout == null || !layout.CanScrollVertically())
				return false;
			return direction < 0 ? FirstPosition > 0 || scrollOffsetY > 0 : false;
		}

		public virtual bool CanScrollHorizontally(int direction)
		{
			if (layout == null || !layout.CanScrollHorizontally())
				return false;
			return direction < 0 ? FirstPosition > 0 || scrollOffsetX > 0 : false;
		}

		public virtual void OnScrolled(int dx, int dy)
		{
		}

		public virtual void OnScrollStateChanged(int state)
		{
		}

		void SetScrollState(int state)
		{
			if (ScrollState == state)
				return;
			ScrollState = state;
			OnScrollStateChanged(state);
			foreach (var listener in scrollListeners.ToList())
				listener.OnScrollStateChanged(this, state);
		}

		internal void DispatchOnScrolled(int dx, int dy)
		{
			OnScrolled(dx, dy);
			foreach (var listener in scrollListeners.ToList())
				listener.OnScrolled(this, dx, dy);
			if (dx == 0 && dy == 0 || !NestedScrollingEnabled)
				return;
			// Only a CoordinatorLayout ancestor gets the scroll here; AndroidX dispatches nested
			// scrolling to the nearest nested-scrolling parent.
			for (var parent = Parent; parent != null; parent = (parent as View)?.Parent)
			{
				if (parent is AndroidX.CoordinatorLayout.Widget.CoordinatorLayout coordinator)
				{
					coordinator.DispatchNestedScroll(this, dx, dy);
					break;
				}
			}
		}

		public bool NestedScrollingEnabled { get; set; } = true;

		internal void RunSmoothScroll(SmoothScroller scroller)
		{
			var from = FirstPosition;
			SetScrollState(ScrollStateSettling);
			ScrollToPositionInternal(scroller.TargetPosition);
			LayoutItems();
			var delta = FirstPosition - from;
			var vertical = layout.CanScrollVertically();
			DispatchOnScrolled(vertical ? 0 : delta, vertical ? delta : 0);
			SetScrollState(ScrollStateIdle);
			scroller.Stopped();
		}

		// Layout is done on the UI thread after the current message, as Android lays out on the next
		// frame; without a UI thread it is done at once.
		internal void RequestItemLayout()
		{
			if (layoutPosted)
				return;
			var context = SynchronizationContext.Current;
			if (context == null)
			{
				LayoutItems();
				return;
			}
			layoutPosted = true;
			context.Post(_ =>
			{
				if (layoutPosted)
					LayoutItems();
			}, null);
		}

		// Lays the adapter's items out now: the layout manager fills the list through the Recycler.
		public void LayoutItems()
		{
			layoutPosted = false;
			if (IsComputingLayout)
				return;
			if (adapter == null || layout == null)
			{
				RecycleAll();
				return;
			}
			IsComputingLayout = true;
			try
			{
				var state = CreateState();
				layout.OnLayoutChildren(new Recycler(this), state);
				layout.OnLayoutCompleted(state);
			}
			finally
			{
				IsComputingLayout = false;
			}
			DispatchOnScrolled(0, 0);
		}

		internal virtual State CreateState() => new State { ItemCount = adapter?.ItemCount ?? 0 };

		internal Adapter CurrentAdapter => adapter;

		internal void AttachHolder(ViewHolder holder)
		{
			holder.owner = this;
			attached.Add(holder);
			var outRect = new Rect();
			foreach (var decoration in decorations)
				decoration.GetItemOffsets(outRect, holder.ItemView, this, CreateState());
			if (holder.ItemView.Parent is ViewGroup oldParent && oldParent != this)
				oldParent.RemoveView(holder.ItemView);
			if (holder.ItemView.Parent == null)
				AddView(holder.ItemView);
			adapter?.OnViewAttachedToWindow(holder);
		}

		internal List<ViewHolder> DetachAll()
		{
			var holders = attached.ToList();
			attached.Clear();
			foreach (var holder in holders)
			{
				adapter?.OnViewDetachedFromWindow(holder);
				RemoveView(holder.ItemView);
			}
			return holders;
		}

		internal void Recycle(ViewHolder holder)
		{
			if (holder.ItemView.Parent == this)
				RemoveView(holder.ItemView);
			holder.owner = null;
			holder.position = NoPosition;
			holder.bound = false;
			adapter?.OnViewRecycled(holder);
			if (holder.IsRecyclable)
				pool.PutRecycledView(holder);
		}

		void RecycleAll()
		{
			foreach (var holder in DetachAll())
				Recycle(holder);
			FirstPosition = 0;
		}

		internal ViewHolder TakeFromPool(int viewType) => pool.GetRecycledView(viewType);

		// What the adapter reports changes the holders laid out: positions move at once and the
		// holders named are bound again at the next layout.
		sealed class DataObserver : AdapterDataObserver
		{
			readonly RecyclerView rv;

			public DataObserver(RecyclerView rv)
			{
				this.rv = rv;
			}

			// As on Android, the adapter may not report changes while the list is being laid out.
			void AssertNotInLayout()
			{
				if (rv.IsComputingLayout)
					throw new Java.Lang.IllegalStateException("Cannot call this method while RecyclerView is computing a layout or scrolling " + rv);
			}

			public override void OnChanged()
			{
				AssertNotInLayout();
				foreach (var holder in rv.attached)
					holder.bound = false;
				rv.RequestItemLayout();
			}

			public override void OnItemRangeChanged(int positionStart, int itemCount)
			{
				AssertNotInLayout();
				foreach (var holder in rv.attached)
					if (holder.position >= positionStart && holder.position < positionStart + itemCount)
						holder.bound = false;
				rv.RequestItemLayout();
			}

			public override void OnItemRangeChanged(int positionStart, int itemCount, Java.Lang.Object payload) => OnItemRangeChanged(positionStart, itemCount);

			public override void OnItemRangeInserted(int positionStart, int itemCount)
			{
				AssertNotInLayout();
				foreach (var holder in rv.attached)
					if (holder.position >= positionStart)
						holder.position += itemCount;
				rv.RequestItemLayout();
			}

			public override void OnItemRangeRemoved(int positionStart, int itemCount)
			{
				AssertNotInLayout();
				foreach (var holder in rv.attached.ToList())
				{
					if (holder.position >= positionStart + itemCount)
						holder.position -= itemCount;
					else if (holder.position >= positionStart)
					{
						rv.attached.Remove(holder);
						rv.Recycle(holder);
					}
				}
				rv.RequestItemLayout();
			}

			public override void OnItemRangeMoved(int fromPosition, int toPosition, int itemCount)
			{
				AssertNotInLayout();
				foreach (var holder in rv.attached)
				{
					var p = holder.position;
					if (p >= fromPosition && p < fromPosition + itemCount)
						holder.position = toPosition + (p - fromPosition);
					else if (fromPosition < toPosition && p >= fromPosition + itemCount && p < toPosition + itemCount)
						holder.position -= itemCount;
					else if (fromPosition > toPosition && p >= toPosition && p < fromPosition)
						holder.position += itemCount;
				}
				rv.RequestItemLayout();
			}
		}
	}
}
