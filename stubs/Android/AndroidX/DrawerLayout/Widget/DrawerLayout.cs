// Stand-in for AndroidX.DrawerLayout.Widget.DrawerLayout (Xamarin.AndroidX.DrawerLayout): a view group
// whose children with a layout_gravity of start/left or end/right are drawers that open and close;
// listeners and events hear of every change.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.DrawerLayout.Widget
{
	public partial class DrawerLayout : ViewGroup
	{
		public const int LockModeUnlocked = 0;
		public const int LockModeLockedClosed = 1;
		public const int LockModeLockedOpen = 2;
		public const int LockModeUndefined = 3;
		public const int StateIdle = 0;
		public const int StateDragging = 1;
		public const int StateSettling = 2;

		readonly List<IDrawerListener> listeners = new List<IDrawerListener>();
		readonly HashSet<View> open = new HashSet<View>();
		int lockModeLeft = LockModeUndefined;
		int lockModeRight = LockModeUndefined;

		public DrawerLayout(Context context) : base(context)
		{
		}

		public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public DrawerLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
		}

		protected DrawerLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public event EventHandler<DrawerOpenedEventArgs> DrawerOpened;

		public event EventHandler<DrawerClosedEventArgs> DrawerClosed;

		public event EventHandler<DrawerSlideEventArgs> DrawerSlide;

		public event EventHandler<DrawerStateChangedEventArgs> DrawerStateChanged;

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);

		public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

		public override void AddView(View child, int index, ViewGroup.LayoutParams @params)
		{
			base.AddView(child, index, @params as LayoutParams ?? new LayoutParams(@params));
		}

		public void AddDrawerListener(IDrawerListener listener) => listeners.Add(listener);

		public void RemoveDrawerListener(IDrawerListener listener) => listeners.Remove(listener);

		// Start and left are the same side, as are end and right (left-to-right layout).
		static int Side(int gravity)
		{
			var g = gravity & (int)GravityFlags.RelativeHorizontalGravityMask;
			if (g == (int)GravityFlags.Start || g == (int)GravityFlags.Left)
				return (int)GravityFlags.Left;
			if (g == (int)GravityFlags.End || g == (int)GravityFlags.Right)
				return (int)GravityFlags.Right;
			return 0;
		}

		View FindDrawerWithGravity(int gravity)
		{
			var side = Side(gravity);
			for (var i = 0; i < ChildCount; i++)
			{
				var child = GetChildAt(i);
				if (side != 0 && Side((child.LayoutParameters as LayoutParams)?.Gravity ?? 0) == side)
					return child;
			}
			return null;
		}

		bool IsDrawerView(View child) => Side((child?.LayoutParameters as LayoutParams)?.Gravity ?? 0) != 0;

		public bool IsDrawerOpen(int drawerGravity)
		{
			var drawer = FindDrawerWithGravity(drawerGravity);
			return drawer != null && open.Contains(drawer);
		}

		public bool IsDrawerOpen(View drawer) => open.Contains(drawer);

		public bool IsDrawerVisible(int drawerGravity) => IsDrawerOpen(drawerGravity);

		public void OpenDrawer(int gravity) => OpenDrawer(FindDrawerWithGravity(gravity) ?? throw new ArgumentException("No drawer view found with gravity " + gravity));

		/// <summary>
		/// The animate flag is ignored here, as it is in the CloseDrawer overload below, so the
		/// drawer opens at once. The library slides it open when animate is true and reports
		/// Dragging or Settling states and slide offsets between 0 and 1 along the way.
		/// </summary>
		public void OpenDrawer(int gravity, bool animate) => OpenDrawer(gravity);

		public void OpenDrawer(View drawerView)
		{
			if (!IsDrawerView(drawerView))
				throw new ArgumentException("View " + drawerView + " is not a sliding drawer");
			if (!open.Add(drawerView))
				return;
			foreach (var listener in listeners.ToList())
			{
				listener.OnDrawerSlide(drawerView, 1f);
				listener.OnDrawerOpened(drawerView);
			}
			DrawerSlide?.Invoke(this, new DrawerSlideEventArgs(drawerView, 1f));
			DrawerOpened?.Invoke(this, new DrawerOpenedEventArgs(drawerView));
			// Only StateIdle is reported, once after every open or close that changes anything.
			// Opening an open drawer or closing a closed one returns early above, so it fires no
			// event.
			StateChanged();
		}

		public void CloseDrawer(int gravity) => CloseDrawer(FindDrawerWithGravity(gravity) ?? throw new ArgumentException("No drawer view found with gravity " + gravity));

		public void CloseDrawer(int gravity, bool animate) => CloseDrawer(gravity);

		public void CloseDrawer(View drawerView)
		{
			if (!IsDrawerView(drawerView))
				throw new ArgumentException("View " + drawerView + " is not a sliding drawer");
			if (!open.Remove(drawerView))
				return;
			foreach (var listener in listeners.ToList())
			{
				listener.OnDrawerSlide(drawerView, 0f);
				listener.OnDrawerClosed(drawerView);
			}
			DrawerSlide?.Invoke(this, new DrawerSlideEventArgs(drawerView, 0f));
			DrawerClosed?.Invoke(this, new DrawerClosedEventArgs(drawerView));
			StateChanged();
		}

		public void CloseDrawers()
		{
			foreach (var drawer in open.ToList())
				CloseDrawer(drawer);
		}

		void StateChanged()
		{
			foreach (var listener in listeners.ToList())
				listener.OnDrawerStateChanged(StateIdle);
			DrawerStateChanged?.Invoke(this, new DrawerStateChangedEventArgs(StateIdle));
		}

		public void SetDrawerLockMode(int lockMode)
		{
			SetDrawerLockMode(lockMode, (int)GravityFlags.Left);
			SetDrawerLockMode(lockMode, (int)GravityFlags.Right);
		}

		public void SetDrawerLockMode(int lockMode, int edgeGravity)
		{
			if (Side(edgeGravity) == (int)GravityFlags.Left)
				lockModeLeft = lockMode;
			else if (Side(edgeGravity) == (int)GravityFlags.Right)
				lockModeRight = lockMode;
			var drawer = FindDrawerWithGravity(edgeGravity);
			if (drawer == null)
				return;
			if (lockMode == LockModeLockedOpen)
				OpenDrawer(drawer);
			else if (lockMode == LockModeLockedClosed)
				CloseDrawer(drawer);
		}

		public int GetDrawerLockMode(int edgeGravity)
		{
			var side = Side(edgeGravity);
			var mode = side == (int)GravityFlags.Left ? lockModeLeft : side == (int)GravityFlags.Right ? lockModeRight : LockModeUndefined;
			return mode == LockModeUndefined ? LockModeUnlocked : mode;
		}

		public new partial class LayoutParams : ViewGroup.MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height)
			{
			}

			public LayoutParams(ViewGroup.LayoutParams source) : base(source)
			{
				if (source is LayoutParams other)
					Gravity = other.Gravity;
			}

			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
			{
				var value = attrs.GetAttributeValue("http://schemas.android.com/apk/res/android", "layout_gravity");
				if (value == null)
					return;
				// Only start, end, left and right are read. Any other name, such as top or center,
				// adds nothing to Gravity here, though the library keeps it.
				foreach (var part in value.Split('|'))
				{
					switch (part.Trim())
					{
						case "start":
							Gravity |= (int)GravityFlags.Start;
							break;
						case "end":
							Gravity |= (int)GravityFlags.End;
							break;
						case "left":
							Gravity |= (int)GravityFlags.Left;
							break;
						case "right":
							Gravity |= (int)GravityFlags.Right;
							break;
					}
				}
			}

			public int Gravity { get; set; }
		}

		public partial interface IDrawerListener : IJavaObject
		{
			void OnDrawerClosed(View drawerView);

			void OnDrawerOpened(View drawerView);

			void OnDrawerSlide(View drawerView, float slideOffset);

			void OnDrawerStateChanged(int newState);
		}

		public partial class DrawerOpenedEventArgs : EventArgs
		{
			public DrawerOpenedEventArgs(View drawerView)
			{
				DrawerView = drawerView;
			}

			public View DrawerView { get; }
		}

		public partial class DrawerClosedEventArgs : EventArgs
		{
			public DrawerClosedEventArgs(View drawerView)
			{
				DrawerView = drawerView;
			}

			public View DrawerView { get; }
		}

		public partial class DrawerSlideEventArgs : EventArgs
		{
			public DrawerSlideEventArgs(View drawerView, float slideOffset)
			{
				DrawerView = drawerView;
				SlideOffset = slideOffset;
			}

			public View DrawerView { get; }

			public float SlideOffset { get; }
		}

		public partial class DrawerStateChangedEventArgs : EventArgs
		{
			public DrawerStateChangedEventArgs(int newState)
			{
				NewState = newState;
			}

			public int NewState { get; }
		}
	}
}
