// Stand-in for the nested types of AndroidX.RecyclerView.Widget.RecyclerView (Xamarin.AndroidX.RecyclerView):
// Adapter, ViewHolder, LayoutManager, Recycler, State, LayoutParams, ItemDecoration, OnScrollListener,
// AdapterDataObserver, SmoothScroller and RecycledViewPool.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
	public partial class RecyclerView
	{
		public abstract partial class Adapter : Java.Lang.Object
		{
			readonly List<AdapterDataObserver> observers = new List<AdapterDataObserver>();

			protected Adapter()
			{
			}

			protected Adapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			public abstract int ItemCount { get; }

			/// <summary>
			/// A plain settable property here; AndroidX refuses to change stable ids while
			/// observers are registered and throws IllegalStateException.
			/// </summary>
			public bool HasStableIds { get; set; }

			public bool HasObservers => observers.Count > 0;

			public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

			public abstract void OnBindViewHolder(ViewHolder holder, int position);

			public virtual void OnBindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads)
			{
				OnBindViewHolder(holder, position);
			}

			public virtual int GetItemViewType(int position) => 0;

			public virtual long GetItemId(int position) => NoId;

			public virtual void OnViewRecycled(Java.Lang.Object holder)
			{
			}

			public virtual void OnViewAttachedToWindow(Java.Lang.Object holder)
			{
			}

			public virtual void OnViewDetachedFromWindow(Java.Lang.Object holder)
			{
			}

			public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView)
			{
			}

			public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView)
			{
			}

			public ViewHolder CreateViewHolder(ViewGroup parent, int viewType)
			{
				var holder = OnCreateViewHolder(parent, viewType);
				if (holder.ItemView.Parent != null)
					throw new InvalidOperationException("ViewHolder views must not be attached when created. Ensure that you are not passing 'true' to the attachToRoot parameter of LayoutInflater.inflate(..., boolean attachToRoot)");
				holder.ItemViewType = viewType;
				return holder;
			}

			public void BindViewHolder(ViewHolder holder, int position)
			{
				holder.position = position;
				if (HasStableIds)
					holder.ItemId = GetItemId(position);
				OnBindViewHolder(holder, position, new List<Java.Lang.Object>());
				holder.bound = true;
			}

			/// <summary>
			/// A repeated observer is ignored here, and removing one that is not registered does
			/// nothing; AndroidX throws IllegalStateException in both cases.
			/// </summary>
			public void RegisterAdapterDataObserver(AdapterDataObserver observer)
			{
				if (!observers.Contains(observer))
					observers.Add(observer);
			}

			public void UnregisterAdapterDataObserver(AdapterDataObserver observer) => observers.Remove(observer);

			public void NotifyDataSetChanged()
			{
				foreach (var o in observers.ToList())
					o.OnChanged();
			}

			public void NotifyItemChanged(int position) => NotifyItemRangeChanged(position, 1);

			public void NotifyItemChanged(int position, Java.Lang.Object payload) => NotifyItemRangeChanged(position, 1, payload);

			public void NotifyItemRangeChanged(int positionStart, int itemCount)
			{
				foreach (var o in observers.ToList())
					o.OnItemRangeChanged(positionStart, itemCount);
			}

			public void NotifyItemRangeChanged(int positionStart, int itemCount, Java.Lang.Object payload)
			{
				foreach (var o in observers.ToList())
					o.OnItemRangeChanged(positionStart, itemCount, payload);
			}

			public void NotifyItemInserted(int position) => NotifyItemRangeInserted(position, 1);

			public void NotifyItemRangeInserted(int positionStart, int itemCount)
			{
				foreach (var o in observers.ToList())
					o.OnItemRangeInserted(positionStart, itemCount);
			}

			public void NotifyItemRemoved(int position) => NotifyItemRangeRemoved(position, 1);

			public void NotifyItemRangeRemoved(int positionStart, int itemCount)
			{
				foreach (var o in observers.ToList())
					o.OnItemRangeRemoved(positionStart, itemCount);
			}

			public void NotifyItemMoved(int fromPosition, int toPosition)
			{
				foreach (var o in observers.ToList())
					o.OnItemRangeMoved(fromPosition, toPosition, 1);
			}
		}

		public abstract partial class ViewHolder : Java.Lang.Object
		{
			internal RecyclerView owner;
			internal int position = NoPosition;
			internal bool bound;

			protected ViewHolder(View itemView)
			{
				ItemView = itemView ?? throw new ArgumentNullException(nameof(itemView), "itemView may not be null");
			}

			protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			public View ItemView { get; }

			public int ItemViewType { get; internal set; }

			public long ItemId { get; internal set; } = NoId;

			public int AdapterPosition => owner == null ? NoPosition : position;

			/// <summary>
			/// Same as AdapterPosition in this stub; in AndroidX the binding and absolute positions
			/// differ when the adapter is nested in a ConcatAdapter.
			/// </summary>
			public int BindingAdapterPosition => AdapterPosition;

			public int AbsoluteAdapterPosition => AdapterPosition;

			public int LayoutPosition => position;

			public int Position => position;

			public bool IsRecyclable { get; private set; } = true;

			/// <summary>
			/// A plain flag here, while AndroidX counts the calls, so each false must be matched by
			/// a true before the holder is recyclable again.
			/// </summary>
			public void SetIsRecyclable(bool recyclable) => IsRecyclable = recyclable;
		}

		public abstract partial class AdapterDataObserver : Java.Lang.Object
		{
			public virtual void OnChanged()
			{
			}

			public virtual void OnItemRangeChanged(int positionStart, int itemCount)
			{
			}

			public virtual void OnItemRangeChanged(int positionStart, int itemCount, Java.Lang.Object payload) => OnItemRangeChanged(positionStart, itemCount);

			public virtual void OnItemRangeInserted(int positionStart, int itemCount)
			{
			}

			public virtual void OnItemRangeRemoved(int positionStart, int itemCount)
			{
			}

			public virtual void OnItemRangeMoved(int fromPosition, int toPosition, int itemCount)
			{
			}
		}

		public partial class State : Java.Lang.Object
		{
			public int ItemCount { get; internal set; }

			public int TargetScrollPosition { get; internal set; } = NoPosition;

			/// <summary>
			/// Fixed at false in this stub; AndroidX reports true during the pre-layout pass of
			/// predictive animations.
			/// </summary>
			public bool IsPreLayout => false;

			public bool WillRunPredictiveAnimations() => false;
		}

		// Hands out item views for positions: a holder already at that position, else one of the same
		// view type from the pool, else a new one from the adapter; bound when it is not yet bound there.
		public sealed partial class Recycler : Java.Lang.Object
		{
			readonly RecyclerView rv;
			internal readonly List<ViewHolder> scrap = new List<ViewHolder>();

			internal Recycler(RecyclerView rv)
			{
				this.rv = rv;
			}

			public View GetViewForPosition(int position) => GetHolderForPosition(position).ItemView;

			internal ViewHolder GetHolderForPosition(int position)
			{
				var adapter = rv.CurrentAdapter;
				// This stub throws IndexOutOfRangeException where AndroidX throws
				// IndexOutOfBoundsException.
				if (position < 0 || position >= adapter.ItemCount)
					throw new IndexOutOfRangeException("Invalid item position " + position + "(" + position + "). Item count:" + adapter.ItemCount);
				var type = adapter.GetItemViewType(position);
				var holder = scrap.FirstOrDefault(h => h.position == position && h.ItemViewType == type);
				if (holder != null)
					scrap.Remove(holder);
				else
				{
					holder = rv.TakeFromPool(type) ?? adapter.CreateViewHolder(rv, type);
					holder.bound = false;
				}
				if (!holder.bound)
					adapter.BindViewHolder(holder, position);
				return holder;
			}

			public void RecycleView(View view)
			{
				var holder = scrap.FirstOrDefault(h => h.ItemView == view) ?? rv.GetChildViewHolder(view);
				if (holder == null)
					return;
				scrap.Remove(holder);
				rv.attached.Remove(holder);
				rv.Recycle(holder);
			}

			public void Clear()
			{
				foreach (var holder in scrap.ToList())
					rv.Recycle(holder);
				scrap.Clear();
			}
		}

		public partial class RecycledViewPool : Java.Lang.Object
		{
			readonly Dictionary<int, List<ViewHolder>> holders = new Dictionary<int, List<ViewHolder>>();
			readonly Dictionary<int, int> max = new Dictionary<int, int>();

			public void Clear() => holders.Clear();

			/// <summary>
			/// Only the limit is stored; AndroidX also drops pooled holders above the new limit at
			/// once.
			/// </summary>
			public void SetMaxRecycledViews(int viewType, int max) => this.max[viewType] = max;

			public int GetRecycledViewCount(int viewType) => holders.TryGetValue(viewType, out var list) ? list.Count : 0;

			public ViewHolder GetRecycledView(int viewType)
			{
				if (!holders.TryGetValue(viewType, out var list) || list.Count == 0)
					return null;
				var holder = list[list.Count - 1];
				list.RemoveAt(list.Count - 1);
				return holder;
			}

			public void PutRecycledView(ViewHolder scrap)
			{
				if (!holders.TryGetValue(scrap.ItemViewType, out var list))
					holders[scrap.ItemViewType] = list = new List<ViewHolder>();
				if (list.Count >= (max.TryGetValue(scrap.ItemViewType, out var m) ? m : 5) || list.Contains(scrap))
					return;
				list.Add(scrap);
			}
		}

		public abstract partial class LayoutManager : Java.Lang.Object
		{
			internal RecyclerView recyclerView;

			protected LayoutManager()
			{
			}

			protected LayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			public int Width => recyclerView?.Width ?? 0;

			public int Height => recyclerView?.Height ?? 0;

			public int PaddingLeft => recyclerView?.PaddingLeft ?? 0;

			public int PaddingRight => recyclerView?.PaddingRight ?? 0;

			public int PaddingTop => recyclerView?.PaddingTop ?? 0;

			public int PaddingBottom => recyclerView?.PaddingBottom ?? 0;

			public int ChildCount => recyclerView?.attached.Count ?? 0;

			public int ItemCount => recyclerView?.CurrentAdapter?.ItemCount ?? 0;

			/// <summary>
			/// An index out of range throws here, whereas AndroidX returns null.
			/// </summary>
			public View GetChildAt(int index) => recyclerView?.attached[index].ItemView;

			public int GetPosition(View view) => recyclerView?.GetChildViewHolder(view)?.LayoutPosition ?? NoPosition;

			public virtual View FindViewByPosition(int position) => recyclerView?.FindViewHolderForLayoutPosition(position)?.ItemView;

			public bool IsSmoothScrolling { get; internal set; }

			public virtual bool CanScrollVertically() => false;

			public virtual bool CanScrollHorizontally() => false;

			public virtual bool SupportsPredictiveItemAnimations() => false;

			public void RequestLayout() => recyclerView?.RequestItemLayout();

			// Lays every item of the adapter out, in order, through the recycler.
			public virtual void OnLayoutChildren(Recycler recycler, State state)
			{
				// The AndroidX default lays nothing out and only logs that this method must be
				// overridden.
				recycler.scrap.AddRange(recyclerView.DetachAll());
				for (var position = 0; position < state.ItemCount; position++)
					recyclerView.AttachHolder(recycler.GetHolderForPosition(position));
				recycler.Clear();
			}

			public virtual void OnLayoutCompleted(State state)
			{
			}

			public virtual void ScrollToPosition(int position) => recyclerView?.ScrollToPositionInternal(position);

			public virtual void SmoothScrollToPosition(RecyclerView recyclerView, State state, int position)
			{
			}

			public void StartSmoothScroll(SmoothScroller smoothScroller)
			{
				if (recyclerView == null)
					return;
				smoothScroller.Start(recyclerView, this);
			}
		}

		public partial class LayoutParams : ViewGroup.MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height)
			{
			}

			public LayoutParams(ViewGroup.LayoutParams source) : base(source)
			{
			}
		}

		public abstract partial class ItemDecoration : Java.Lang.Object
		{
			public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state)
			{
				outRect.Set(0, 0, 0, 0);
			}

			public virtual void OnDraw(Canvas c, RecyclerView parent, State state)
			{
			}

			public virtual void OnDrawOver(Canvas c, RecyclerView parent, State state)
			{
			}
		}

		public abstract partial class OnScrollListener : Java.Lang.Object
		{
			public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy)
			{
			}

			public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState)
			{
			}
		}

		public abstract partial class SmoothScroller : Java.Lang.Object
		{
			RecyclerView recyclerView;

			public int TargetPosition { get; set; } = NoPosition;

			public bool IsRunning { get; private set; }

			public LayoutManager LayoutManager { get; private set; }

			public int ChildCount => LayoutManager?.ChildCount ?? 0;

			protected abstract void OnStart();

			protected abstract void OnStop();

			// The scroll runs to its end at once: the target item becomes the first one.
			internal void Start(RecyclerView recyclerView, LayoutManager layoutManager)
			{
				if (TargetPosition == NoPosition)
					throw new ArgumentException("Invalid target position");
				this.recyclerView = recyclerView;
				LayoutManager = layoutManager;
				IsRunning = true;
				layoutManager.IsSmoothScrolling = true;
				OnStart();
				recyclerView.RunSmoothScroll(this);
			}

			internal void Stopped()
			{
				if (!IsRunning)
					return;
				IsRunning = false;
				if (LayoutManager != null)
					LayoutManager.IsSmoothScrolling = false;
				OnStop();
				recyclerView = null;
			}

			public partial interface IScrollVectorProvider
			{
				PointF ComputeScrollVectorForPosition(int targetPosition);
			}
		}

		public abstract partial class OnFlingListener : Java.Lang.Object
		{
			public abstract bool OnFling(int velocityX, int velocityY);
		}
	}
}
