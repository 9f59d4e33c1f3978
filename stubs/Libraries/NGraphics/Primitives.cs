// Stand-in for NGraphics' Color, Size and Rect: a colour (parsed from "#RGB", "#RRGGBB", "#AARRGGBB",
// "rgb(r,g,b)" or a basic colour name), a size and a rectangle.
using System;
using System.Globalization;

namespace NGraphics
{
	public partial struct Color
	{
		public Color(double red, double green, double blue, double alpha = 1.0)
		{
			R = ToByte(red);
			G = ToByte(green);
			B = ToByte(blue);
			A = ToByte(alpha);
		}

		public Color(string colorString)
		{
			if (!TryParse(colorString, out this))
				throw new ArgumentException("Bad color string: " + colorString, nameof(colorString));
		}

		public byte R { get; set; }

		public byte G { get; set; }

		public byte B { get; set; }

		public byte A { get; set; }

		internal int Argb => (A << 24) | (R << 16) | (G << 8) | B;

		static byte ToByte(double value) => (byte)Math.Round(Math.Max(0, Math.Min(1, value)) * 255);

		internal static bool TryParse(string text, out Color color)
		{
			color = default;
			if (string.IsNullOrWhiteSpace(text))
				return false;
			text = text.Trim();
			if (text.StartsWith("#", StringComparison.Ordinal))
			{
				string hex = text.Substring(1);
				if (!uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v))
					return false;
				switch (hex.Length)
				{
					case 3:
						color = FromBytes(0xFF, (byte)(((v >> 8) & 0xF) * 17), (byte)(((v >> 4) & 0xF) * 17), (byte)((v & 0xF) * 17));
						return true;
					case 6:
						color = FromBytes(0xFF, (byte)(v >> 16), (byte)(v >> 8), (byte)v);
						return true;
					case 8:
						color = FromBytes((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
						return true;
					default:
						return false;
				}
			}
			if (text.StartsWith("rgb", StringComparison.OrdinalIgnoreCase))
			{
				var parts = text.Substring(text.IndexOf('(') + 1).TrimEnd(')').Split(',');
				if (parts.Length < 3)
					return false;
				byte Channel(string p) => (byte)Math.Max(0, Math.Min(255, double.Parse(p.Trim().TrimEnd('%'), CultureInfo.InvariantCulture) * (p.Contains('%') ? 2.55 : 1)));
				double alpha = parts.Length > 3 ? double.Parse(parts[3], CultureInfo.InvariantCulture) : 1;
				color = FromBytes(ToByte(alpha), Channel(parts[0]), Channel(parts[1]), Channel(parts[2]));
				return true;
			}
			switch (text.ToLowerInvariant())
			{
				case "black": color = FromBytes(255, 0, 0, 0); return true;
				case "white": color = FromBytes(255, 255, 255, 255); return true;
				case "red": color = FromBytes(255, 255, 0, 0); return true;
				case "green": color = FromBytes(255, 0, 128, 0); return true;
				case "blue": color = FromBytes(255, 0, 0, 255); return true;
				case "gray":
				case "grey": color = FromBytes(255, 128, 128, 128); return true;
				case "transparent": color = FromBytes(0, 0, 0, 0); return true;
				default: return false;
			}
		}

		static Color FromBytes(byte a, byte r, byte g, byte b) => new Color { A = a, R = r, G = g, B = b };
	}

	public partial struct Size
	{
		public static readonly Size Zero = new Size(0, 0);

		public Size(double width, double height)
		{
			Width = width;
			Height = height;
		}

		public double Width { get; set; }

		public double Height { get; set; }
	}

	public partial struct Rect
	{
		public Rect(double x, double y, double width, double height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}

		public Rect(Size size) : this(0, 0, size.Width, size.Height)
		{
		}

		public double X { get; set; }

		public double Y { get; set; }

		public double Width { get; set; }

		public double Height { get; set; }
	}
}
