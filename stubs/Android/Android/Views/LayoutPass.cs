// Stand-in for Android's measure/layout traversal: a window's views get sizes and positions from their layout
// parameters (frame-like stacking by default, linear layouts in a row or column with weights, lists and
// scroll views unbounded along their axis), text estimated from its length. Run on resume and when a view
// asks for layout; the tree's global-layout listeners are told when sizes changed.
using System;
using System.Collections.Generic;
using Android.Widget;

namespace Android.Views
{
	public static partial class LayoutPass
	{
		static readonly HashSet<View> scheduled = new HashSet<View>();

		[ThreadStatic]
		internal static bool Changed;

		internal static bool IsScheduled(View root) => scheduled.Contains(root);

		internal static void Schedule(View root)
		{
			lock (scheduled)
				if (!scheduled.Add(root))
					return;
			Android.OS.Handler.PostToMain(() => Run(root), 0);
		}

		/// <summary>Measures and lays out a window's views (the root fills the display, or wraps its content
		/// up to the display for a dialog) and tells the global-layout listeners when something moved.</summary>
		public static void Run(View root, bool wrap = false)
		{
			lock (scheduled)
				scheduled.Remove(root);
			if (!root.attachedToWindow)
				return;
			var metrics = root.Resources.DisplayMetrics;
			var mode = wrap ? MeasureSpecMode.AtMost : MeasureSpecMode.Exactly;
			Changed = false;
			root.Measure(View.MeasureSpec.MakeMeasureSpec(metrics.WidthPixels, mode), View.MeasureSpec.MakeMeasureSpec(metrics.HeightPixels, mode));
			root.Layout(0, 0, root.MeasuredWidth, root.MeasuredHeight);
			bool first = !root.laidOut;
			root.laidOut = true;
			if (Changed || first)
				root.ViewTreeObserver.DispatchOnGlobalLayout();
		}
	}

	public partial class View
	{
		internal bool laidOut;
	}

	public abstract partial class ViewGroup
	{
		/// <summary>Measures each shown child against the space left inside the padding and its margins.</summary>
		protected void MeasureChildWithMargins(View child, int parentWidthMeasureSpec, int widthUsed, int parentHeightMeasureSpec, int heightUsed)
		{
			var lp = child.LayoutParameters ?? GenerateDefaultLayoutParams();
			var m = lp as MarginLayoutParams;
			int horizontal = PaddingLeft + PaddingRight + (m?.LeftMargin ?? 0) + (m?.RightMargin ?? 0) + widthUsed;
			int vertical = PaddingTop + PaddingBottom + (m?.TopMargin ?? 0) + (m?.BottomMargin ?? 0) + heightUsed;
			child.Measure(GetChildMeasureSpec(parentWidthMeasureSpec, horizontal, lp.Width), GetChildMeasureSpec(parentHeightMeasureSpec, vertical, lp.Height));
		}

		internal static (int left, int top, int right, int bottom) Margins(View child)
		{
			var m = child.LayoutParameters as MarginLayoutParams;
			return (m?.LeftMargin ?? 0, m?.TopMargin ?? 0, m?.RightMargin ?? 0, m?.BottomMargin ?? 0);
		}

		/// <summary>Measures each shown child within the specs; gives the widest and tallest, margins included.</summary>
		protected (int maxWidth, int maxHeight) MeasureChildrenStacked(int widthMeasureSpec, int heightMeasureSpec)
		{
			int maxWidth = 0, maxHeight = 0;
			for (int i = 0; i < ChildCount; i++)
			{
				var child = GetChildAt(i);
				if (child.Visibility == ViewStates.Gone)
					continue;
				MeasureChildWithMargins(child, widthMeasureSpec, 0, heightMeasureSpec, 0);
				var (l, t, r, b) = Margins(child);
				maxWidth = Math.Max(maxWidth, child.MeasuredWidth + l + r);
				maxHeight = Math.Max(maxHeight, child.MeasuredHeight + t + b);
			}
			return (maxWidth, maxHeight);
		}

		/// <summary>By default children are stacked on top of each other (as in a FrameLayout).</summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			var (maxWidth, maxHeight) = MeasureChildrenStacked(widthMeasureSpec, heightMeasureSpec);
			SetMeasuredDimension(Resolve(maxWidth + PaddingLeft + PaddingRight, widthMeasureSpec, MinimumWidth), Resolve(maxHeight + PaddingTop + PaddingBottom, heightMeasureSpec, MinimumHeight));
		}

		protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
		{
			int width = right - left, height = bottom - top;
			for (int i = 0; i < ChildCount; i++)
			{
				var child = GetChildAt(i);
				if (child.Visibility == ViewStates.Gone)
					continue;
				var (l, t, r, b) = Margins(child);
				var gravity = (child.LayoutParameters as FrameLayout.LayoutParams)?.Gravity ?? (GravityFlags)(-1);
				if ((int)gravity == -1)
					gravity = GravityFlags.Top | GravityFlags.Start;
				int x = PaddingLeft + l, y = PaddingTop + t;
				var horizontal = gravity & GravityFlags.HorizontalGravityMask;
				if (horizontal == GravityFlags.CenterHorizontal)
					x = PaddingLeft + (width - PaddingLeft - PaddingRight - child.MeasuredWidth) / 2 + l - r;
				else if (horizontal == GravityFlags.Right)
					x = width - PaddingRight - r - child.MeasuredWidth;
				var vertical = gravity & GravityFlags.VerticalGravityMask;
				if (vertical == GravityFlags.CenterVertical)
					y = PaddingTop + (height - PaddingTop - PaddingBottom - child.MeasuredHeight) / 2 + t - b;
				else if (vertical == GravityFlags.Bottom)
					y = height - PaddingBottom - b - child.MeasuredHeight;
				child.Layout(x, y, x + child.MeasuredWidth, y + child.MeasuredHeight);
			}
		}
	}
}
