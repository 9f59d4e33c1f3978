// Stand-in for Android.Views.ViewGroup: a view holding child views (add, remove, index, search), with the
// layout parameter classes, and the routing of touches to the child under the finger.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	public abstract partial class ViewGroup : View, IViewParent, IViewManager
	{
		readonly List<View> children = new List<View>();

		protected ViewGroup(Context context) : base(context)
		{
		}

		protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
		}

		protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
		}

		protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public int ChildCount => children.Count;

		public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

		public int IndexOfChild(View child) => children.IndexOf(child);

		public bool ClipChildren { get; set; } = true;

		public bool ClipToPadding { get; set; } = true;

		public void SetClipChildren(bool clipChildren) => ClipChildren = clipChildren;

		public void SetClipToPadding(bool clipToPadding) => ClipToPadding = clipToPadding;

		public DescendantFocusability DescendantFocusability { get; set; }

		public Android.Views.Animations.LayoutAnimationController LayoutAnimation { get; set; }

		internal bool Contains(View v)
		{
			for (var p = v?.Parent; p != null; p = (p as View)?.Parent)
				if (p == this)
					return true;
			return false;
		}

		public virtual void AddView(View child) => AddView(child, -1);

		public virtual void AddView(View child, int index) => AddView(child, index, child.LayoutParameters ?? GenerateDefaultLayoutParams());

		public virtual void AddView(View child, int width, int height) => AddView(child, -1, GenerateDefaultLayoutParams().WithSize(width, height));

		public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);

		public virtual void AddView(View child, int index, LayoutParams @params)
		{
			if (child.Parent != null)
				throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
			child.LayoutParameters = @params;
			child.Parent = this;
			if (index < 0 || index > children.Count)
				children.Add(child);
			else
				children.Insert(index, child);
			child.JoinTree();
			if (IsAttachedToWindow)
				child.DispatchAttached(true);
			OnViewAdded(child);
			RequestLayout();
		}

		/// <summary>
		/// Sets the parameters on any view, whereas Android throws when the view is not a child of
		/// this group.
		/// </summary>
		public virtual void UpdateViewLayout(View view, LayoutParams @params) => view.LayoutParameters = @params;

		public virtual void RemoveView(View view)
		{
			int index = children.IndexOf(view);
			if (index >= 0)
				RemoveViewAt(index);
		}

		public virtual void RemoveViewAt(int index)
		{
			var child = children[index];
			children.RemoveAt(index);
			child.Parent = null;
			// Drops focus held anywhere in the removed subtree without raising FocusChange or
			// calling the focus listener, whereas Android takes focus from the child through its
			// own focus-change callback.
			if (View.Focused != null && (View.Focused == child || (child is ViewGroup g && g.Contains(View.Focused))))
				View.Focused = null;
			if (IsAttachedToWindow)
				child.DispatchAttached(false);
			OnViewRemoved(child);
			RequestLayout();
		}

		public virtual void RemoveViews(int start, int count)
		{
			for (int i = start + count - 1; i >= start; i--)
				RemoveViewAt(i);
		}

		public virtual void RemoveAllViews()
		{
			for (int i = children.Count - 1; i >= 0; i--)
				RemoveViewAt(i);
		}

		public void RemoveAllViewsInLayout() => RemoveAllViews();

		public virtual void OnViewAdded(View child)
		{
		}

		public virtual void OnViewRemoved(View child)
		{
		}

		internal void MoveToFront(View child)
		{
			if (children.Remove(child))
				children.Add(child);
		}

		protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

		public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

		internal override View FindViewTraversal(int id)
		{
			var found = base.FindViewTraversal(id);
			if (found != null)
				return found;
			foreach (var child in children)
			{
				found = child.FindViewTraversal(id);
				if (found != null)
					return found;
			}
			return null;
		}

		internal override View FindViewWithTagTraversal(Java.Lang.Object tag)
		{
			var found = base.FindViewWithTagTraversal(tag);
			if (found != null)
				return found;
			foreach (var child in children)
			{
				found = child.FindViewWithTagTraversal(tag);
				if (found != null)
					return found;
			}
			return null;
		}

		internal override void DispatchAttached(bool attached)
		{
			base.DispatchAttached(attached);
			foreach (var child in children.ToArray())
				child.DispatchAttached(attached);
		}

		View touchTarget;
		bool disallowIntercept;

		/// <summary>As Android: a down goes to the child under the finger if it takes it, which then gets the rest of
		/// the gesture, unless this group intercepts; with no child taking it, this view handles it. The stand-in's
		/// layouts are not the app's real ones, so the view under the finger is the one the host names (MotionEvent.Under).</summary>
		public override bool DispatchTouchEvent(MotionEvent e)
		{
			if (e.Action == MotionEventActions.Down)
			{
				touchTarget = null;
				disallowIntercept = false;
			}
			bool intercepted = (e.Action == MotionEventActions.Down || touchTarget != null) && !disallowIntercept && OnInterceptTouchEvent(e);
			var under = e.Action == MotionEventActions.Down && !intercepted ? children.FirstOrDefault(c => c == e.Under || (c as ViewGroup)?.Contains(e.Under) == true) : null;
			if (under != null && under.Visibility == ViewStates.Visible && under.DispatchTouchEvent(e.Offset(ScrollX - under.Left - under.TranslationX, ScrollY - under.Top - under.TranslationY)))
			{
				touchTarget = under;
				return true;
			}
			if (touchTarget == null)
				return base.DispatchTouchEvent(e);
			var target = touchTarget;
			if (intercepted || e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Cancel)
				touchTarget = null;
			var offset = e.Offset(ScrollX - target.Left - target.TranslationX, ScrollY - target.Top - target.TranslationY);
			return target.DispatchTouchEvent(intercepted ? offset.With(MotionEventActions.Cancel) : offset);
		}

		public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

		public virtual void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
		{
			this.disallowIntercept = disallowIntercept;
			(Parent as ViewGroup)?.RequestDisallowInterceptTouchEvent(disallowIntercept);
		}

		public static int GetChildMeasureSpec(int spec, int padding, int childDimension)
		{
			int size = Math.Max(0, MeasureSpec.GetSize(spec) - padding);
			if (childDimension >= 0)
				return MeasureSpec.MakeMeasureSpec(childDimension, MeasureSpecMode.Exactly);
			if (childDimension == LayoutParams.MatchParent)
				return MeasureSpec.MakeMeasureSpec(size, MeasureSpec.GetMode(spec) == MeasureSpecMode.Unspecified ? MeasureSpecMode.Unspecified : MeasureSpecMode.Exactly);
			return MeasureSpec.MakeMeasureSpec(size, MeasureSpec.GetMode(spec) == MeasureSpecMode.Unspecified ? MeasureSpecMode.Unspecified : MeasureSpecMode.AtMost);
		}

		protected virtual void MeasureChild(View child, int parentWidthMeasureSpec, int parentHeightMeasureSpec)
		{
			var lp = child.LayoutParameters ?? GenerateDefaultLayoutParams();
			child.Measure(GetChildMeasureSpec(parentWidthMeasureSpec, PaddingLeft + PaddingRight, lp.Width), GetChildMeasureSpec(parentHeightMeasureSpec, PaddingTop + PaddingBottom, lp.Height));
		}

		protected virtual void MeasureChildren(int widthMeasureSpec, int heightMeasureSpec)
		{
			foreach (var child in children)
				if (child.Visibility != ViewStates.Gone)
					MeasureChild(child, widthMeasureSpec, heightMeasureSpec);
		}

		public partial class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int FillParent = -1;
			public const int WrapContent = -2;

			public LayoutParams(int width, int height)
			{
				Width = width;
				Height = height;
			}

			public LayoutParams(LayoutParams source)
			{
				Width = source.Width;
				Height = source.Height;
			}

			public LayoutParams(Context c, IAttributeSet attrs)
			{
				// A missing layout_width or layout_height falls back to WrapContent here, whereas
				// Android throws when either attribute is absent.
				Width = LayoutAttributes.Dimension(c, attrs, "layout_width", WrapContent);
				Height = LayoutAttributes.Dimension(c, attrs, "layout_height", WrapContent);
			}

			protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			public int Width { get; set; }

			public int Height { get; set; }

			internal LayoutParams WithSize(int width, int height)
			{
				Width = width;
				Height = height;
				return this;
			}
		}

		public partial class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams(int width, int height) : base(width, height)
			{
			}

			public MarginLayoutParams(LayoutParams source) : base(source)
			{
				if (source is MarginLayoutParams m)
					SetMargins(m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin);
			}

			public MarginLayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
			{
				int all = LayoutAttributes.Dimension(c, attrs, "layout_margin", 0);
				// An explicit left or right margin wins over start or end here, while Android lets
				// start and end take precedence when they are given.
				LeftMargin = LayoutAttributes.Dimension(c, attrs, "layout_marginLeft", LayoutAttributes.Dimension(c, attrs, "layout_marginStart", all));
				RightMargin = LayoutAttributes.Dimension(c, attrs, "layout_marginRight", LayoutAttributes.Dimension(c, attrs, "layout_marginEnd", all));
				TopMargin = LayoutAttributes.Dimension(c, attrs, "layout_marginTop", all);
				BottomMargin = LayoutAttributes.Dimension(c, attrs, "layout_marginBottom", all);
			}

			protected MarginLayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			public int LeftMargin { get; set; }

			public int TopMargin { get; set; }

			public int RightMargin { get; set; }

			public int BottomMargin { get; set; }

			/// <summary>
			/// Start and end margins are just aliases for left and right here, whereas Android
			/// keeps them as separate values resolved by layout direction.
			/// </summary>
			public int MarginStart
			{
				get => LeftMargin;
				set => LeftMargin = value;
			}

			public int MarginEnd
			{
				get => RightMargin;
				set => RightMargin = value;
			}

			public void SetMargins(int left, int top, int right, int bottom)
			{
				LeftMargin = left;
				TopMargin = top;
				RightMargin = right;
				BottomMargin = bottom;
			}
		}
	}

	public enum DescendantFocusability
	{
		BeforeDescendants = 131072,
		AfterDescendants = 262144,
		BlockDescendants = 393216,
	}

	public partial interface IViewManager : IJavaObject
	{
	}
}
