// Stand-in for Android.Widget.PopupWindow: a content view shown over an anchor; shown popups are listed in
// PopupWindow.Showing for the host.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	public partial class PopupWindow : Java.Lang.Object
	{
		static readonly List<PopupWindow> showing = new List<PopupWindow>();

		public PopupWindow()
		{
		}

		public PopupWindow(Context context)
		{
		}

		public PopupWindow(View contentView, int width, int height) : this(contentView, width, height, false)
		{
		}

		public PopupWindow(View contentView, int width, int height, bool focusable)
		{
			ContentView = contentView;
			Width = width;
			Height = height;
			Focusable = focusable;
		}

		public PopupWindow(int width, int height)
		{
			Width = width;
			Height = height;
		}

		public static IReadOnlyList<PopupWindow> Showing => showing;

		public View ContentView { get; set; }

		public int Width { get; set; }

		public int Height { get; set; }

		public bool Focusable { get; set; }

		public bool Touchable { get; set; } = true;

		public bool OutsideTouchable { get; set; }

		public Drawable Background { get; private set; }

		public int AnimationStyle { get; set; }

		public float Elevation { get; set; }

		public bool IsShowing { get; private set; }

		public View Anchor { get; private set; }

		public void SetBackgroundDrawable(Drawable background) => Background = background;

		public void ShowAsDropDown(View anchor) => ShowAsDropDown(anchor, 0, 0);

		/// <summary>
		/// The offsets are ignored in this stub, unlike Android, which shifts the popup by xoff and
		/// yoff from the anchor's corner.
		/// </summary>
		public void ShowAsDropDown(View anchor, int xoff, int yoff)
		{
			Anchor = anchor;
			Open();
		}

		/// <summary>
		/// Gravity, x and y are ignored here, unlike Android, which places the popup in the
		/// parent's window by them.
		/// </summary>
		public void ShowAtLocation(View parent, GravityFlags gravity, int x, int y)
		{
			Anchor = parent;
			Open();
		}

		void Open()
		{
			if (IsShowing)
				return;
			IsShowing = true;
			showing.Add(this);
			Android.App.AndroidRuntime.OnChanged();
		}

		public void Update(int width, int height)
		{
			Width = width;
			Height = height;
		}

		public void Dismiss()
		{
			if (!IsShowing)
				return;
			IsShowing = false;
			showing.Remove(this);
			DismissEvent?.Invoke(this, EventArgs.Empty);
			Android.App.AndroidRuntime.OnChanged();
		}

		public event EventHandler DismissEvent;
	}
}
