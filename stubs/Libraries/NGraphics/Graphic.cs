// Stand-in for NGraphics.Graphic: a vector drawing of a given size, made of filled and stroked shapes,
// which Draw renders onto an image canvas (strokes are filled as quads along each segment, with round
// joins).
using System;
using System.Collections.Generic;

namespace NGraphics
{
	public partial class Graphic
	{
		internal Graphic(Size size)
		{
			Size = size;
		}

		public Size Size { get; set; }

		internal List<Shape> Shapes { get; } = new List<Shape>();

		public void Draw(ICanvas canvas)
		{
			var raster = (RasterCanvas)canvas;
			foreach (var shape in Shapes)
			{
				if (shape.Fill.HasValue)
					raster.Fill(shape.Polygons, shape.Transform, shape.Fill.Value, shape.EvenOdd);
				if (shape.Stroke.HasValue && shape.StrokeWidth > 0)
					raster.Fill(StrokeOutline(shape), shape.Transform, shape.Stroke.Value, false);
			}
		}

		static IEnumerable<Vector[]> StrokeOutline(Shape shape)
		{
			double half = shape.StrokeWidth / 2;
			foreach (var polygon in shape.Polygons)
			{
				int count = shape.Closed ? polygon.Length : polygon.Length - 1;
				for (int i = 0; i < count; i++)
				{
					var p = polygon[i];
					var q = polygon[(i + 1) % polygon.Length];
					double dx = q.X - p.X, dy = q.Y - p.Y;
					double length = Math.Sqrt(dx * dx + dy * dy);
					if (length == 0)
						continue;
					double nx = -dy / length * half, ny = dx / length * half;
					yield return new[] { new Vector(p.X + nx, p.Y + ny), new Vector(q.X + nx, q.Y + ny), new Vector(q.X - nx, q.Y - ny), new Vector(p.X - nx, p.Y - ny) };
				}
				foreach (var p in polygon)
				{
					var join = new Vector[8];
					for (int k = 0; k < 8; k++)
						join[k] = new Vector(p.X + half * Math.Cos(k * Math.PI / 4), p.Y + half * Math.Sin(k * Math.PI / 4));
					yield return join;
				}
			}
		}
	}

	/// <summary>One shape of a graphic: polygons in its own units, placed by Transform.</summary>
	sealed class Shape
	{
		public List<Vector[]> Polygons = new List<Vector[]>();
		public bool Closed = true;
		public Affine Transform = Affine.Identity;
		public Color? Fill;
		public bool EvenOdd;
		public Color? Stroke;
		public double StrokeWidth;
	}
}
