// Stand-in for Android.Widget.ImageView/ImageButton, ProgressBar and the scroll views: the image (drawable,
// bitmap or resource id), scale type, tint, progress and scroll position are kept; nothing is drawn.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public partial class ImageView : View
	{
		public ImageView(Context context) : base(context)
		{
		}

		public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			ReadImageAttributes(attrs);
		}

		public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
			ReadImageAttributes(attrs);
		}

		public ImageView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
			ReadImageAttributes(attrs);
		}

		protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		void ReadImageAttributes(IAttributeSet attrs)
		{
			string src = LayoutAttributes.Get(attrs, "src") ?? LayoutAttributes.Get(attrs, "srcCompat");
			if (src != null)
			{
				Drawable = LayoutAttributes.Drawable(src);
				ImageResource = ResourceFiles.ResolveReference(src);
			}
			switch (LayoutAttributes.Get(attrs, "scaleType"))
			{
				case "center": scaleType = ScaleType.Center; break;
				case "centerCrop": scaleType = ScaleType.CenterCrop; break;
				case "centerInside": scaleType = ScaleType.CenterInside; break;
				case "fitCenter": scaleType = ScaleType.FitCenter; break;
				case "fitXY": scaleType = ScaleType.FitXy; break;
				case "fitStart": scaleType = ScaleType.FitStart; break;
				case "fitEnd": scaleType = ScaleType.FitEnd; break;
				case "matrix": scaleType = ScaleType.Matrix; break;
			}
			AdjustViewBounds = LayoutAttributes.Get(attrs, "adjustViewBounds") == "true";
		}

		ScaleType scaleType = ScaleType.FitCenter;

		public Drawable Drawable { get; private set; }

		/// <summary>The resource id of the image set by resource (0 otherwise).</summary>
		public int ImageResource { get; private set; }

		public Android.Net.Uri ImageUri { get; private set; }

		public virtual void SetImageDrawable(Drawable drawable)
		{
			RequestLayout();
			Drawable = drawable;
			ImageResource = drawable?.ResourceId ?? 0;
			ImageUri = null;
		}

		public virtual void SetImageResource(int resId)
		{
			RequestLayout();
			Drawable = resId == 0 ? null : Resources.GetDrawable(resId);
			ImageResource = resId;
			ImageUri = null;
		}

		public virtual void SetImageBitmap(Bitmap bm) => SetImageDrawable(bm == null ? null : new BitmapDrawable(Resources, bm));

		/// <summary>
		/// Only the URI's path is read as a file here, while Android also resolves content and
		/// android.resource URIs through the content resolver.
		/// </summary>
		public virtual void SetImageURI(Android.Net.Uri uri)
		{
			SetImageDrawable(uri == null ? null : Drawable.CreateFromPath(uri.Path));
			ImageUri = uri;
		}

		public ScaleType GetScaleType() => scaleType;

		public void SetScaleType(ScaleType scaleType) => this.scaleType = scaleType;

		public bool AdjustViewBounds { get; set; }

		public void SetAdjustViewBounds(bool adjustViewBounds) => AdjustViewBounds = adjustViewBounds;

		public ColorStateList ImageTintList { get; set; }

		public ColorFilter ColorFilter { get; private set; }

		public void SetColorFilter(Color color) => ColorFilter = new PorterDuffColorFilter(color, PorterDuff.Mode.SrcAtop);

		public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color, mode);

		public void SetColorFilter(ColorFilter cf) => ColorFilter = cf;

		public void ClearColorFilter() => ColorFilter = null;

		public int ImageAlpha { get; set; } = 255;

		public int MaxHeight { get; set; } = int.MaxValue;

		public int MaxWidth { get; set; } = int.MaxValue;

		public void SetMaxHeight(int maxHeight) => MaxHeight = maxHeight;

		public void SetMaxWidth(int maxWidth) => MaxWidth = maxWidth;

		public sealed partial class ScaleType : Java.Lang.Object
		{
			ScaleType(string name)
			{
				this.name = name;
			}

			readonly string name;

			public static ScaleType Center { get; } = new ScaleType("CENTER");
			public static ScaleType CenterCrop { get; } = new ScaleType("CENTER_CROP");
			public static ScaleType CenterInside { get; } = new ScaleType("CENTER_INSIDE");
			public static ScaleType FitCenter { get; } = new ScaleType("FIT_CENTER");
			public static ScaleType FitEnd { get; } = new ScaleType("FIT_END");
			public static ScaleType FitStart { get; } = new ScaleType("FIT_START");
			public static ScaleType FitXy { get; } = new ScaleType("FIT_XY");
			public static ScaleType Matrix { get; } = new ScaleType("MATRIX");

			public override string ToString() => name;
		}
	}

	public partial class ImageButton : ImageView
	{
		public ImageButton(Context context) : base(context)
		{
			Clickable = true;
			Focusable = true;
		}

		public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Clickable = true;
			Focusable = true;
		}

		public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
			Clickable = true;
			Focusable = true;
		}

		public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
			Clickable = true;
			Focusable = true;
		}

		protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}

	public partial class ProgressBar : View
	{
		public ProgressBar(Context context) : base(context)
		{
		}

		public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			if (int.TryParse(LayoutAttributes.Get(attrs, "max"), out int max))
				Max = max;
			if (int.TryParse(LayoutAttributes.Get(attrs, "progress"), out int progress))
				Progress = progress;
			if (LayoutAttributes.Get(attrs, "indeterminate") is string indeterminate)
				Indeterminate = indeterminate == "true";
		}

		/// <summary>
		/// defStyleAttr is ignored here, while Android takes default attribute values from the
		/// style it names.
		/// </summary>
		public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
		{
		}

		protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Lowering Max or raising Min does not re-clamp a stored Progress here, unlike Android's
		/// setMax and setMin.
		/// </summary>
		public int Max { get; set; } = 100;

		public int Min { get; set; }

		int progress;

		/// <summary>
		/// The value is stored even while Indeterminate is true, which is the default here, whereas
		/// Android ignores setProgress on an indeterminate bar.
		/// </summary>
		public virtual int Progress
		{
			get => progress;
			set => progress = Math.Max(Min, Math.Min(Max, value));
		}

		public void SetProgress(int progress, bool animate) => Progress = progress;

		public int SecondaryProgress { get; set; }

		public bool Indeterminate { get; set; } = true;

		public Drawable IndeterminateDrawable { get; set; }

		public Drawable ProgressDrawable { get; set; }

		public ColorStateList IndeterminateTintList { get; set; }

		public ColorStateList ProgressTintList { get; set; }

		public void IncrementProgressBy(int diff) => Progress += diff;
	}

	public partial class ScrollView : FrameLayout
	{
		public ScrollView(Context context) : base(context)
		{
		}

		public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			FillViewport = LayoutAttributes.Get(attrs, "fillViewport") == "true";
		}

		public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
		{
		}

		protected ScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public bool FillViewport { get; set; }

		public bool SmoothScrollingEnabled { get; set; } = true;

		/// <summary>
		/// Positions are not clamped to the child's size here, and a scroll view with no child
		/// still moves. Android clamps the position and ignores the call when there is no child.
		/// </summary>
		public override void ScrollTo(int x, int y)
		{
			bool changed = x != ScrollX || y != ScrollY;
			base.ScrollTo(x, y);
			if (changed)
			{
				ViewTreeObserver.DispatchOnScrollChanged();
			}
		}

		/// <summary>
		/// This jumps at once, where Android animates the scroll.
		/// </summary>
		public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);

		public void SmoothScrollBy(int dx, int dy) => ScrollBy(dx, dy);

		/// <summary>
		/// This always reports true here, while Android returns false when the view is already at
		/// that edge.
		/// </summary>
		public bool FullScroll(FocusSearchDirection direction)
		{
			ScrollTo(ScrollX, direction == FocusSearchDirection.Up ? 0 : Math.Max(0, (GetChildAt(0)?.Height ?? 0) - Height));
			return true;
		}

		/// <summary>
		/// This scrolls all the way to the top or bottom here, while Android moves by one page
		/// height.
		/// </summary>
		public bool PageScroll(FocusSearchDirection direction) => FullScroll(direction);
	}

	public partial class HorizontalScrollView : FrameLayout
	{
		public HorizontalScrollView(Context context) : base(context)
		{
		}

		public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			FillViewport = LayoutAttributes.Get(attrs, "fillViewport") == "true";
		}

		public HorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
		{
		}

		protected HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public bool FillViewport { get; set; }

		public bool SmoothScrollingEnabled { get; set; } = true;

		public override void ScrollTo(int x, int y)
		{
			bool changed = x != ScrollX || y != ScrollY;
			base.ScrollTo(x, y);
			if (changed)
			{
				ViewTreeObserver.DispatchOnScrollChanged();
			}
		}

		public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);

		public void SmoothScrollBy(int dx, int dy) => ScrollBy(dx, dy);

		public bool FullScroll(FocusSearchDirection direction)
		{
			ScrollTo(direction == FocusSearchDirection.Left ? 0 : Math.Max(0, (GetChildAt(0)?.Width ?? 0) - Width), ScrollY);
			return true;
		}
	}
}
