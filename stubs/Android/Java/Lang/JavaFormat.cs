// Stand-in for java.lang.String.format as Android's Resources.getString(id, args) uses it: %s %d %f %x %c %b %%
// %n, argument indexes (%1$s) and width/precision, turned into the text .NET writes.
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Java.Lang
{
	internal static partial class JavaFormat
	{
		static readonly Regex spec = new Regex(@"%(?:(\d+)\$)?([-#+ 0,(]*)(\d+)?(?:\.(\d+))?([sSdfxXcbBeEn%])");

		public static string Format(string format, object[] args)
		{
			int next = 0;
			return spec.Replace(format, m =>
			{
				char conv = m.Groups[5].Value[0];
				if (conv == '%')
					return "%";
				if (conv == 'n')
					return "\n";
				int index = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++;
				// A missing argument becomes null here, printed as "null" by %s and as 0 by %d,
				// where Java throws MissingFormatArgumentException.
				object arg = index < args.Length ? args[index] : null;
				string flags = m.Groups[2].Value;
				int? precision = m.Groups[4].Success ? int.Parse(m.Groups[4].Value) : (int?)null;
				string s;
				switch (conv)
				{
					case 'd':
						s = Convert.ToInt64(arg, CultureInfo.InvariantCulture).ToString(flags.Contains(',') ? "N0" : "D", CultureInfo.InvariantCulture);
						break;
					case 'f':
						s = Convert.ToDouble(arg, CultureInfo.InvariantCulture).ToString((flags.Contains(',') ? "N" : "F") + (precision ?? 6), CultureInfo.InvariantCulture);
						break;
					case 'e':
					case 'E':
						s = Convert.ToDouble(arg, CultureInfo.InvariantCulture).ToString(conv + (precision ?? 6).ToString(), CultureInfo.InvariantCulture);
						break;
					case 'x':
					case 'X':
						s = Convert.ToInt64(arg, CultureInfo.InvariantCulture).ToString(conv.ToString(), CultureInfo.InvariantCulture);
						break;
					case 'c':
						s = arg is int code ? ((char)code).ToString() : Convert.ToString(arg, CultureInfo.InvariantCulture);
						break;
					case 'b':
					case 'B':
						s = arg == null ? "false" : arg is bool b ? (b ? "true" : "false") : "true";
						break;
					default:
						s = arg == null ? "null" : arg is bool bb ? (bb ? "true" : "false") : Convert.ToString(arg, CultureInfo.InvariantCulture);
						if (precision != null && s.Length > precision)
							s = s.Substring(0, precision.Value);
						break;
				}
				if (conv == 'S' || conv == 'B')
					s = s.ToUpperInvariant();
				if (m.Groups[3].Success)
				{
					int width = int.Parse(m.Groups[3].Value);
					// Zero padding lands before a minus sign: "-5" at width 4 gives "00-5" here
					// and "-005" in Java.
					s = flags.Contains('-') ? s.PadRight(width) : s.PadLeft(width, flags.Contains('0') ? '0' : ' ');
				}
				return s;
			});
		}
	}
}
