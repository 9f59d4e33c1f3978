// Stand-in for Android.Views.Window and the window manager: the activity's decor view (a FrameLayout
// holding the content view with id Android.Resource.Id.Content), its flags and soft-input mode.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
	public partial class Window : Java.Lang.Object
	{
		readonly Context context;
		FrameLayout decorView;
		LayoutInflater inflater;

		public Window(Context context)
		{
			this.context = context;
		}

		public Context Context => context;

		public View DecorView => Decor;

		internal FrameLayout Decor
		{
			get
			{
				if (decorView == null)
				{
					decorView = new FrameLayout(context) { Id = View.NoId };
					ContentParent = new FrameLayout(context) { Id = Android.Resource.Id.Content };
					decorView.AddView(ContentParent, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
				}
				return decorView;
			}
		}

		internal FrameLayout ContentParent
		{
			get
			{
				_ = Decor;
				return contentParent;
			}
			private set => contentParent = value;
		}

		FrameLayout contentParent;

		public LayoutInflater LayoutInflater => inflater ??= new LayoutInflater(context);

		public IWindowManager WindowManager => Android.Views.WindowManager.Instance;

		public WindowManagerFlags Flags { get; private set; }

		public SoftInput SoftInputMode { get; private set; }

		public Color StatusBarColor { get; set; }

		public Color NavigationBarColor { get; set; }

		public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();

		public Drawable BackgroundDrawable { get; private set; }

		public View CurrentFocus => View.Focused != null && View.Focused.RootView == decorView ? View.Focused : null;

		public void AddFlags(WindowManagerFlags flags) => Flags |= flags;

		public void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;

		public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Flags = (Flags & ~mask) | (flags & mask);

		public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;

		/// <summary>
		/// This stub always returns true and never checks whether content is already set; Android
		/// returns whether the feature is supported and throws if it is requested after content has
		/// been added.
		/// </summary>
		public bool RequestFeature(WindowFeatures featureId) => true;

		public void SetBackgroundDrawable(Drawable drawable) => BackgroundDrawable = drawable;

		public void SetBackgroundDrawableResource(int resId) => BackgroundDrawable = context.Resources.GetDrawable(resId);

		public void SetLayout(int width, int height)
		{
			Attributes.Width = width;
			Attributes.Height = height;
		}

		public void SetGravity(GravityFlags gravity) => Attributes.Gravity = gravity;

		public View FindViewById(int id) => Decor.FindViewById(id);

		public T FindViewById<T>(int id) where T : View => Decor.FindViewById<T>(id);
	}

	public partial class WindowManagerLayoutParams : ViewGroup.LayoutParams
	{
		public WindowManagerLayoutParams() : base(MatchParent, MatchParent)
		{
		}

		public GravityFlags Gravity { get; set; }

		public float DimAmount { get; set; }

		public int X { get; set; }

		public int Y { get; set; }

		public WindowManagerFlags Flags { get; set; }

		public int WindowAnimations { get; set; }

		public SoftInput SoftInputMode { get; set; }
	}

	public partial interface IWindowManager : IViewManager
	{
		Display DefaultDisplay { get; }
	}

	public sealed partial class WindowManager : Java.Lang.Object, IWindowManager
	{
		internal static readonly WindowManager Instance = new WindowManager();

		public Display DefaultDisplay => Display.Default;
	}

	public sealed partial class Display : Java.Lang.Object
	{
		internal static readonly Display Default = new Display();

		public int Width => Android.Content.Res.Resources.System.DisplayMetrics.WidthPixels;

		public int Height => Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels;

		/// <summary>
		/// This stub always reports no rotation; Android reports the screen's current rotation.
		/// </summary>
		public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;

		public void GetMetrics(DisplayMetrics outMetrics) => outMetrics.SetTo(Android.Content.Res.Resources.System.DisplayMetrics);

		/// <summary>
		/// The real metrics are the same as the plain ones here; on Android they also include the
		/// space taken by system decorations such as the navigation bar.
		/// </summary>
		public void GetRealMetrics(DisplayMetrics outMetrics) => GetMetrics(outMetrics);

		public void GetSize(Android.Graphics.Point outSize)
		{
			outSize.X = Width;
			outSize.Y = Height;
		}

		public void GetRealSize(Android.Graphics.Point outSize) => GetSize(outSize);
	}

	public enum SurfaceOrientation
	{
		Rotation0 = 0,
		Rotation90 = 1,
		Rotation180 = 2,
		Rotation270 = 3,
	}

	[Flags]
	public enum WindowManagerFlags
	{
		AllowLockWhileScreenOn = 1,
		DimBehind = 2,
		NotFocusable = 8,
		NotTouchable = 16,
		NotTouchModal = 32,
		KeepScreenOn = 128,
		LayoutInScreen = 256,
		LayoutNoLimits = 512,
		Fullscreen = 1024,
		ForceNotFullscreen = 2048,
		Secure = 8192,
		TranslucentStatus = 67108864,
		TranslucentNavigation = 134217728,
		DrawsSystemBarBackgrounds = -2147483648,
	}

	[Flags]
	public enum SoftInput
	{
		StateUnspecified = 0,
		StateUnchanged = 1,
		StateHidden = 2,
		StateAlwaysHidden = 3,
		StateVisible = 4,
		StateAlwaysVisible = 5,
		AdjustUnspecified = 0,
		AdjustResize = 16,
		AdjustPan = 32,
		AdjustNothing = 48,
		MaskState = 15,
		MaskAdjust = 240,
	}

	public enum WindowFeatures
	{
		OptionsPanel = 0,
		NoTitle = 1,
		Progress = 2,
		LeftIcon = 3,
		RightIcon = 4,
		IndeterminateProgress = 5,
		ContextMenu = 6,
		CustomTitle = 7,
		ActionBar = 8,
		ActionBarOverlay = 9,
		ActionModeOverlay = 10,
		ContentTransitions = 12,
	}

	[Flags]
	public enum GravityFlags
	{
		NoGravity = 0,
		AxisSpecified = 1,
		AxisPullBefore = 2,
		AxisPullAfter = 4,
		AxisXShift = 0,
		AxisYShift = 4,
		Top = 48,
		Bottom = 80,
		Left = 3,
		Right = 5,
		CenterVertical = 16,
		FillVertical = 112,
		CenterHorizontal = 1,
		FillHorizontal = 7,
		Center = 17,
		Fill = 119,
		ClipVertical = 128,
		ClipHorizontal = 8,
		RelativeLayoutDirection = 8388608,
		Start = 8388611,
		End = 8388613,
		HorizontalGravityMask = 7,
		VerticalGravityMask = 112,
		RelativeHorizontalGravityMask = 8388615,
	}
}
