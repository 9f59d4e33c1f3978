// Stand-in for Android.Views.View: a node of the view tree keeping its id, visibility, state, tag, layout
// parameters, padding, background, listeners and size; nothing is drawn. Posted work goes to the UI thread.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;

namespace Android.Views
{
	public partial class View : Java.Lang.Object
	{
		public const int NoId = -1;
		public const int Visible = 0;
		public const int Invisible = 4;
		public const int Gone = 8;
		public const int GenerateViewIdBase = 0x00FF0000;
		static int nextGeneratedId = 1;

		Context context;
		ViewStates visibility = ViewStates.Visible;
		bool enabled = true;
		ViewGroup.LayoutParams layoutParameters;
		ViewTreeObserver viewTreeObserver;
		int width;
		int height;

		public View(Context context)
		{
			this.context = context;
		}

		public View(Context context, IAttributeSet attrs) : this(context)
		{
			Attributes = attrs;
			if (attrs != null)
				ReadViewAttributes(attrs);
		}

		public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
		{
		}

		public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs)
		{
		}

		protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>The attributes the view was inflated with (null when made in code).</summary>
		public IAttributeSet Attributes { get; private set; }

		public Context Context => context ?? Android.App.Application.Context;

		public Resources Resources => Context.Resources;

		public virtual int Id { get; set; } = NoId;

		/// <summary>
		/// Counts up from 0x00FF0001 with no wrap-around and no guard for threads, whereas
		/// Android's generateViewId() counts from 1, wraps before 0x00FFFFFF and is thread-safe.
		/// </summary>
		public static int GenerateViewId() => GenerateViewIdBase + nextGeneratedId++;

		public virtual ViewStates Visibility
		{
			get => visibility;
			set
			{
				if (visibility == value)
					return;
				visibility = value;
				RequestLayout();
			}
		}

		/// <summary>
		/// Gives true for a view whose chain of parents ends without reaching a window, whereas
		/// Android's isShown() gives false once the chain ends unattached.
		/// </summary>
		public bool IsShown
		{
			get
			{
				for (View v = this; v != null; v = v.Parent as View)
					if (v.Visibility != ViewStates.Visible)
						return false;
				return true;
			}
		}

		public virtual bool Enabled
		{
			get => enabled;
			set => enabled = value;
		}

		public virtual bool Selected { get; set; }

		public virtual bool Activated { get; set; }

		public virtual bool Pressed { get; set; }

		public virtual bool Clickable { get; set; }

		public virtual bool LongClickable { get; set; }

		public virtual bool Focusable { get; set; }

		public virtual bool FocusableInTouchMode { get; set; }

		public virtual bool IsFocused => Focused == this;

		public bool HasFocus => Focused != null && (Focused == this || (this is ViewGroup g && g.Contains(Focused)));

		internal static View Focused { get; set; }

		/// <summary>
		/// Grants focus to any EditText or to a view flagged Focusable or FocusableInTouchMode,
		/// without Android's checks on visibility, enabled state, touch mode or the parents'
		/// DescendantFocusability; the old holder is told of its loss before the new one is told of
		/// its gain.
		/// </summary>
		public virtual bool RequestFocus()
		{
			if (!Focusable && !FocusableInTouchMode && !(this is Android.Widget.EditText))
				return false;
			var old = Focused;
			Focused = this;
			if (old != null && old != this)
				old.OnFocusChanged(false);
			if (old != this)
				OnFocusChanged(true);
			return true;
		}

		/// <summary>
		/// The direction is ignored here, so a group never searches its children in that direction.
		/// </summary>
		public bool RequestFocus(FocusSearchDirection direction) => RequestFocus();

		/// <summary>
		/// Only clears the shared holder, whereas Android then tries to give focus back to the
		/// first focusable view in the window.
		/// </summary>
		public virtual void ClearFocus()
		{
			if (Focused == this)
			{
				Focused = null;
				OnFocusChanged(false);
			}
		}

		void OnFocusChanged(bool hasFocus)
		{
			FocusChange?.Invoke(this, new FocusChangeEventArgs(hasFocus));
			onFocusChangeListener?.OnFocusChange(this, hasFocus);
		}

		public virtual Java.Lang.Object Tag { get; set; }

		readonly Dictionary<int, Java.Lang.Object> keyedTags = new Dictionary<int, Java.Lang.Object>();

		public Java.Lang.Object GetTag(int key) => keyedTags.TryGetValue(key, out var v) ? v : null;

		public void SetTag(int key, Java.Lang.Object tag) => keyedTags[key] = tag;

		public IViewParent Parent { get; internal set; }

		public View RootView
		{
			get
			{
				View v = this;
				while (v.Parent is View p)
					v = p;
				return v;
			}
		}

