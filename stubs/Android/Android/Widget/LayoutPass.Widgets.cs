// Stand-in for the measuring of Android.Widget's views: linear layouts (row or column, weights), lists and
// scroll views (unbounded along their axis, items one under another), text (about half an em per character,
// wrapped to the width) and images (the drawable's size).
using System;
using Android.Views;

namespace Android.Widget
{
	public partial class LinearLayout
	{
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			bool vertical = Orientation == Orientation.Vertical;
			int along = 0, across = 0;
			float totalWeight = 0;
			for (int i = 0; i < ChildCount; i++)
			{
				var child = GetChildAt(i);
				if (child.Visibility == ViewStates.Gone)
					continue;
				var lp = child.LayoutParameters as LayoutParams;
				totalWeight += lp?.Weight ?? 0;
				if (vertical)
					MeasureChildWithMargins(child, widthMeasureSpec, 0, MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), 0);
				else
					MeasureChildWithMargins(child, MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), 0, heightMeasureSpec, 0);
				var (l, t, r, b) = Margins(child);
				along += vertical ? child.MeasuredHeight + t + b : child.MeasuredWidth + l + r;
				across = Math.Max(across, vertical ? child.MeasuredWidth + l + r : child.MeasuredHeight + t + b);
			}
			int spec = vertical ? heightMeasureSpec : widthMeasureSpec;
			int padding = vertical ? PaddingTop + PaddingBottom : PaddingLeft + PaddingRight;
			int size = Resolve(along + padding, spec, vertical ? MinimumHeight : MinimumWidth);
			int extra = size - padding - along;
			if (totalWeight > 0 && MeasureSpec.GetMode(spec) != MeasureSpecMode.Unspecified)
			{
				float sum = WeightSum > 0 ? WeightSum : totalWeight;
				for (int i = 0; i < ChildCount; i++)
				{
					var child = GetChildAt(i);
					var lp = child.LayoutParameters as LayoutParams;
					if (child.Visibility == ViewStates.Gone || lp == null || lp.Weight <= 0)
						continue;
					int share = (int)(extra * lp.Weight / sum);
					if (vertical)
						child.Measure(GetChildMeasureSpec(widthMeasureSpec, PaddingLeft + PaddingRight + lp.LeftMargin + lp.RightMargin, lp.Width), MeasureSpec.MakeMeasureSpec(Math.Max(0, child.MeasuredHeight + share), MeasureSpecMode.Exactly));
					else
						child.Measure(MeasureSpec.MakeMeasureSpec(Math.Max(0, child.MeasuredWidth + share), MeasureSpecMode.Exactly), GetChildMeasureSpec(heightMeasureSpec, PaddingTop + PaddingBottom + lp.TopMargin + lp.BottomMargin, lp.Height));
				}
			}
			int otherSpec = vertical ? widthMeasureSpec : heightMeasureSpec;
			int otherPadding = vertical ? PaddingLeft + PaddingRight : PaddingTop + PaddingBottom;
			int other = Resolve(across + otherPadding, otherSpec, vertical ? MinimumWidth : MinimumHeight);
			if (vertical)
				SetMeasuredDimension(other, size);
			else
				SetMeasuredDimension(size, other);
		}

		/// <summary>
		/// Gravity and layout_gravity are not applied here: children are stacked from the padded
		/// top-left corner, whereas Android positions them by gravity.
		/// </summary>
		protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
		{
			bool vertical = Orientation == Orientation.Vertical;
			int x = PaddingLeft, y = PaddingTop;
			for (int i = 0; i < ChildCount; i++)
			{
				var child = GetChildAt(i);
				if (child.Visibility == ViewStates.Gone)
					continue;
				var (l, t, r, b) = Margins(child);
				if (vertical)
				{
					child.Layout(x + l, y + t, x + l + child.MeasuredWidth, y + t + child.MeasuredHeight);
					y += t + child.MeasuredHeight + b;
				}
				else
				{
					child.Layout(x + l, y + t, x + l + child.MeasuredWidth, y + t + child.MeasuredHeight);
					x += l + child.MeasuredWidth + r;
				}
			}
		}
	}

	public abstract partial class AbsListView
	{
		/// <summary>Every item view is laid out, one under another, at the list's width.</summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			int total = 0, widest = 0;
			for (int i = 0; i < ChildCount; i++)
			{
				var child = GetChildAt(i);
				if (child.Visibility == ViewStates.Gone)
					continue;
				MeasureChildWithMargins(child, widthMeasureSpec, 0, MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), 0);
				total += child.MeasuredHeight;
				widest = Math.Max(widest, child.MeasuredWidth);
			}
			SetMeasuredDimension(Resolve(widest + PaddingLeft + PaddingRight, widthMeasureSpec, MinimumWidth), Resolve(total + PaddingTop + PaddingBottom, heightMeasureSpec, MinimumHeight));
		}

		protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
		{
			int y = PaddingTop;
			for (int i = 0; i < ChildCount; i++)
			{
				var child = GetChildAt(i);
				if (child.Visibility == ViewStates.Gone)
					continue;
				child.Layout(PaddingLeft, y, PaddingLeft + child.MeasuredWidth, y + child.MeasuredHeight);
				y += child.MeasuredHeight;
			}
		}
	}

	public partial class ScrollView
	{
		/// <summary>
		/// FillViewport is not used here, while in Android it stretches a shorter child to fill the
		/// scroll view.
		/// </summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
			var child = ChildCount > 0 ? GetChildAt(0) : null;
			if (child != null && child.Visibility != ViewStates.Gone)
				MeasureChildWithMargins(child, widthMeasureSpec, 0, MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), 0);
		}
	}

	public partial class HorizontalScrollView
	{
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
			var child = ChildCount > 0 ? GetChildAt(0) : null;
			if (child != null && child.Visibility != ViewStates.Gone)
				MeasureChildWithMargins(child, MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), 0, heightMeasureSpec, 0);
		}
	}

	public partial class TextView
	{
		float CharWidth => TextSize * 0.5f;

		internal override int ContentWidth(int widthMeasureSpec)
		{
			int longest = 0;
			foreach (string line in (Text.Length > 0 ? Text : Hint ?? "").Split('\n'))
				longest = Math.Max(longest, line.Length);
			return Math.Min(MaxWidth, (int)Math.Ceiling(longest * CharWidth) + CompoundPaddingLeft + CompoundPaddingRight);
		}

		/// <summary>
		/// Lines are counted by characters here, not broken at word boundaries as Android's text
		/// layout does, so wrapped text may take fewer lines than on a device.
		/// </summary>
		internal override int ContentHeight(int width, int heightMeasureSpec)
		{
			int inner = Math.Max(1, width - CompoundPaddingLeft - CompoundPaddingRight);
			int lines = 0;
			foreach (string line in (Text.Length > 0 ? Text : Hint ?? "").Split('\n'))
				lines += Math.Max(1, (int)Math.Ceiling(line.Length * CharWidth / inner));
			lines = Math.Max(MinLines, Math.Min(MaxLines, lines));
			return lines * LineHeight + CompoundPaddingTop + CompoundPaddingBottom;
		}
	}

	public partial class ImageView
	{
		internal override int ContentWidth(int widthMeasureSpec) => Math.Max(0, Drawable?.IntrinsicWidth ?? 0) + PaddingLeft + PaddingRight;

		internal override int ContentHeight(int width, int heightMeasureSpec) => Math.Max(0, Drawable?.IntrinsicHeight ?? 0) + PaddingTop + PaddingBottom;
	}

	public partial class ProgressBar
	{
		internal override int ContentWidth(int widthMeasureSpec) => (int)(48 * Resources.DisplayMetrics.Density) + PaddingLeft + PaddingRight;

		internal override int ContentHeight(int width, int heightMeasureSpec) => (int)(48 * Resources.DisplayMetrics.Density) + PaddingTop + PaddingBottom;
	}
}
