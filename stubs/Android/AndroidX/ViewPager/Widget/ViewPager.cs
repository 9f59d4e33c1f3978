// Stand-in for AndroidX.ViewPager.Widget.ViewPager (Xamarin.AndroidX.ViewPager): shows the pages of its
// PagerAdapter one at a time; it keeps the current page and has the adapter make the pages within
// OffscreenPageLimit of it.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ViewPager.Widget
{
	public partial class ViewPager : ViewGroup
	{
		public const int ScrollStateIdle = 0;
		public const int ScrollStateDragging = 1;
		public const int ScrollStateSettling = 2;

		sealed class ItemInfo
		{
			public Java.Lang.Object Object;
			public int Position;
		}

		readonly List<ItemInfo> items = new List<ItemInfo>();
		readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();
		PagerAdapter adapter;
		int offscreenPageLimit = 1;

		public ViewPager(Context context) : base(context)
		{
		}

		public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public event EventHandler<PageScrolledEventArgs> PageScrolled;

		public event EventHandler<PageSelectedEventArgs> PageSelected;

		public int CurrentItem { get; private set; }

		public int OffscreenPageLimit
		{
			get => offscreenPageLimit;
			set
			{
				offscreenPageLimit = Math.Max(1, value);
				Populate();
			}
		}

		public PagerAdapter Adapter
		{
			get => adapter;
			set
			{
				if (adapter != null)
				{
					adapter.Detach(this);
					adapter.StartUpdate(this);
					foreach (var item in items)
						adapter.DestroyItem(this, item.Position, item.Object);
					adapter.FinishUpdate(this);
					items.Clear();
					RemoveAllViews();
					CurrentItem = 0;
				}
				adapter = value;
				if (adapter != null)
				{
					adapter.Attach(this);
					Populate();
					DispatchScrolled(CurrentItem);
				}
			}
		}

		public void AddOnPageChangeListener(IOnPageChangeListener listener) => listeners.Add(listener);

		public void RemoveOnPageChangeListener(IOnPageChangeListener listener) => listeners.Remove(listener);

		/// <summary>
		/// smoothScroll is ignored: unlike AndroidX, the page changes at once with no settling
		/// animation, and OnPageScrollStateChanged is never called, so listeners never see the
		/// dragging or settling states.
		/// </summary>
		public void SetCurrentItem(int item, bool smoothScroll)
		{
			if (adapter == null || adapter.Count <= 0)
				return;
			item = Math.Max(0, Math.Min(item, adapter.Count - 1));
			var changed = item != CurrentItem;
			CurrentItem = item;
			Populate();
			DispatchScrolled(item);
			if (changed)
			{
				foreach (var listener in listeners.ToList())
					listener.OnPageSelected(item);
				PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
			}
		}

		/// <summary>
		/// Every report has offset 0 and 0 pixels, as if the pager always rests on a page, whereas
		/// AndroidX reports fractional offsets while a page moves.
		/// </summary>
		void DispatchScrolled(int position)
		{
			foreach (var listener in listeners.ToList())
				listener.OnPageScrolled(position, 0f, 0);
			PageScrolled?.Invoke(this, new PageScrolledEventArgs(position, 0f, 0));
		}

		internal void DataSetChanged()
		{
			if (adapter == null)
				return;
			var count = adapter.Count;
			adapter.StartUpdate(this);
			foreach (var item in items.ToList())
			{
				var newPos = adapter.GetItemPosition(item.Object);
				if (newPos == PagerAdapter.PositionUnchanged)
					continue;
				if (newPos == PagerAdapter.PositionNone)
				{
					items.Remove(item);
					adapter.DestroyItem(this, item.Position, item.Object);
					if (CurrentItem == item.Position)
						CurrentItem = Math.Max(0, Math.Min(CurrentItem, count - 1));
					continue;
				}
				if (item.Position == CurrentItem)
					CurrentItem = newPos;
				item.Position = newPos;
			}
			adapter.FinishUpdate(this);
			items.Sort((a, b) => a.Position.CompareTo(b.Position));
			Populate();
		}

		// Makes the pages near the current one and destroys the others.
		void Populate()
		{
			if (adapter == null)
				return;
			var count = adapter.Count;
			var start = Math.Max(0, CurrentItem - offscreenPageLimit);
			var end = Math.Min(count - 1, CurrentItem + offscreenPageLimit);
			adapter.StartUpdate(this);
			foreach (var item in items.ToList())
			{
				if (item.Position < start || item.Position > end)
				{
					items.Remove(item);
					adapter.DestroyItem(this, item.Position, item.Object);
				}
			}
			for (var position = start; position <= end; position++)
			{
				if (items.Any(i => i.Position == position))
					continue;
				items.Add(new ItemInfo { Object = adapter.InstantiateItem(this, position), Position = position });
			}
			items.Sort((a, b) => a.Position.CompareTo(b.Position));
			var current = items.FirstOrDefault(i => i.Position == CurrentItem);
			if (current != null)
				adapter.SetPrimaryItem(this, CurrentItem, current.Object);
			adapter.FinishUpdate(this);
		}

		public partial interface IOnPageChangeListener : IJavaObject
		{
			void OnPageScrollStateChanged(int state);

			void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);

			void OnPageSelected(int position);
		}

		public partial class PageScrolledEventArgs : EventArgs
		{
			public PageScrolledEventArgs(int position, float positionOffset, int positionOffsetPixels)
			{
				Position = position;
				PositionOffset = positionOffset;
				PositionOffsetPixels = positionOffsetPixels;
			}

			public int Position { get; }

			public float PositionOffset { get; }

			public int PositionOffsetPixels { get; }
		}

		public partial class PageSelectedEventArgs : EventArgs
		{
			public PageSelectedEventArgs(int position)
			{
				Position = position;
			}

			public int Position { get; }
		}
	}
}