		public virtual ViewGroup.LayoutParams LayoutParameters
		{
			get => layoutParameters;
			set
			{
				layoutParameters = value;
				RequestLayout();
			}
		}

		public string ContentDescription { get; set; }

		public ImportantForAccessibility ImportantForAccessibility { get; set; }

		public virtual TextAlignment TextAlignment { get; set; }

		public virtual LayoutDirection LayoutDirection { get; set; }

		public int Width => width;

		public int Height => height;

		public int MeasuredWidth { get; private set; }

		public int MeasuredHeight { get; private set; }

		public int Left { get; set; }

		public int Top { get; set; }

		public int Right { get; set; }

		public int Bottom { get; set; }

		public float Alpha { get; set; } = 1f;

		public float TranslationX { get; set; }

		public float TranslationY { get; set; }

		public float TranslationZ { get; set; }

		public float Elevation { get; set; }

		public float ScaleX { get; set; } = 1f;

		public float ScaleY { get; set; } = 1f;

		public float Rotation { get; set; }

		public float RotationX { get; set; }

		public float RotationY { get; set; }

		public float PivotX { get; set; }

		public float PivotY { get; set; }

		public float GetX() => Left + TranslationX;

		public float GetY() => Top + TranslationY;

		public void SetX(float x) => TranslationX = x - Left;

		public void SetY(float y) => TranslationY = y - Top;

		public int ScrollX { get; set; }

		public int ScrollY { get; set; }

		public virtual void ScrollTo(int x, int y)
		{
			ScrollX = x;
			ScrollY = y;
		}

		public virtual void ScrollBy(int x, int y) => ScrollTo(ScrollX + x, ScrollY + y);

		public int MinimumHeight { get; set; }

		public int MinimumWidth { get; set; }

		public int PaddingLeft { get; private set; }

		public int PaddingTop { get; private set; }

		public int PaddingRight { get; private set; }

		public int PaddingBottom { get; private set; }

		public int PaddingStart => PaddingLeft;

		public int PaddingEnd => PaddingRight;

		public virtual void SetPadding(int left, int top, int right, int bottom)
		{
			PaddingLeft = left;
			PaddingTop = top;
			PaddingRight = right;
			PaddingBottom = bottom;
		}

		/// <summary>
		/// Start maps to left and end to right whatever the LayoutDirection, unlike Android, which
		/// swaps them for right-to-left views.
		/// </summary>
		public virtual void SetPaddingRelative(int start, int top, int end, int bottom) => SetPadding(start, top, end, bottom);

		public Drawable Background { get; set; }

		public int BackgroundResource { get; private set; }

		public virtual void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

		public virtual void SetBackgroundResource(int resid)
		{
			BackgroundResource = resid;
			Background = resid == 0 ? null : Resources.GetDrawable(resid);
		}

		public void SetBackgroundDrawable(Drawable background) => Background = background;

		public ColorStateList BackgroundTintList { get; set; }

		public LayerType LayerType { get; private set; }

		public void SetLayerType(LayerType layerType, Paint paint) => LayerType = layerType;

		public Android.OS.IBinder WindowToken => IsAttachedToWindow ? windowToken ??= new Android.OS.Binder() : null;

		Android.OS.IBinder windowToken;

		public Android.OS.IBinder ApplicationWindowToken => WindowToken;

		public ViewTreeObserver ViewTreeObserver
		{
			get
			{
				var root = RootView;
				if (root != this)
					return root.ViewTreeObserver;
				if (viewTreeObserver == null || !viewTreeObserver.IsAlive)
					viewTreeObserver = new ViewTreeObserver(this);
				return viewTreeObserver;
			}
		}

		/// <summary>Called once the view has a parent: its own observer's listeners go to the tree's observer.</summary>
		internal void JoinTree()
		{
			if (viewTreeObserver != null && viewTreeObserver.IsAlive)
				viewTreeObserver.MergeInto(RootView.ViewTreeObserver);
			viewTreeObserver = null;
		}

		public bool IsAttachedToWindow => RootView.attachedToWindow;

		internal bool attachedToWindow;

		/// <summary>
		/// Empty in this stub, whereas Android marks the view dirty and schedules a redraw.
		/// </summary>
		public virtual void Invalidate()
		{
		}

		public virtual void PostInvalidate()
		{
		}

		/// <summary>Asks for a layout pass of the window the view is in (run soon on the UI thread).</summary>
		public virtual void RequestLayout()
		{
			var root = RootView;
			if (root.attachedToWindow)
				LayoutPass.Schedule(root);
		}

		public bool IsLayoutRequested => LayoutPass.IsScheduled(RootView);

		public bool IsLaidOut => width > 0 || height > 0;

		public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

		protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			int width = Resolve(ContentWidth(widthMeasureSpec), widthMeasureSpec, MinimumWidth);
			int height = Resolve(ContentHeight(width, heightMeasureSpec), heightMeasureSpec, MinimumHeight);
			SetMeasuredDimension(width, height);
		}

		/// <summary>The width the view's content wants (a plain view takes what it is offered, as Android's does).</summary>
		internal virtual int ContentWidth(int widthMeasureSpec) => MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.Unspecified ? PaddingLeft + PaddingRight : MeasureSpec.GetSize(widthMeasureSpec);

		/// <summary>The height the view's content wants for a given width.</summary>
		internal virtual int ContentHeight(int width, int heightMeasureSpec) => MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.Unspecified ? PaddingTop + PaddingBottom : MeasureSpec.GetSize(heightMeasureSpec);

		internal static int Resolve(int content, int measureSpec, int minimum)
		{
			content = Math.Max(content, minimum);
			int size = MeasureSpec.GetSize(measureSpec);
			switch (MeasureSpec.GetMode(measureSpec))
			{
				case MeasureSpecMode.Exactly:
					return size;
				case MeasureSpecMode.AtMost:
					return Math.Min(content, size);
				default:
					return content;
			}
		}

		protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
		{
			MeasuredWidth = measuredWidth;
			MeasuredHeight = measuredHeight;
		}

		public virtual void Layout(int l, int t, int r, int b)
		{
			int oldw = width, oldh = height;
			Left = l;
			Top = t;
			Right = r;
			Bottom = b;
			width = r - l;
			height = b - t;
			if (oldw != width || oldh != height)
			{
				LayoutPass.Changed = true;
				OnSizeChanged(width, height, oldw, oldh);
			}
			OnLayout(oldw != width || oldh != height, l, t, r, b);
		}

		protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
		{
		}

		protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh)
		{
		}

		protected virtual void OnDraw(Canvas canvas)
		{
		}

		public virtual void Draw(Canvas canvas) => OnDraw(canvas);

		protected virtual void OnFinishInflate()
		{
		}

		internal void FinishInflate() => OnFinishInflate();

		protected virtual void OnAttachedToWindow()
		{
		}

		protected virtual void OnDetachedFromWindow()
		{
		}

		internal virtual void DispatchAttached(bool attached)
		{
			if (attached)
				OnAttachedToWindow();
			else
				OnDetachedFromWindow();
		}

		/// <summary>
		/// Sums Left/Top plus whole-pixel translation up the parent chain, leaving out parents'
		/// scroll, scale and rotation and the window's place on the screen, all of which Android
		/// takes into account.
		/// </summary>
		public void GetLocationOnScreen(int[] outLocation)
		{
			int x = 0, y = 0;
			for (View v = this; v != null; v = v.Parent as View)
			{
				x += v.Left + (int)v.TranslationX;
				y += v.Top + (int)v.TranslationY;
			}
			outLocation[0] = x;
			outLocation[1] = y;
		}

		public void GetLocationInWindow(int[] outLocation) => GetLocationOnScreen(outLocation);

		/// <summary>
		/// Returns the full, unclipped bounds and the IsShown result, whereas Android clips the
		/// rectangle against each parent and returns false when nothing is left visible.
		/// </summary>
		public bool GetGlobalVisibleRect(Rect r)
		{
			int[] loc = new int[2];
			GetLocationOnScreen(loc);
			r.Set(loc[0], loc[1], loc[0] + width, loc[1] + height);
			return IsShown;
		}

		public void GetDrawingRect(Rect outRect) => outRect.Set(ScrollX, ScrollY, ScrollX + width, ScrollY + height);

		public void GetHitRect(Rect outRect) => outRect.Set(Left, Top, Right, Bottom);

		public View FindViewById(int id) => FindViewTraversal(id);

		public T FindViewById<T>(int id) where T : View => FindViewTraversal(id) as T;

		internal virtual View FindViewTraversal(int id) => id != NoId && Id == id ? this : null;

		public View FindViewWithTag(Java.Lang.Object tag) => FindViewWithTagTraversal(tag);

		internal virtual View FindViewWithTagTraversal(Java.Lang.Object tag) => tag != null && tag.Equals(Tag) ? this : null;

		public virtual bool Post(Action action)
		{
			Android.OS.Handler.PostToMain(action, 0);
			return true;
		}

		public virtual bool PostDelayed(Action action, long delayMillis)
		{
			Android.OS.Handler.PostToMain(action, delayMillis);
			return true;
		}

		public bool Post(Java.Lang.IRunnable action) => Post(action.Run);

		public bool PostDelayed(Java.Lang.IRunnable action, long delayMillis) => PostDelayed(action.Run, delayMillis);

		public void PostOnAnimation(Action action) => Post(action);

		public Android.Views.Animations.Animation Animation { get; set; }

		public void StartAnimation(Android.Views.Animations.Animation animation)
		{
			Animation = animation;
			animation?.RunOn(this);
		}

		public void SetAnimation(Android.Views.Animations.Animation animation) => Animation = animation;

		public void ClearAnimation() => Animation = null;

		public ViewPropertyAnimator Animate() => new ViewPropertyAnimator(this);

		public virtual void BringToFront()
		{
			if (Parent is ViewGroup group)
				group.MoveToFront(this);
		}

		public virtual bool DispatchTouchEvent(MotionEvent e)
		{
			if (onTouchListener != null && Enabled && onTouchListener.OnTouch(this, e))
				return true;
			if (Touch != null && Enabled)
			{
				var args = new TouchEventArgs(true, e);
				Touch(this, args);
				if (args.Handled)
					return true;
			}
			return OnTouchEvent(e);
		}

		/// <summary>
		/// Clicks on Up alone, with no pressed state, long-press timing or check that the finger
		/// stayed inside the view, all of which Android's onTouchEvent performs.
		/// </summary>
		public virtual bool OnTouchEvent(MotionEvent e)
		{
			if (!Enabled)
				return Clickable;
			if (e.Action == MotionEventActions.Up && (Clickable || onClickListener != null))
			{
				PerformClick();
				return true;
			}
			return Clickable || LongClickable;
		}

		public void SetOnClickListener(IOnClickListener l)
		{
			onClickListener = l;
			if (l != null)
				Clickable = true;
		}

		public void SetOnLongClickListener(IOnLongClickListener l)
		{
			onLongClickListener = l;
			if (l != null)
				LongClickable = true;
		}

		public void SetOnTouchListener(IOnTouchListener l) => onTouchListener = l;

		public void SetOnFocusChangeListener(IOnFocusChangeListener l) => onFocusChangeListener = l;

		public IOnFocusChangeListener OnFocusChangeListener
		{
			get => onFocusChangeListener;
			set => onFocusChangeListener = value;
		}

		IOnClickListener onClickListener;
		IOnLongClickListener onLongClickListener;
		IOnTouchListener onTouchListener;
		IOnFocusChangeListener onFocusChangeListener;
		WeakReference clickImplementor;

		// As in Mono.Android, the Click event's handlers sit in one listener set through SetOnClickListener, so a
		// listener set later replaces them, and the view has one click listener at a time.
		public event EventHandler Click
		{
			add => Java.Interop.EventHelper.AddEventHandler<IOnClickListener, ClickImplementor>(ref clickImplementor, () => new ClickImplementor(this), SetOnClickListener, h => h.Handler += value);
			remove => Java.Interop.EventHelper.RemoveEventHandler<IOnClickListener, ClickImplementor>(ref clickImplementor, h => h.Handler == null, l => SetOnClickListener(null), h => h.Handler -= value);
		}

		sealed class ClickImplementor : Java.Lang.Object, IOnClickListener
		{
			readonly View sender;

			public ClickImplementor(View sender)
			{
				this.sender = sender;
			}

			public EventHandler Handler;

			public void OnClick(View v) => Handler?.Invoke(sender, EventArgs.Empty);
		}

		public event EventHandler<LongClickEventArgs> LongClick;

		public event EventHandler<TouchEventArgs> Touch;

		public event EventHandler<FocusChangeEventArgs> FocusChange;

		public bool HasOnClickListeners => onClickListener != null;

		public virtual bool PerformClick()
		{
			if (onClickListener == null)
				return false;
			onClickListener.OnClick(this);
			return true;
		}

		public virtual bool PerformLongClick()
		{
			if (onLongClickListener != null && onLongClickListener.OnLongClick(this))
				return true;
			if (LongClick != null)
			{
				var args = new LongClickEventArgs(true);
				LongClick(this, args);
				return args.Handled;
			}
			return false;
		}

		public override string ToString() => GetType().Name + "{" + (Id != NoId ? "id=" + Id : "") + "}";
	}

	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	public enum ImportantForAccessibility
	{
		Auto = 0,
		Yes = 1,
		No = 2,
		NoHideDescendants = 4,
	}

	public enum TextAlignment
	{
		Inherit = 0,
		Gravity = 1,
		TextStart = 2,
		TextEnd = 3,
		Center = 4,
		ViewStart = 5,
		ViewEnd = 6,
	}

	public enum LayoutDirection
	{
		Ltr = 0,
		Rtl = 1,
		Inherit = 2,
		Locale = 3,
	}

	public enum FocusSearchDirection
	{
		Backward = 1,
		Forward = 2,
		Left = 17,
		Up = 33,
		Right = 66,
		Down = 130,
	}

	public enum LayerType
	{
		None = 0,
		Software = 1,
		Hardware = 2,
	}

	public partial interface IViewParent : IJavaObject
	{
		IViewParent Parent { get; }
	}
}
