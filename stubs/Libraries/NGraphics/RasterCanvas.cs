// Part of the NGraphics stand-in: the image canvas the platform makes. Shapes are filled into an ARGB pixel
// raster by scanline (non-zero or even-odd rule, sampled at pixel centres, source-over blending); the
// image is the raster copied into an Android Bitmap.
using System;
using System.Collections.Generic;
using Android.Graphics;

namespace NGraphics
{
	readonly struct Vector
	{
		public Vector(double x, double y)
		{
			X = x;
			Y = y;
		}

		public double X { get; }

		public double Y { get; }
	}

	readonly struct Affine
	{
		public static readonly Affine Identity = new Affine(1, 0, 0, 1, 0, 0);

		readonly double a, b, c, d, e, f;

		public Affine(double a, double b, double c, double d, double e, double f)
		{
			this.a = a;
			this.b = b;
			this.c = c;
			this.d = d;
			this.e = e;
			this.f = f;
		}

		/// <summary>This transform applied after other (other first, then this).</summary>
		public Affine After(Affine other) => new Affine(
			a * other.a + c * other.b, b * other.a + d * other.b,
			a * other.c + c * other.d, b * other.c + d * other.d,
			a * other.e + c * other.f + e, b * other.e + d * other.f + f);

		public Vector Apply(Vector p) => new Vector(a * p.X + c * p.Y + e, b * p.X + d * p.Y + f);

		public double MeanScale => Math.Sqrt(Math.Abs(a * d - b * c));
	}

	/// <summary>
	/// Unlike NGraphics' Android image canvas, which draws through an Android Canvas, this stub
	/// fills shapes by hand with no anti-aliasing: a pixel is painted whole or not at all,
	/// depending on whether its centre is inside.
	/// </summary>
	sealed class RasterCanvas : IImageCanvas
	{
		readonly int width, height;
		readonly int[] pixels;

		public RasterCanvas(Size size, double scale, bool transparency)
		{
			Size = size;
			Scale = scale;
			width = Math.Max(1, (int)Math.Ceiling(size.Width * scale));
			height = Math.Max(1, (int)Math.Ceiling(size.Height * scale));
			pixels = new int[width * height];
			if (!transparency)
				Array.Fill(pixels, unchecked((int)0xFF000000));
		}

		public Size Size { get; }

		public double Scale { get; }

		public IImage GetImage()
		{
			var bitmap = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
			bitmap.SetPixels(pixels, 0, width, 0, 0, width, height);
			return new BitmapImage(bitmap, Scale);
		}

		/// <summary>Fills polygons given in canvas units, placed by transform, in the colour.</summary>
		public void Fill(IEnumerable<Vector[]> polygons, Affine transform, Color color, bool evenOdd)
		{
			if (color.A == 0)
				return;
			var toPixels = new Affine(Scale, 0, 0, Scale, 0, 0).After(transform);
			var edges = new List<(double x0, double y0, double x1, double y1, int dir)>();
			foreach (var polygon in polygons)
			{
				for (int i = 0; i < polygon.Length; i++)
				{
					var p = toPixels.Apply(polygon[i]);
					var q = toPixels.Apply(polygon[(i + 1) % polygon.Length]);
					if (p.Y == q.Y)
						continue;
					edges.Add(p.Y < q.Y ? (p.X, p.Y, q.X, q.Y, 1) : (q.X, q.Y, p.X, p.Y, -1));
				}
			}
			var crossings = new List<(double x, int dir)>();
			for (int y = 0; y < height; y++)
			{
				double sy = y + 0.5;
				crossings.Clear();
				foreach (var edge in edges)
					if (sy >= edge.y0 && sy < edge.y1)
						crossings.Add((edge.x0 + (sy - edge.y0) * (edge.x1 - edge.x0) / (edge.y1 - edge.y0), edge.dir));
				crossings.Sort((m, n) => m.x.CompareTo(n.x));
				int winding = 0;
				for (int i = 0; i < crossings.Count - 1; i++)
				{
					winding += evenOdd ? 1 : crossings[i].dir;
					bool inside = evenOdd ? (winding & 1) != 0 : winding != 0;
					if (!inside)
						continue;
					int from = Math.Max(0, (int)Math.Ceiling(crossings[i].x - 0.5));
					int to = Math.Min(width - 1, (int)Math.Ceiling(crossings[i + 1].x - 0.5) - 1);
					for (int x = from; x <= to; x++)
						Blend(y * width + x, color);
				}
			}
		}

		void Blend(int index, Color color)
		{
			if (color.A == 255)
			{
				pixels[index] = color.Argb;
				return;
			}
			int dst = pixels[index];
			double sa = color.A / 255.0;
			double da = ((dst >> 24) & 0xFF) / 255.0;
			double oa = sa + da * (1 - sa);
			int Mix(int s, int d) => (int)Math.Round((s * sa + d * da * (1 - sa)) / oa);
			pixels[index] = ((int)Math.Round(oa * 255) << 24)
				| (Mix(color.R, (dst >> 16) & 0xFF) << 16)
				| (Mix(color.G, (dst >> 8) & 0xFF) << 8)
				| Mix(color.B, dst & 0xFF);
		}
	}
}
