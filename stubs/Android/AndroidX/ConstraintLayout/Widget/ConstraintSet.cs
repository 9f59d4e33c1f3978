// Stand-in for AndroidX.ConstraintLayout.Widget.ConstraintSet (Xamarin.AndroidX.ConstraintLayout): a copy
// of the constraints of a ConstraintLayout's children that can be changed and applied back.
using System;
using System.Collections.Generic;
using Android.Views;

namespace AndroidX.ConstraintLayout.Widget
{
	public partial class ConstraintSet : Java.Lang.Object
	{
		public const int ParentId = 0;
		public const int Unset = -1;
		public const int MatchConstraint = 0;
		public const int WrapContent = -2;
		public const int Left = 1;
		public const int Right = 2;
		public const int Top = 3;
		public const int Bottom = 4;
		public const int Baseline = 5;
		public const int Start = 6;
		public const int End = 7;
		public const int StartToEnd = 25;
		public const int StartToStart = 26;
		public const int EndToStart = 27;
		public const int EndToEnd = 28;

		readonly Dictionary<int, ConstraintLayout.LayoutParams> constraints = new Dictionary<int, ConstraintLayout.LayoutParams>();

		ConstraintLayout.LayoutParams Get(int viewId)
		{
			if (!constraints.TryGetValue(viewId, out var c))
				constraints[viewId] = c = new ConstraintLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			return c;
		}

		public void Clone(ConstraintLayout constraintLayout)
		{
			constraints.Clear();
			for (var i = 0; i < constraintLayout.ChildCount; i++)
			{
				var child = constraintLayout.GetChildAt(i);
				if (child.Id == View.NoId)
					throw new InvalidOperationException("All children of ConstraintLayout must have ids to use ConstraintSet");
				var copy = new ConstraintLayout.LayoutParams(child.LayoutParameters ?? new ConstraintLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent));
				constraints[child.Id] = copy;
			}
		}

		public void Clone(ConstraintSet set)
		{
			constraints.Clear();
			foreach (var pair in set.constraints)
				constraints[pair.Key] = new ConstraintLayout.LayoutParams(pair.Value);
		}

		public void ApplyTo(ConstraintLayout constraintLayout)
		{
			for (var i = 0; i < constraintLayout.ChildCount; i++)
			{
				var child = constraintLayout.GetChildAt(i);
				if (!constraints.TryGetValue(child.Id, out var c))
					continue;
				// Only what these LayoutParams carry is put on each child; the library's ApplyTo
				// also sets each view's visibility and alpha from the set.
				child.LayoutParameters = new ConstraintLayout.LayoutParams(c);
			}
			constraintLayout.RequestLayout();
		}

		// The side a ConstraintSet anchor constant stands for (the *To* constants name the first side).
		static int Side(int anchor)
		{
			switch (anchor)
			{
				case StartToEnd:
				case StartToStart:
					return Start;
				case EndToStart:
				case EndToEnd:
					return End;
			}
			return anchor;
		}

		static int TargetSide(int anchor)
		{
			switch (anchor)
			{
				case StartToStart:
				case EndToStart:
					return Start;
				case StartToEnd:
				case EndToEnd:
					return End;
			}
			return anchor;
		}

		/// <summary>
		/// This sets the side's margin to 0, because the five-argument overload it calls always
		/// writes a margin; the library's four-argument Connect leaves an existing margin as it
		/// was.
		/// </summary>
		public void Connect(int startID, int startSide, int endID, int endSide) => Connect(startID, startSide, endID, endSide, 0);

