// Stand-in for the measuring of Android.Widget.RelativeLayout: children are placed by their rules (parent
// edges, centre, left/right of, above/below and aligned with siblings); the layout wraps the placed children.
using System;
using System.Collections.Generic;
using Android.Views;

namespace Android.Widget
{
	public partial class RelativeLayout
	{
		readonly Dictionary<View, (int x, int y)> placed = new Dictionary<View, (int, int)>();

		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			var (maxWidth, maxHeight) = MeasureChildrenStacked(widthMeasureSpec, heightMeasureSpec);
			int width = Resolve(maxWidth + PaddingLeft + PaddingRight, widthMeasureSpec, MinimumWidth);
			int provisional = MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.Unspecified ? maxHeight + PaddingTop + PaddingBottom : MeasureSpec.GetSize(heightMeasureSpec);
			Place(width, provisional);
			int right = 0, bottom = 0;
			foreach (var pair in placed)
			{
				right = Math.Max(right, pair.Value.x + pair.Key.MeasuredWidth + Margins(pair.Key).right);
				bottom = Math.Max(bottom, pair.Value.y + pair.Key.MeasuredHeight + Margins(pair.Key).bottom);
			}
			int height = Resolve(Math.Max(bottom, 0) + PaddingBottom, heightMeasureSpec, MinimumHeight);
			if (MeasureSpec.GetMode(widthMeasureSpec) != MeasureSpecMode.Exactly)
				width = Resolve(Math.Max(right, maxWidth) + PaddingRight, widthMeasureSpec, MinimumWidth);
			SetMeasuredDimension(width, height);
		}

		protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
		{
			Place(right - left, bottom - top);
			foreach (var pair in placed)
				pair.Key.Layout(pair.Value.x, pair.Value.y, pair.Value.x + pair.Key.MeasuredWidth, pair.Value.y + pair.Key.MeasuredHeight);
		}

		void Place(int width, int height)
		{
			placed.Clear();
			var pending = new List<View>();
			for (int i = 0; i < ChildCount; i++)
				if (GetChildAt(i).Visibility != ViewStates.Gone)
					pending.Add(GetChildAt(i));
			// A child whose sibling anchor is still unplaced after two rounds is placed in the
			// third with that rule ignored, while Android throws IllegalStateException on circular
			// dependencies.
			for (int round = 0; round < 3 && pending.Count > 0; round++)
			{
				foreach (var child in pending.ToArray())
					if (TryPlace(child, width, height, round == 2))
						pending.Remove(child);
			}
		}

		bool TryPlace(View child, int width, int height, bool force)
		{
			var lp = child.LayoutParameters as LayoutParams;
			var (l, t, r, b) = Margins(child);
			int w = child.MeasuredWidth, h = child.MeasuredHeight;
			int Rule(LayoutRules rule) => lp?.GetRule(rule) ?? 0;
			View Find(int id)
			{
				for (int i = 0; i < ChildCount; i++)
					if (GetChildAt(i).Id == id)
						return GetChildAt(i);
				return null;
			}
			bool Sibling(LayoutRules rule, out View v, out (int x, int y) at)
			{
				at = default;
				int id = Rule(rule);
				v = id > 0 ? Find(id) : null;
				return v != null && placed.TryGetValue(v, out at);
			}
			bool Waits(LayoutRules rule)
			{
				int id = Rule(rule);
				if (id <= 0 || force)
					return false;
				var v = Find(id);
				return v != null && v.Visibility != ViewStates.Gone && !placed.ContainsKey(v);
			}
			foreach (var rule in new[] { LayoutRules.RightOf, LayoutRules.EndOf, LayoutRules.LeftOf, LayoutRules.StartOf, LayoutRules.Below, LayoutRules.Above, LayoutRules.AlignLeft, LayoutRules.AlignRight, LayoutRules.AlignTop, LayoutRules.AlignBottom, LayoutRules.AlignStart, LayoutRules.AlignEnd })
				if (Waits(rule))
					return false;
			// A later rule overrides x or y here, while Android stretches a child held by two
			// opposite rules, such as LeftOf with RightOf, between them. Start and End act as left
			// and right even in right-to-left layouts, and AlignBaseline is not read.
			int x = PaddingLeft + l, y = PaddingTop + t;
			if (Rule(LayoutRules.CenterHorizontal) != 0 || Rule(LayoutRules.CenterInParent) != 0)
				x = (width - w) / 2;
			if (Rule(LayoutRules.AlignParentRight) != 0 || Rule(LayoutRules.AlignParentEnd) != 0)
				x = width - PaddingRight - r - w;
			if (Sibling(LayoutRules.RightOf, out var s1, out var p1) || Sibling(LayoutRules.EndOf, out s1, out p1))
				x = p1.x + s1.MeasuredWidth + Margins(s1).right + l;
			if (Sibling(LayoutRules.LeftOf, out var s2, out var p2) || Sibling(LayoutRules.StartOf, out s2, out p2))
				x = p2.x - Margins(s2).left - r - w;
			if (Sibling(LayoutRules.AlignLeft, out _, out var p3) || Sibling(LayoutRules.AlignStart, out _, out p3))
				x = p3.x + l;
			if (Sibling(LayoutRules.AlignRight, out var s4, out var p4) || Sibling(LayoutRules.AlignEnd, out s4, out p4))
				x = p4.x + s4.MeasuredWidth - r - w;
			if (Rule(LayoutRules.CenterVertical) != 0 || Rule(LayoutRules.CenterInParent) != 0)
				y = (height - h) / 2;
			if (Rule(LayoutRules.AlignParentBottom) != 0)
				y = height - PaddingBottom - b - h;
			if (Sibling(LayoutRules.Below, out var s5, out var p5))
				y = p5.y + s5.MeasuredHeight + Margins(s5).bottom + t;
			if (Sibling(LayoutRules.Above, out var s6, out var p6))
				y = p6.y - Margins(s6).top - b - h;
			if (Sibling(LayoutRules.AlignTop, out _, out var p7))
				y = p7.y + t;
			if (Sibling(LayoutRules.AlignBottom, out var s8, out var p8))
				y = p8.y + s8.MeasuredHeight - b - h;
			placed[child] = (x, y);
			return true;
		}
	}
}
