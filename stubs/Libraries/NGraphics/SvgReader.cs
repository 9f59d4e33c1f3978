// Stand-in for NGraphics.SvgReader: reads an SVG document into a Graphic. It takes the size (width/height,
// else the viewBox, which is fitted centred), groups with their transforms and inherited styles (fill,
// stroke, stroke-width, fill-rule, opacities, also from style=""), and path, rect (rounded too), circle,
// ellipse, line, polyline and polygon elements; a gradient paints with its first stop's colour.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace NGraphics
{
	public partial class SvgReader
	{
		/// <summary>
		/// Unlike NGraphics, which reads linear and radial gradients into gradient brushes with all
		/// their stops, this stub keeps only one colour per gradient id.
		/// </summary>
		readonly Dictionary<string, Color> gradients = new Dictionary<string, Color>();

		public SvgReader(TextReader reader)
		{
			var root = XDocument.Load(reader).Root;
			foreach (var gradient in root.Descendants().Where(e => e.Name.LocalName.EndsWith("Gradient", StringComparison.Ordinal)))
			{
				var stop = gradient.Elements().FirstOrDefault(e => e.Name.LocalName == "stop");
				string id = (string)gradient.Attribute("id");
				if (id != null && stop != null && Color.TryParse(Style(stop, "stop-color") ?? "black", out var stopColor))
					gradients[id] = WithOpacity(stopColor, Number(Style(stop, "stop-opacity"), 1));
			}
			double[] viewBox = Numbers((string)root.Attribute("viewBox")).ToArray();
			double width = Length((string)root.Attribute("width"), viewBox.Length == 4 ? viewBox[2] : 100);
			double height = Length((string)root.Attribute("height"), viewBox.Length == 4 ? viewBox[3] : 100);
			Graphic = new Graphic(new Size(width, height));
			var transform = Affine.Identity;
			if (viewBox.Length == 4 && viewBox[2] > 0 && viewBox[3] > 0)
			{
				double s = Math.Min(width / viewBox[2], height / viewBox[3]);
				transform = new Affine(s, 0, 0, s, (width - viewBox[2] * s) / 2 - viewBox[0] * s, (height - viewBox[3] * s) / 2 - viewBox[1] * s);
			}
			ReadChildren(root, transform, new Paint());
		}

		public Graphic Graphic { get; }

		sealed class Paint
		{
			public string Fill = "black";
			public string Stroke = "none";
			public double StrokeWidth = 1;
			public bool EvenOdd;
			public double Opacity = 1, FillOpacity = 1, StrokeOpacity = 1;

			public Paint Inherit(XElement e)
			{
				var p = (Paint)MemberwiseClone();
				p.Fill = Style(e, "fill") ?? p.Fill;
				p.Stroke = Style(e, "stroke") ?? p.Stroke;
				p.StrokeWidth = Number(Style(e, "stroke-width"), p.StrokeWidth);
				p.EvenOdd = (Style(e, "fill-rule") ?? (p.EvenOdd ? "evenodd" : "nonzero")) == "evenodd";
				p.Opacity *= Number(Style(e, "opacity"), 1);
				p.FillOpacity = Number(Style(e, "fill-opacity"), p.FillOpacity);
				p.StrokeOpacity = Number(Style(e, "stroke-opacity"), p.StrokeOpacity);
				return p;
			}
		}

		void ReadChildren(XElement parent, Affine transform, Paint paint)
		{
			foreach (var e in parent.Elements())
			{
				if ((Style(e, "display") ?? "") == "none")
					continue;
				var t = transform.After(Transform((string)e.Attribute("transform")));
				var p = paint.Inherit(e);
				switch (e.Name.LocalName)
				{
					case "g":
					case "svg":
					case "a":
						ReadChildren(e, t, p);
						break;
					case "path":
						Add(PathData.Flatten((string)e.Attribute("d") ?? ""), true, t, p);
						break;
					case "rect":
						Add(new List<Vector[]> { RectPoints(e) }, true, t, p);
						break;
					case "circle":
					case "ellipse":
						double rx = Number(Attr(e, e.Name.LocalName == "circle" ? "r" : "rx"), 0);
						double ry = e.Name.LocalName == "circle" ? rx : Number(Attr(e, "ry"), 0);
						Add(new List<Vector[]> { Ellipse(Number(Attr(e, "cx"), 0), Number(Attr(e, "cy"), 0), rx, ry) }, true, t, p);
						break;
					case "line":
						Add(new List<Vector[]> { new[] { new Vector(Number(Attr(e, "x1"), 0), Number(Attr(e, "y1"), 0)), new Vector(Number(Attr(e, "x2"), 0), Number(Attr(e, "y2"), 0)) } }, false, t, p);
						break;
					case "polyline":
					case "polygon":
						var n = Numbers(Attr(e, "points")).ToArray();
						var points = Enumerable.Range(0, n.Length / 2).Select(i => new Vector(n[2 * i], n[2 * i + 1])).ToArray();
						Add(new List<Vector[]> { points }, e.Name.LocalName == "polygon", t, p);
						break;
				}
			}
		}

		void Add(List<Vector[]> polygons, bool closed, Affine transform, Paint paint)
		{
			var shape = new Shape { Polygons = polygons.Where(poly => poly.Length > 1).ToList(), Closed = closed, Transform = transform, EvenOdd = paint.EvenOdd, StrokeWidth = paint.StrokeWidth };
			if (closed)
				shape.Fill = PaintColor(paint.Fill, paint.Opacity * paint.FillOpacity);
			shape.Stroke = PaintColor(paint.Stroke, paint.Opacity * paint.StrokeOpacity);
			if (shape.Fill.HasValue || shape.Stroke.HasValue)
				Graphic.Shapes.Add(shape);
		}

		Color? PaintColor(string value, double opacity)
		{
			if (value == null || value == "none")
				return null;
			if (value.StartsWith("url(", StringComparison.Ordinal))
			{
				string id = value.Substring(4).Trim(')', ' ', '#', '\'', '"');
				return gradients.TryGetValue(id, out var stop) ? WithOpacity(stop, opacity) : (Color?)null;
			}
			return Color.TryParse(value, out var color) ? WithOpacity(color, opacity) : (Color?)null;
		}

		static Color WithOpacity(Color color, double opacity)
		{
			color.A = (byte)Math.Round(color.A * Math.Max(0, Math.Min(1, opacity)));
			return color;
		}

		static Vector[] RectPoints(XElement e)
		{
			double x = Number(Attr(e, "x"), 0), y = Number(Attr(e, "y"), 0), w = Number(Attr(e, "width"), 0), h = Number(Attr(e, "height"), 0);
			double rx = Number(Attr(e, "rx"), Number(Attr(e, "ry"), 0)), ry = Number(Attr(e, "ry"), rx);
			rx = Math.Min(rx, w / 2);
			ry = Math.Min(ry, h / 2);
			if (rx <= 0 || ry <= 0)
				return new[] { new Vector(x, y), new Vector(x + w, y), new Vector(x + w, y + h), new Vector(x, y + h) };
			var points = new List<Vector>();
			void Corner(double cx, double cy, double start)
			{
				for (int k = 0; k <= 6; k++)
				{
					double angle = start + k * Math.PI / 12;
					points.Add(new Vector(cx + rx * Math.Cos(angle), cy + ry * Math.Sin(angle)));
				}
			}
			Corner(x + w - rx, y + ry, -Math.PI / 2);
			Corner(x + w - rx, y + h - ry, 0);
			Corner(x + rx, y + h - ry, Math.PI / 2);
			Corner(x + rx, y + ry, Math.PI);
			return points.ToArray();
		}

		static Vector[] Ellipse(double cx, double cy, double rx, double ry)
		{
			var points = new Vector[48];
			for (int k = 0; k < points.Length; k++)
				points[k] = new Vector(cx + rx * Math.Cos(2 * Math.PI * k / points.Length), cy + ry * Math.Sin(2 * Math.PI * k / points.Length));
			return points;
		}

		static Affine Transform(string text)
		{
			var result = Affine.Identity;
			if (string.IsNullOrWhiteSpace(text))
				return result;
			foreach (var part in text.Split(')', StringSplitOptions.RemoveEmptyEntries))
			{
				int open = part.IndexOf('(');
				if (open < 0)
					continue;
				string name = part.Substring(0, open).Trim(' ', ',');
				double[] v = Numbers(part.Substring(open + 1)).ToArray();
				double V(int i, double fallback) => i < v.Length ? v[i] : fallback;
				Affine t;
				switch (name)
				{
					case "matrix":
						t = new Affine(V(0, 1), V(1, 0), V(2, 0), V(3, 1), V(4, 0), V(5, 0));
						break;
					case "translate":
						t = new Affine(1, 0, 0, 1, V(0, 0), V(1, 0));
						break;
					case "scale":
						t = new Affine(V(0, 1), 0, 0, V(1, V(0, 1)), 0, 0);
						break;
					case "rotate":
						double r = V(0, 0) * Math.PI / 180, cx = V(1, 0), cy = V(2, 0);
						t = new Affine(1, 0, 0, 1, cx, cy).After(new Affine(Math.Cos(r), Math.Sin(r), -Math.Sin(r), Math.Cos(r), 0, 0)).After(new Affine(1, 0, 0, 1, -cx, -cy));
						break;
					case "skewX":
						t = new Affine(1, 0, Math.Tan(V(0, 0) * Math.PI / 180), 1, 0, 0);
						break;
					case "skewY":
						t = new Affine(1, Math.Tan(V(0, 0) * Math.PI / 180), 0, 1, 0, 0);
						break;
					default:
						continue;
				}
				result = result.After(t);
			}
			return result;
		}

		static string Attr(XElement e, string name) => (string)e.Attribute(name);

		static string Style(XElement e, string name)
		{
			string style = (string)e.Attribute("style");
			if (style != null)
			{
				foreach (var declaration in style.Split(';'))
				{
					int colon = declaration.IndexOf(':');
					if (colon > 0 && declaration.Substring(0, colon).Trim() == name)
						return declaration.Substring(colon + 1).Trim();
				}
			}
			return ((string)e.Attribute(name))?.Trim();
		}

		static double Number(string text, double fallback)
		{
			if (string.IsNullOrWhiteSpace(text))
				return fallback;
			text = text.Trim();
			bool percent = text.EndsWith("%", StringComparison.Ordinal);
			var n = Numbers(text).ToArray();
			return n.Length == 0 ? fallback : percent ? n[0] / 100 : n[0];
		}

		static double Length(string text, double fallback) => text == null || text.Trim().EndsWith("%", StringComparison.Ordinal) ? fallback : Number(text, fallback);

		internal static IEnumerable<double> Numbers(string text)
		{
			if (text == null)
				yield break;
			int i = 0;
			while (i < text.Length)
			{
				int start = i;
				if (text[i] == '-' || text[i] == '+')
					i++;
				bool dot = false;
				while (i < text.Length && (char.IsDigit(text[i]) || (text[i] == '.' && !dot)))
				{
					dot |= text[i] == '.';
					i++;
				}
				if (i < text.Length && (text[i] == 'e' || text[i] == 'E') && i > start)
				{
					i++;
					if (i < text.Length && (text[i] == '-' || text[i] == '+'))
						i++;
					while (i < text.Length && char.IsDigit(text[i]))
						i++;
				}
				if (i > start && double.TryParse(text.Substring(start, i - start), NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
					yield return value;
				else
					i = Math.Max(i, start + 1);
			}
		}
	}
}
