// Stand-in for more of Android.Views.View: drawable state, drawing cache (a blank bitmap of the view's size),
// system UI flags, input connection, the static Inflate helper and CallOnClick.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views.InputMethods;

namespace Android.Views
{
	public partial class View
	{
		public const int StateEnabled = 16842910;
		public const int StateFocused = 16842908;
		public const int StateSelected = 16842913;
		public const int StatePressed = 16842919;
		public const int StateActivated = 16843518;

		public int[] GetDrawableState()
		{
			var state = new List<int>();
			if (Enabled)
				state.Add(StateEnabled);
			if (IsFocused)
				state.Add(StateFocused);
			if (Selected)
				state.Add(StateSelected);
			if (Pressed)
				state.Add(StatePressed);
			if (Activated)
				state.Add(StateActivated);
			return state.ToArray();
		}

		public static View Inflate(Context context, int resource, ViewGroup root) => LayoutInflater.From(context).Inflate(resource, root);

		public bool CallOnClick()
		{
			if (onClickListener != null)
			{
				onClickListener.OnClick(this);
				return true;
			}
			return false;
		}

		public bool SaveEnabled { get; set; } = true;

		public Rect ClipBounds { get; set; }

		public bool ClipToOutline { get; set; }

		public ViewOutlineProvider OutlineProvider { get; set; } = ViewOutlineProvider.Background;

		public bool WillNotDraw { get; private set; }

		public void SetWillNotDraw(bool willNotDraw) => WillNotDraw = willNotDraw;

		public StatusBarVisibility SystemUiVisibility { get; set; }

		public string AccessibilityClassName => GetType().FullName;

		public void SetMinimumHeight(int minHeight) => MinimumHeight = minHeight;

		public void SetMinimumWidth(int minWidth) => MinimumWidth = minWidth;

		public virtual IInputConnection OnCreateInputConnection(EditorInfo outAttrs) => null;

		/// <summary>
		/// Fills in the whole display size from DisplayMetrics, with nothing taken off for system
		/// bars or the keyboard, unlike Android, which gives only the part of the window left
		/// visible.
		/// </summary>
		public void GetWindowVisibleDisplayFrame(Rect outRect)
		{
			var metrics = Resources.DisplayMetrics;
			outRect.Set(0, 0, metrics.WidthPixels, metrics.HeightPixels);
		}

		public bool DrawingCacheEnabled { get; set; }

		Bitmap drawingCache;

		public void BuildDrawingCache() => drawingCache = Width > 0 && Height > 0 ? Bitmap.CreateBitmap(Width, Height, Bitmap.Config.Argb8888) : null;

		public Bitmap GetDrawingCache(bool autoScale)
		{
			if (drawingCache == null)
				BuildDrawingCache();
			return drawingCache;
		}

		public void DestroyDrawingCache() => drawingCache = null;
	}

	public abstract partial class ViewOutlineProvider : Java.Lang.Object
	{
		public static ViewOutlineProvider Background { get; } = new Named();

		public static ViewOutlineProvider Bounds { get; } = new Named();

		sealed class Named : ViewOutlineProvider
		{
		}
	}

	[Flags]
	public enum StatusBarVisibility
	{
		Visible = 0,
		Hidden = 1,
		LightStatusBar = 8192,
	}
}
