// Stand-in for Android.Graphics' plain geometry values: Rect, RectF, Point, PointF.
using System;

namespace Android.Graphics
{
	public sealed partial class Rect : Java.Lang.Object
	{
		public Rect()
		{
		}

		public Rect(int left, int top, int right, int bottom)
		{
			Set(left, top, right, bottom);
		}

		/// <summary>
		/// A null r throws NullReferenceException here, whereas Android's Rect(Rect) treats null as
		/// an all-zero rectangle.
		/// </summary>
		public Rect(Rect r) : this(r.Left, r.Top, r.Right, r.Bottom)
		{
		}

		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }

		public int Width() => Right - Left;

		public int Height() => Bottom - Top;

		public int CenterX() => (Left + Right) >> 1;

		public int CenterY() => (Top + Bottom) >> 1;

		public bool IsEmpty => Left >= Right || Top >= Bottom;

		public void Set(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public void Set(Rect src) => Set(src.Left, src.Top, src.Right, src.Bottom);

		public void SetEmpty() => Set(0, 0, 0, 0);

		public bool Contains(int x, int y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;

		public bool Intersect(Rect r)
		{
			if (Left < r.Right && r.Left < Right && Top < r.Bottom && r.Top < Bottom)
			{
				Set(Math.Max(Left, r.Left), Math.Max(Top, r.Top), Math.Min(Right, r.Right), Math.Min(Bottom, r.Bottom));
				return true;
			}
			return false;
		}

		public void Offset(int dx, int dy) => Set(Left + dx, Top + dy, Right + dx, Bottom + dy);

		public override bool Equals(object obj) => obj is Rect r && r.Left == Left && r.Top == Top && r.Right == Right && r.Bottom == Bottom;

		public override int GetHashCode() => HashCode.Combine(Left, Top, Right, Bottom);

		public override string ToString() => "Rect(" + Left + ", " + Top + " - " + Right + ", " + Bottom + ")";
	}

	public partial class RectF : Java.Lang.Object
	{
		public RectF()
		{
		}

		public RectF(float left, float top, float right, float bottom)
		{
			Set(left, top, right, bottom);
		}

		/// <summary>
		/// A null r throws NullReferenceException here, whereas Android's RectF(Rect) treats null
		/// as an all-zero rectangle.
		/// </summary>
		public RectF(Rect r) : this(r.Left, r.Top, r.Right, r.Bottom)
		{
		}

		public float Left { get; set; }
		public float Top { get; set; }
		public float Right { get; set; }
		public float Bottom { get; set; }

		public float Width() => Right - Left;

		public float Height() => Bottom - Top;

		public float CenterX() => (Left + Right) * 0.5f;

		public float CenterY() => (Top + Bottom) * 0.5f;

		public void Set(float left, float top, float right, float bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public bool Contains(float x, float y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;

		public void Offset(float dx, float dy) => Set(Left + dx, Top + dy, Right + dx, Bottom + dy);

		public void Inset(float dx, float dy) => Set(Left + dx, Top + dy, Right - dx, Bottom - dy);

		public override string ToString() => "RectF(" + Left + ", " + Top + ", " + Right + ", " + Bottom + ")";
	}

	public partial class Point : Java.Lang.Object
	{
		public Point()
		{
		}

		public Point(int x, int y)
		{
			X = x;
			Y = y;
		}

		public int X { get; set; }
		public int Y { get; set; }

		public void Set(int x, int y)
		{
			X = x;
			Y = y;
		}

		public override bool Equals(object obj) => obj is Point p && p.X == X && p.Y == Y;

		public override int GetHashCode() => HashCode.Combine(X, Y);

		public override string ToString() => "Point(" + X + ", " + Y + ")";
	}

	public partial class PointF : Java.Lang.Object
	{
		public PointF()
		{
		}

		public PointF(float x, float y)
		{
			X = x;
			Y = y;
		}

		public float X { get; set; }
		public float Y { get; set; }

		public void Set(float x, float y)
		{
			X = x;
			Y = y;
		}

		public float Length() => (float)Math.Sqrt(X * X + Y * Y);

		public static float Length(float x, float y) => (float)Math.Sqrt(x * x + y * y);

		public override string ToString() => "PointF(" + X + ", " + Y + ")";
	}
}