		public void Connect(int startID, int startSide, int endID, int endSide, int margin)
		{
			var c = Get(startID);
			var side = Side(startSide);
			var target = TargetSide(endSide);
			Clear(startID, side);
			switch (side)
			{
				case Left:
					// Any target side other than Left counts as Right here, and likewise for the
					// other sides; the library's Connect throws an IllegalArgumentException for a
					// target side that does not fit the side being connected.
					if (target == Left)
						c.LeftToLeft = endID;
					else
						c.LeftToRight = endID;
					c.LeftMargin = margin;
					break;
				case Right:
					if (target == Left)
						c.RightToLeft = endID;
					else
						c.RightToRight = endID;
					c.RightMargin = margin;
					break;
				case Top:
					if (target == Top)
						c.TopToTop = endID;
					else
						c.TopToBottom = endID;
					c.TopMargin = margin;
					break;
				case Bottom:
					if (target == Bottom)
						c.BottomToBottom = endID;
					else
						c.BottomToTop = endID;
					c.BottomMargin = margin;
					break;
				case Baseline:
					c.BaselineToBaseline = endID;
					break;
				case Start:
					if (target == Start)
						c.StartToStart = endID;
					else
						c.StartToEnd = endID;
					c.MarginStart = margin;
					break;
				case End:
					if (target == End)
						c.EndToEnd = endID;
					else
						c.EndToStart = endID;
					c.MarginEnd = margin;
					break;
				default:
					throw new ArgumentException("unknown constraint");
			}
		}

		public void Clear(int viewId) => constraints.Remove(viewId);

		public void Clear(int viewId, int anchor)
		{
			if (!constraints.TryGetValue(viewId, out var c))
				return;
			switch (Side(anchor))
			{
				case Left:
					c.LeftToLeft = c.LeftToRight = Unset;
					c.LeftMargin = 0;
					break;
				case Right:
					c.RightToLeft = c.RightToRight = Unset;
					c.RightMargin = 0;
					break;
				case Top:
					c.TopToTop = c.TopToBottom = Unset;
					c.TopMargin = 0;
					break;
				case Bottom:
					c.BottomToTop = c.BottomToBottom = Unset;
					c.BottomMargin = 0;
					break;
				case Baseline:
					c.BaselineToBaseline = Unset;
					break;
				case Start:
					c.StartToStart = c.StartToEnd = Unset;
					c.MarginStart = 0;
					break;
				case End:
					c.EndToStart = c.EndToEnd = Unset;
					c.MarginEnd = 0;
					break;
				default:
					throw new ArgumentException("unknown constraint");
			}
		}

		public void SetMargin(int viewId, int anchor, int value)
		{
			var c = Get(viewId);
			switch (Side(anchor))
			{
				case Left:
					c.LeftMargin = value;
					break;
				case Right:
					c.RightMargin = value;
					break;
				case Top:
					c.TopMargin = value;
					break;
				case Bottom:
					c.BottomMargin = value;
					break;
				case Start:
					c.MarginStart = value;
					break;
				case End:
					c.MarginEnd = value;
					break;
				default:
					throw new ArgumentException("unknown constraint");
			}
		}

		// Takes the view out of a chain: the views on either side are connected to each other, and the view
		// loses its horizontal (or vertical) constraints.
		public void RemoveFromHorizontalChain(int viewId)
		{
			if (!constraints.TryGetValue(viewId, out var c))
				return;
			var left = c.LeftToRight != Unset ? c.LeftToRight : c.StartToEnd;
			var right = c.RightToLeft != Unset ? c.RightToLeft : c.EndToStart;
			if (left != Unset && constraints.TryGetValue(left, out var before))
			{
				if (before.RightToLeft == viewId)
					before.RightToLeft = right;
				if (before.EndToStart == viewId)
					before.EndToStart = right;
			}
			if (right != Unset && constraints.TryGetValue(right, out var after))
			{
				if (after.LeftToRight == viewId)
					after.LeftToRight = left;
				if (after.StartToEnd == viewId)
					after.StartToEnd = left;
			}
			Clear(viewId, Left);
			Clear(viewId, Right);
			Clear(viewId, Start);
			Clear(viewId, End);
		}

		public void RemoveFromVerticalChain(int viewId)
		{
			if (!constraints.TryGetValue(viewId, out var c))
				return;
			var top = c.TopToBottom;
			var bottom = c.BottomToTop;
			if (top != Unset && constraints.TryGetValue(top, out var above) && above.BottomToTop == viewId)
				above.BottomToTop = bottom;
			if (bottom != Unset && constraints.TryGetValue(bottom, out var below) && below.TopToBottom == viewId)
				below.TopToBottom = top;
			Clear(viewId, Top);
			Clear(viewId, Bottom);
		}

		public void ConstrainWidth(int viewId, int width) => Get(viewId).Width = width;

		public void ConstrainHeight(int viewId, int height) => Get(viewId).Height = height;
	}
}
