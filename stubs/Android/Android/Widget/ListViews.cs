// Stand-in for Android.Widget's adapter views (AdapterView, AbsListView, ListView, ExpandableListView, Spinner):
// the view asks its adapter for every item view (all items are "on screen"), keeps the checked/selected
// position, and the host taps an item through PerformItemClick (or a group/child of an expandable list); as on
// Android, a list's headers come first in the item positions and a touch on a row is a click on its item.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public abstract partial class AdapterView : ViewGroup
	{
		public const int InvalidPosition = -1;
		IOnItemClickListener itemClickListener;
		IOnItemSelectedListener itemSelectedListener;

		protected AdapterView(Context context) : base(context)
		{
		}

		protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public View EmptyView { get; set; }

		public abstract int Count { get; }

		public abstract int FirstVisiblePosition { get; }

		public abstract int LastVisiblePosition { get; }

		public virtual int SelectedItemPosition { get; protected set; } = InvalidPosition;

		public event EventHandler<ItemClickEventArgs> ItemClick;

		public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

		public event EventHandler<ItemSelectedEventArgs> ItemSelected;

		public event EventHandler<NothingSelectedEventArgs> NothingSelected;

		public IOnItemClickListener OnItemClickListener
		{
			get => itemClickListener;
			set => itemClickListener = value;
		}

		public IOnItemSelectedListener OnItemSelectedListener
		{
			get => itemSelectedListener;
			set => itemSelectedListener = value;
		}

		public void SetOnItemClickListener(IOnItemClickListener listener) => itemClickListener = listener;

		public void SetOnItemSelectedListener(IOnItemSelectedListener listener) => itemSelectedListener = listener;

		/// <summary>A tap on the item at position (what the host calls).</summary>
		public virtual bool PerformItemClick(View view, int position, long id)
		{
			bool handled = false;
			if (itemClickListener != null)
			{
				itemClickListener.OnItemClick(this, view, position, id);
				handled = true;
			}
			if (ItemClick != null)
			{
				ItemClick(this, new ItemClickEventArgs(this, view, position, id));
				handled = true;
			}
			return handled;
		}

		public bool PerformItemLongClick(View view, int position, long id)
		{
			var args = new ItemLongClickEventArgs(true, this, view, position, id);
			ItemLongClick?.Invoke(this, args);
			return ItemLongClick != null && args.Handled;
		}

		protected void FireItemSelected(View view, int position, long id)
		{
			if (position == InvalidPosition)
			{
				itemSelectedListener?.OnNothingSelected(this);
				NothingSelected?.Invoke(this, new NothingSelectedEventArgs(this));
				return;
			}
			itemSelectedListener?.OnItemSelected(this, view, position, id);
			ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, view, position, id));
		}

		public partial interface IOnItemClickListener : IJavaObject
		{
			void OnItemClick(AdapterView parent, View view, int position, long id);
		}

		public partial interface IOnItemSelectedListener : IJavaObject
		{
			void OnItemSelected(AdapterView parent, View view, int position, long id);
			void OnNothingSelected(AdapterView parent);
		}

		public partial class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
			{
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		public partial class ItemLongClickEventArgs : EventArgs
		{
			public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id)
			{
				Handled = handled;
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public bool Handled { get; set; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		public partial class ItemSelectedEventArgs : EventArgs
		{
			public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
			{
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		public partial class NothingSelectedEventArgs : EventArgs
		{
			public NothingSelectedEventArgs(AdapterView parent)
			{
				Parent = parent;
			}

			public AdapterView Parent { get; }
		}
	}

	public abstract partial class AdapterView<T> : AdapterView where T : class, IAdapter
	{
		T adapter;
		DataSetObserver observer;

		protected AdapterView(Context context) : base(context)
		{
		}

		protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public virtual T Adapter
		{
			get => adapter;
			set
			{
				if (adapter != null && observer != null)
					adapter.UnregisterDataSetObserver(observer);
				adapter = value;
				if (adapter != null)
					adapter.RegisterDataSetObserver(observer ??= new ActionDataSetObserver(Populate));
				Populate();
			}
		}

		public override int Count => adapter?.Count ?? 0;

		public override int FirstVisiblePosition => Count == 0 ? InvalidPosition : 0;

		public override int LastVisiblePosition => Count - 1;

		public Java.Lang.Object GetItemAtPosition(int position) => adapter == null || position < HeaderCount ? null : adapter.GetItem(position - HeaderCount);

		public long GetItemIdAtPosition(int position) => adapter == null || position < HeaderCount ? InvalidPosition : adapter.GetItemId(position - HeaderCount);

		public Java.Lang.Object SelectedItem => GetItemAtPosition(SelectedItemPosition);

		/// <summary>Asks the adapter for all its item views again (as when data changes).</summary>
		protected virtual void Populate()
		{
			var old = Enumerable.Range(0, ChildCount).Select(GetChildAt).Where(c => !IsFixed(c)).ToList();
			foreach (var child in old)
				RemoveView(child);
			int index = HeaderCount;
			for (int i = 0; i < Count; i++)
			{
				var view = adapter.GetView(i, null, this);
				if (view == null)
					continue;
				if (view.Parent is ViewGroup p)
					p.RemoveView(view);
				ItemPositions[view] = HeaderCount + i;
				AddView(view, index++);
			}
			if (EmptyView != null)
				EmptyView.Visibility = Count == 0 ? ViewStates.Visible : ViewStates.Gone;
		}

		internal readonly Dictionary<View, int> ItemPositions = new Dictionary<View, int>();

		internal virtual int HeaderCount => 0;

		internal virtual bool IsFixed(View child) => false;

		/// <summary>The item view shown for a position (null if none).</summary>
		public View GetItemView(int position) => ItemPositions.Where(p => p.Value == position && p.Key.Parent == this).Select(p => p.Key).FirstOrDefault();

		public virtual int GetPositionForView(View view)
		{
			for (View v = view; v != null; v = v.Parent as View)
				if (v.Parent == this && ItemPositions.TryGetValue(v, out int position))
					return position;
			return InvalidPosition;
		}

		/// <summary>Taps the item at position: its view is passed to the click listeners.</summary>
		public virtual bool TapItem(int position) => PerformItemClick(GetItemView(position), position, GetItemIdAtPosition(position));
	}

	public abstract partial class AbsListView : AdapterView<IListAdapter>
	{
		protected AbsListView(Context context) : base(context)
		{
		}

		protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			// multipleChoiceModal is not matched here, so it leaves ChoiceMode at None. Android's
			// choiceMode attribute sets MultipleModal for it.
			switch (LayoutAttributes.Get(attrs, "choiceMode"))
			{
				case "singleChoice": ChoiceMode = ChoiceMode.Single; break;
				case "multipleChoice": ChoiceMode = ChoiceMode.Multiple; break;
			}
		}

		protected AbsListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		readonly HashSet<int> checkedPositions = new HashSet<int>();

		public ChoiceMode ChoiceMode { get; set; }

		public int CheckedItemPosition => ChoiceMode == ChoiceMode.Single && checkedPositions.Count == 1 ? checkedPositions.First() : InvalidPosition;

		public int CheckedItemCount => checkedPositions.Count;

		public bool IsItemChecked(int position) => checkedPositions.Contains(position);

		public void SetItemChecked(int position, bool value)
		{
			if (ChoiceMode == ChoiceMode.None)
				return;
			if (value && ChoiceMode == ChoiceMode.Single)
				checkedPositions.Clear();
			if (value)
				checkedPositions.Add(position);
			else
				checkedPositions.Remove(position);
			// As Android's layout after it: every shown row takes its checked state (a checkable row) or activated state.
			foreach (var item in ItemPositions.Where(p => p.Key.Parent == this))
				if (item.Key is ICheckable c)
					c.Checked = IsItemChecked(item.Value);
				else
					item.Key.Activated = IsItemChecked(item.Value);
		}

		public void ClearChoices() => checkedPositions.Clear();

		// The view a finger went down on.
		View touched;

		/// <summary>As Android: a touch on a row that none of its views takes is a click on its item, if that item is enabled.</summary>
		public override bool OnTouchEvent(MotionEvent e)
		{
			if (e.Action == MotionEventActions.Down)
				touched = e.Under;
			else if (e.Action == MotionEventActions.Up && GetPositionForView(touched) is int position && position != InvalidPosition && IsItemEnabled(position))
				TapItem(position);
			return true;
		}

		/// <summary>As a finger: a row whose item isn't enabled does nothing.</summary>
		public override bool TapItem(int position) => IsItemEnabled(position) && base.TapItem(position);

		internal virtual bool IsItemEnabled(int position) => Adapter.IsEnabled(position);

		public override bool PerformItemClick(View view, int position, long id)
		{
			if (ChoiceMode == ChoiceMode.Single)
				SetItemChecked(position, true);
			else if (ChoiceMode == ChoiceMode.Multiple)
				SetItemChecked(position, !IsItemChecked(position));
			return base.PerformItemClick(view, position, id);
		}

		public bool SmoothScrollbarEnabled { get; set; } = true;

		public bool FastScrollEnabled { get; set; }

		public bool ScrollingCacheEnabled { get; set; }

		public Drawable Selector { get; set; }

		public void SetSelector(int resID) => Selector = Resources.GetDrawable(resID);

		public virtual void SetSelection(int position) => SelectedItemPosition = position;

		/// <summary>
		/// In this stub this changes SelectedItemPosition, and so does the next method. Android's
		/// smooth scrolls only move the list.
		/// </summary>
		public void SmoothScrollToPosition(int position) => SetSelection(position);

		public void SmoothScrollToPositionFromTop(int position, int offset) => SetSelection(position);

		public event EventHandler<ScrollEventArgs> Scroll;

		/// <summary>
		/// This stub never raises this event and never calls the scroll listener's
		/// OnScrollStateChanged. Android reports idle, touch-scroll and fling states.
		/// </summary>
		public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;

		IOnScrollListener scrollListener;

		public void SetOnScrollListener(IOnScrollListener l) => scrollListener = l;

		public override void ScrollTo(int x, int y)
		{
			base.ScrollTo(x, y);
			scrollListener?.OnScroll(this, FirstVisiblePosition, Count, Count);
			Scroll?.Invoke(this, new ScrollEventArgs(this, FirstVisiblePosition, Count, Count));
		}

		public partial interface IOnScrollListener : IJavaObject
		{
			void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
			void OnScrollStateChanged(AbsListView view, ScrollState scrollState);
		}

		public partial class ScrollEventArgs : EventArgs
		{
			public ScrollEventArgs(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
			{
				View = view;
				FirstVisibleItem = firstVisibleItem;
				VisibleItemCount = visibleItemCount;
				TotalItemCount = totalItemCount;
			}

			public AbsListView View { get; }
			public int FirstVisibleItem { get; }
			public int VisibleItemCount { get; }
			public int TotalItemCount { get; }
		}

		public partial class ScrollStateChangedEventArgs : EventArgs
		{
			public ScrollStateChangedEventArgs(AbsListView view, ScrollState scrollState)
			{
				View = view;
				ScrollState = scrollState;
			}

			public AbsListView View { get; }
			public ScrollState ScrollState { get; }
		}

		public new partial class LayoutParams : ViewGroup.LayoutParams
		{
			public LayoutParams(int w, int h) : base(w, h)
			{
			}

			/// <summary>
			/// This stub drops viewType. Android keeps it on the parameters.
			/// </summary>
			public LayoutParams(int w, int h, int viewType) : base(w, h)
			{
			}

			public LayoutParams(ViewGroup.LayoutParams source) : base(source)
			{
			}

			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
			{
			}
		}

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
	}

	public enum ChoiceMode
	{
		None = 0,
		Single = 1,
		Multiple = 2,
		MultipleModal = 3,
	}

	public enum ScrollState
	{
		Idle = 0,
		TouchScroll = 1,
		Fling = 2,
	}

	public partial class ListView : AbsListView
	{
		readonly List<View> headers = new List<View>();
		readonly List<View> footers = new List<View>();
		readonly HashSet<View> unselectable = new HashSet<View>();

		public ListView(Context context) : base(context)
		{
		}

		/// <summary>
		/// This stub reads no list attributes such as divider, dividerHeight or entries. Android's
		/// ListView takes them from the XML.
		/// </summary>
		public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs)
		{
		}

		protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public Drawable Divider { get; set; }

		public int DividerHeight { get; set; }

		public bool HeaderDividersEnabled { get; private set; } = true;

		public bool FooterDividersEnabled { get; private set; } = true;

		public void SetHeaderDividersEnabled(bool headerDividersEnabled) => HeaderDividersEnabled = headerDividersEnabled;

		public void SetFooterDividersEnabled(bool footerDividersEnabled) => FooterDividersEnabled = footerDividersEnabled;

		public int HeaderViewsCount => headers.Count;

		public int FooterViewsCount => footers.Count;

		internal override int HeaderCount => headers.Count;

		internal override bool IsFixed(View child) => headers.Contains(child) || footers.Contains(child);

		public void AddHeaderView(View v)
		{
			headers.Add(v);
			ItemPositions[v] = headers.Count - 1;
			AddView(v, headers.Count - 1);
		}

		/// <summary>A header with its item data and whether it can be selected; it counts in the item positions like any header, and a touch doesn't click one that can't be selected.</summary>
		public void AddHeaderView(View v, Java.Lang.Object data, bool isSelectable)
		{
			// This stub does not keep data, so GetItemAtPosition gives null at a header's
			// position. Android gives this data back there.
			AddHeaderView(v);
			if (!isSelectable)
				unselectable.Add(v);
		}

		internal override bool IsItemEnabled(int position) => position < headers.Count ? !unselectable.Contains(headers[position]) : base.IsItemEnabled(position - headers.Count);

		public void AddFooterView(View v)
		{
			footers.Add(v);
			AddView(v);
		}

		public bool RemoveHeaderView(View v)
		{
			if (!headers.Remove(v))
				return false;
			RemoveView(v);
			return true;
		}

		public bool RemoveFooterView(View v)
		{
			if (!footers.Remove(v))
				return false;
			RemoveView(v);
			return true;
		}

		protected override void Populate()
		{
			base.Populate();
			foreach (var f in footers)
				if (f.Parent == this)
				{
					RemoveView(f);
					AddView(f);
				}
		}
	}

	public partial class ExpandableListView : ListView
	{
		IExpandableListAdapter expandableAdapter;
		DataSetObserver expandableObserver;
		readonly HashSet<int> expanded = new HashSet<int>();
		readonly Dictionary<View, (int group, int child)> positions = new Dictionary<View, (int, int)>();

		public ExpandableListView(Context context) : base(context)
		{
		}

		public ExpandableListView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public ExpandableListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs)
		{
		}

		protected ExpandableListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public IExpandableListAdapter ExpandableListAdapter => expandableAdapter;

		public void SetAdapter(IExpandableListAdapter adapter)
		{
			if (expandableAdapter != null && expandableObserver != null)
				expandableAdapter.UnregisterDataSetObserver(expandableObserver);
			expandableAdapter = adapter;
			if (adapter != null)
				adapter.RegisterDataSetObserver(expandableObserver ??= new ActionDataSetObserver(Populate));
			Populate();
		}

		public Drawable GroupIndicator { get; private set; }

		public void SetGroupIndicator(Drawable groupIndicator) => GroupIndicator = groupIndicator;

		/// <summary>
		/// This method and the next three do nothing in this stub. Android keeps the indicator
		/// bounds, child indicator and child divider for drawing.
		/// </summary>
		public void SetIndicatorBounds(int left, int right)
		{
		}

		public void SetIndicatorBoundsRelative(int start, int end)
		{
		}

		public void SetChildIndicator(Drawable childIndicator)
		{
		}

		public void SetChildDivider(Drawable childDivider)
		{
		}

		public bool IsGroupExpanded(int groupPosition) => expanded.Contains(groupPosition);

		public bool ExpandGroup(int groupPosition) => ExpandGroup(groupPosition, false);

		/// <summary>
		/// animate is ignored. OnGroupExpanded (like OnGroupCollapsed in CollapseGroup) reaches
		/// only a BaseExpandableListAdapter here, while Android calls it on any expandable adapter.
		/// </summary>
		public bool ExpandGroup(int groupPosition, bool animate)
		{
			if (!expanded.Add(groupPosition))
				return false;
			(expandableAdapter as BaseExpandableListAdapter)?.OnGroupExpanded(groupPosition);
			Populate();
			GroupExpand?.Invoke(this, new GroupExpandEventArgs(groupPosition));
			return true;
		}

		public bool CollapseGroup(int groupPosition)
		{
			if (!expanded.Remove(groupPosition))
				return false;
			(expandableAdapter as BaseExpandableListAdapter)?.OnGroupCollapsed(groupPosition);
			Populate();
			GroupCollapse?.Invoke(this, new GroupCollapseEventArgs(groupPosition));
			return true;
		}

		protected override void Populate()
		{
			if (expandableAdapter == null)
			{
				base.Populate();
				return;
			}
			foreach (var child in positions.Keys.ToArray())
				if (child.Parent == this)
					RemoveView(child);
			positions.Clear();
			int index = HeaderViewsCount;
			int groups = expandableAdapter.GroupCount;
			expanded.RemoveWhere(g => g >= groups);
			for (int g = 0; g < groups; g++)
			{
				bool isExpanded = expanded.Contains(g);
				var groupView = expandableAdapter.GetGroupView(g, isExpanded, null, this);
				if (groupView != null)
				{
					(groupView.Parent as ViewGroup)?.RemoveView(groupView);
					positions[groupView] = (g, -1);
					AddView(groupView, index++);
				}
				if (!isExpanded)
					continue;
				int count = expandableAdapter.GetChildrenCount(g);
				for (int c = 0; c < count; c++)
				{
					var childView = expandableAdapter.GetChildView(g, c, c == count - 1, null, this);
					if (childView == null)
						continue;
					(childView.Parent as ViewGroup)?.RemoveView(childView);
					positions[childView] = (g, c);
					AddView(childView, index++);
				}
			}
		}

		// The shown rows in order: each group, then the children of an expanded group.
		List<(int group, int child)> Rows() => positions.Where(p => p.Key.Parent == this).OrderBy(p => IndexOfChild(p.Key)).Select(p => p.Value).ToList();

		/// <summary>The row's place among the shown groups and children.</summary>
		public override int GetPositionForView(View view)
		{
			// With an expandable adapter, this place counts only group and child rows, with no
			// headers before them, and a header view gives InvalidPosition. Android's flat
			// positions start after the header views.
			if (expandableAdapter == null)
				return base.GetPositionForView(view);
			for (View v = view; v != null; v = v.Parent as View)
				if (v.Parent == this && positions.TryGetValue(v, out var row))
					return Rows().IndexOf(row);
			return InvalidPosition;
		}

		// A group, or a child its adapter lets be selected.
		internal override bool IsItemEnabled(int position)
		{
			if (expandableAdapter == null)
				return base.IsItemEnabled(position);
			var (group, child) = Rows()[position];
			return child < 0 || expandableAdapter.IsChildSelectable(group, child);
		}

		/// <summary>Taps the shown row at that place: a group or a child.</summary>
		public override bool TapItem(int position)
		{
			if (expandableAdapter == null)
				return base.TapItem(position);
			var rows = Rows();
			if (position < 0 || position >= rows.Count)
				return false;
			var (group, child) = rows[position];
			// As performItemClick, a tap reaching a listener counts as done.
			return child < 0 ? TapGroup(group) : TapChild(group, child) || ChildClick != null || childClickListener != null;
		}

		/// <summary>The view shown for a group (childPosition -1) or a child of an expanded group.</summary>
		public View GetShownView(int groupPosition, int childPosition) => positions.Where(p => p.Value == (groupPosition, childPosition)).Select(p => p.Key).FirstOrDefault();

		/// <summary>A tap on a group: the click listeners may handle it, else it expands or collapses.</summary>
		public bool TapGroup(int groupPosition)
		{
			var view = GetShownView(groupPosition, -1);
			long id = expandableAdapter.GetGroupId(groupPosition);
			if (groupClickListener != null && groupClickListener.OnGroupClick(this, view, groupPosition, id))
				return true;
			if (GroupClick != null)
			{
				var args = new GroupClickEventArgs(false, this, view, groupPosition, id);
				GroupClick(this, args);
				if (args.Handled)
					return true;
			}
			return IsGroupExpanded(groupPosition) ? CollapseGroup(groupPosition) : ExpandGroup(groupPosition);
		}

		/// <summary>A tap on a child of an expanded group.</summary>
		public bool TapChild(int groupPosition, int childPosition)
		{
			var view = GetShownView(groupPosition, childPosition);
			long id = expandableAdapter.GetChildId(groupPosition, childPosition);
			bool handled = false;
			if (childClickListener != null)
				handled = childClickListener.OnChildClick(this, view, groupPosition, childPosition, id);
			if (ChildClick != null)
			{
				var args = new ChildClickEventArgs(false, this, view, groupPosition, childPosition, id);
				ChildClick(this, args);
				handled |= args.Handled;
			}
			return handled;
		}

		IOnGroupClickListener groupClickListener;
		IOnChildClickListener childClickListener;

		public void SetOnGroupClickListener(IOnGroupClickListener onGroupClickListener) => groupClickListener = onGroupClickListener;

		public void SetOnChildClickListener(IOnChildClickListener onChildClickListener) => childClickListener = onChildClickListener;

		public event EventHandler<GroupClickEventArgs> GroupClick;

		public event EventHandler<ChildClickEventArgs> ChildClick;

		public event EventHandler<GroupExpandEventArgs> GroupExpand;

		public event EventHandler<GroupCollapseEventArgs> GroupCollapse;

		public partial interface IOnGroupClickListener : IJavaObject
		{
			bool OnGroupClick(ExpandableListView parent, View v, int groupPosition, long id);
		}

		public partial interface IOnChildClickListener : IJavaObject
		{
			bool OnChildClick(ExpandableListView parent, View v, int groupPosition, int childPosition, long id);
		}

		public partial class GroupClickEventArgs : EventArgs
		{
			public GroupClickEventArgs(bool handled, ExpandableListView parent, View clickedView, int groupPosition, long id)
			{
				Handled = handled;
				Parent = parent;
				ClickedView = clickedView;
				GroupPosition = groupPosition;
				Id = id;
			}

			public bool Handled { get; set; }
			public ExpandableListView Parent { get; }
			public View ClickedView { get; }
			public int GroupPosition { get; }
			public long Id { get; }
		}

		public partial class ChildClickEventArgs : EventArgs
		{
			public ChildClickEventArgs(bool handled, ExpandableListView parent, View clickedView, int groupPosition, int childPosition, long id)
			{
				Handled = handled;
				Parent = parent;
				ClickedView = clickedView;
				GroupPosition = groupPosition;
				ChildPosition = childPosition;
				Id = id;
			}

			public bool Handled { get; set; }
			public ExpandableListView Parent { get; }
			public View ClickedView { get; }
			public int GroupPosition { get; }
			public int ChildPosition { get; }
			public long Id { get; }
		}

		public partial class GroupExpandEventArgs : EventArgs
		{
			public GroupExpandEventArgs(int groupPosition)
			{
				GroupPosition = groupPosition;
			}

			public int GroupPosition { get; }
		}

		public partial class GroupCollapseEventArgs : EventArgs
		{
			public GroupCollapseEventArgs(int groupPosition)
			{
				GroupPosition = groupPosition;
			}

			public int GroupPosition { get; }
		}
	}

	public abstract partial class AbsSpinner : AdapterView<ISpinnerAdapter>
	{
		protected AbsSpinner(Context context) : base(context)
		{
		}

		/// <summary>
		/// This stub does not read entries. Android's spinner builds an adapter from that
		/// attribute.
		/// </summary>
		protected AbsSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected AbsSpinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>A spinner shows its selected item only: the adapter is asked for that one view.</summary>
		protected override void Populate()
		{
			RemoveAllViews();
			ItemPositions.Clear();
			// Moving the selection to 0 here raises no ItemSelected in this stub. Android's
			// spinner reports that first selection after layout.
			if (Count > 0 && SelectedItemPosition == InvalidPosition)
				SelectedItemPosition = 0;
			if (SelectedItemPosition >= Count)
				SelectedItemPosition = Count == 0 ? InvalidPosition : 0;
			if (SelectedItemPosition != InvalidPosition)
			{
				var view = Adapter.GetView(SelectedItemPosition, null, this);
				ItemPositions[view] = SelectedItemPosition;
				AddView(view);
			}
		}

		public virtual void SetSelection(int position) => SetSelection(position, false);

		public virtual void SetSelection(int position, bool animate)
		{
			bool changed = position != SelectedItemPosition;
			SelectedItemPosition = position;
			Populate();
			if (changed)
				Android.OS.Handler.PostToMain(() => FireItemSelected(GetItemView(position), position, GetItemIdAtPosition(position)), 0);
		}

		/// <summary>The drop-down's item views (what a person picks from).</summary>
		public IList<View> DropDownViews => Enumerable.Range(0, Count).Select(i => Adapter.GetDropDownView(i, null, this)).ToList();
	}

	public partial class Spinner : AbsSpinner
	{
		public Spinner(Context context) : base(context)
		{
		}

		public Spinner(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public Spinner(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs)
		{
		}

		protected Spinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public string Prompt { get; set; }

		public bool PerformItemPick(int position)
		{
			SetSelection(position);
			return true;
		}
	}
}
