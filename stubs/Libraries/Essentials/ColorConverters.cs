// Stand-in for Xamarin.Essentials.ColorConverters: "#RGB", "#ARGB", "#RRGGBB" and "#AARRGGBB" to a
// System.Drawing.Color; anything else gives an empty (transparent black) colour, as Essentials does.
using System.Drawing;
using System.Globalization;

namespace Xamarin.Essentials
{
	public static partial class ColorConverters
	{
		public static Color FromHex(string hex)
		{
			if (string.IsNullOrEmpty(hex) || hex.Length < 3)
				return Color.Empty;
			int idx = hex[0] == '#' ? 1 : 0;
			string digits = hex.Substring(idx);
			if (!uint.TryParse(digits, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out _))
				return Color.Empty;
			switch (digits.Length)
			{
				case 3:
					return Color.FromArgb(Expand(digits[0]), Expand(digits[1]), Expand(digits[2]));
				case 4:
					return Color.FromArgb(Expand(digits[0]), Expand(digits[1]), Expand(digits[2]), Expand(digits[3]));
				case 6:
					return Color.FromArgb(Byte(digits, 0), Byte(digits, 2), Byte(digits, 4));
				case 8:
					return Color.FromArgb(Byte(digits, 0), Byte(digits, 2), Byte(digits, 4), Byte(digits, 6));
				default:
					return Color.Empty;
			}
		}

		static int Expand(char c)
		{
			int v = int.Parse(c.ToString(), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			return v * 16 + v;
		}

		static int Byte(string s, int i) => int.Parse(s.Substring(i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
	}
}
