// Stand-in for Android.Graphics.Canvas, Paint and Typeface: a canvas on a bitmap fills rectangles into its
// pixels (other shapes are not rasterised); Paint keeps its settings; Typeface keeps the font it names.
using System;
using System.Collections.Generic;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics
{
	public partial class Canvas : Java.Lang.Object
	{
		readonly Stack<(float dx, float dy)> saved = new Stack<(float, float)>();
		float dx;
		float dy;

		public Canvas()
		{
		}

		public Canvas(Bitmap bitmap)
		{
			Bitmap = bitmap;
		}

		public Bitmap Bitmap { get; private set; }

		public void SetBitmap(Bitmap bitmap) => Bitmap = bitmap;

		public int Width => Bitmap?.Width ?? 0;

		public int Height => Bitmap?.Height ?? 0;

		public int Save()
		{
			saved.Push((dx, dy));
			return saved.Count;
		}

		public void Restore()
		{
			// An unmatched Restore is silently ignored here, while Android throws
			// IllegalStateException on save-stack underflow.
			if (saved.Count > 0)
				(dx, dy) = saved.Pop();
		}

		public void Translate(float dx, float dy)
		{
			this.dx += dx;
			this.dy += dy;
		}

		/// <summary>
		/// Rotation and scaling are ignored, so only Translate moves later DrawRect fills.
		/// </summary>
		public void Rotate(float degrees)
		{
		}

		public void Rotate(float degrees, float px, float py)
		{
		}

		public void Scale(float sx, float sy)
		{
		}

		/// <summary>
		/// No clip is kept, so later fills still cover the whole rectangle given, unlike Android.
		/// </summary>
		public bool ClipRect(Rect rect) => true;

		public bool ClipRect(float left, float top, float right, float bottom) => true;

		public void DrawColor(Color color) => Bitmap?.Fill(0, 0, Bitmap.Width, Bitmap.Height, color.ToArgb());

		public void DrawRect(Rect r, Paint paint) => DrawRect(r.Left, r.Top, r.Right, r.Bottom, paint);

		public void DrawRect(RectF r, Paint paint) => DrawRect(r.Left, r.Top, r.Right, r.Bottom, paint);

		public void DrawRect(float left, float top, float right, float bottom, Paint paint)
		{
			// Fill and FillAndStroke both fill, and a Stroke paint draws nothing; the paint colour
			// replaces the pixels with no alpha blending or antialiasing, where Android composites
			// source-over.
			if (paint.GetStyle() != Paint.Style.Stroke)
				Bitmap?.Fill((int)(left + dx), (int)(top + dy), (int)(right + dx), (int)(bottom + dy), paint.Color.ToArgb());
		}

		public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
		{
		}

		public void DrawCircle(float cx, float cy, float radius, Paint paint)
		{
		}

		public void DrawText(string text, float x, float y, Paint paint)
		{
		}

		public void DrawText(Java.Lang.ICharSequence text, int start, int end, float x, float y, Paint paint)
		{
		}

		public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
		{
		}

		public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint)
		{
		}

		public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint) => DrawRect(rect, paint);
	}

	public partial class Paint : Java.Lang.Object
	{
		public Paint()
		{
		}

		public Paint(PaintFlags flags)
		{
			Flags = flags;
		}

		public Color Color { get; set; } = Color.Black;

		public PaintFlags Flags { get; set; }

		public bool AntiAlias
		{
			get => (Flags & PaintFlags.AntiAlias) != 0;
			set => Flags = value ? Flags | PaintFlags.AntiAlias : Flags & ~PaintFlags.AntiAlias;
		}

		public float StrokeWidth { get; set; }

		public float TextSize { get; set; } = 12f;

		public Typeface Typeface { get; private set; }

		public Typeface SetTypeface(Typeface typeface) => Typeface = typeface;

		Style style = Style.Fill;

		public void SetStyle(Style style) => this.style = style;

		public Style GetStyle() => style;

		public int Alpha
		{
			get => Color.A;
			set => Color = new Color(Color.R, Color.G, Color.B, value);
		}

		/// <summary>A width estimate: half the text size per character (no fonts are measured here).</summary>
		public float MeasureText(string text) => text == null ? 0 : text.Length * TextSize * 0.5f;

		public float MeasureText(Java.Lang.ICharSequence text, int start, int end) => MeasureText(text.ToString().Substring(start, end - start));

		public int GetFontMetricsInt(FontMetricsInt fmi)
		{
			// Metrics come from fixed ratios of TextSize rather than a font: at 20, top and ascent
			// are -19 (-18.6 rounded), descent and bottom are 5 (4.8 rounded), and the result is
			// 24; Leading is left untouched.
			int ascent = (int)Math.Round(-TextSize * 0.93f), descent = (int)Math.Round(TextSize * 0.24f);
			if (fmi != null)
			{
				fmi.Top = ascent;
				fmi.Ascent = ascent;
				fmi.Descent = descent;
				fmi.Bottom = descent;
			}
			return descent - ascent;
		}

		public sealed partial class Style : Java.Lang.Object
		{
			Style()
			{
			}

			public static Style Fill { get; } = new Style();
			public static Style Stroke { get; } = new Style();
			public static Style FillAndStroke { get; } = new Style();
		}

		public partial class FontMetricsInt : Java.Lang.Object
		{
			public int Top { get; set; }
			public int Ascent { get; set; }
			public int Descent { get; set; }
			public int Bottom { get; set; }
			public int Leading { get; set; }
		}
	}

	[Flags]
	public enum PaintFlags
	{
		NoFlags = 0,
		AntiAlias = 1,
		FilterBitmap = 2,
		Dither = 4,
		UnderlineText = 8,
		StrikeThruText = 16,
		FakeBoldText = 32,
		LinearText = 64,
		SubpixelText = 128,
	}

	public partial class Typeface : Java.Lang.Object
	{
		Typeface(string source, TypefaceStyle style)
		{
			Source = source;
			Style = style;
		}

		/// <summary>The asset path, file or family the typeface was made from.</summary>
		public string Source { get; }

		public TypefaceStyle Style { get; }

		public bool IsBold => (Style & TypefaceStyle.Bold) != 0;

		public bool IsItalic => (Style & TypefaceStyle.Italic) != 0;

		public static Typeface Default { get; } = new Typeface("sans-serif", TypefaceStyle.Normal);
		public static Typeface DefaultBold { get; } = new Typeface("sans-serif", TypefaceStyle.Bold);
		public static Typeface SansSerif { get; } = new Typeface("sans-serif", TypefaceStyle.Normal);
		public static Typeface Serif { get; } = new Typeface("serif", TypefaceStyle.Normal);
		public static Typeface Monospace { get; } = new Typeface("monospace", TypefaceStyle.Normal);

		/// <summary>A typeface naming the asset font (fonts are not read: nothing is drawn).</summary>
		public static Typeface CreateFromAsset(AssetManager mgr, string path) => new Typeface("asset:" + path, TypefaceStyle.Normal);

		public static Typeface CreateFromFile(string path) => new Typeface(path, TypefaceStyle.Normal);

		public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface(family?.Source ?? "sans-serif", style);

		public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface(familyName ?? "sans-serif", style);

		public override string ToString() => Source + (Style != TypefaceStyle.Normal ? " " + Style : "");
	}

	[Flags]
	public enum TypefaceStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldItalic = 3,
	}

	public partial class PorterDuff : Java.Lang.Object
	{
		public sealed partial class Mode : Java.Lang.Object
		{
			Mode(string name)
			{
				this.name = name;
			}

			readonly string name;

			public static Mode Clear { get; } = new Mode("CLEAR");
			public static Mode Src { get; } = new Mode("SRC");
			public static Mode SrcAtop { get; } = new Mode("SRC_ATOP");
			public static Mode SrcIn { get; } = new Mode("SRC_IN");
			public static Mode SrcOver { get; } = new Mode("SRC_OVER");
			public static Mode Multiply { get; } = new Mode("MULTIPLY");

			public override string ToString() => name;
		}
	}

	public enum Format
	{
		Unknown = 0,
		Translucent = -3,
		Transparent = -2,
		Opaque = -1,
		Rgba8888 = 1,
		Rgbx8888 = 2,
		Rgb888 = 3,
		Rgb565 = 4,
		Rgba = 1,
	}
}
