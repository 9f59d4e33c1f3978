// Stand-in for Android.Text's text interfaces and events: ISpanned/ISpannable/IEditable, ITextWatcher,
// TextChanged/AfterTextChanged event arguments, input types, input filters, TextUtils and Html.FromHtml (to plain text with its links).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
	public partial interface ISpanned : ICharSequence
	{
		Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type);
		int GetSpanStart(Java.Lang.Object tag);
		int GetSpanEnd(Java.Lang.Object tag);
		SpanTypes GetSpanFlags(Java.Lang.Object tag);
	}

	public partial interface ISpannable : ISpanned
	{
		void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);
		void RemoveSpan(Java.Lang.Object what);
	}

	public partial interface IEditable : ISpannable, IEnumerable<char>
	{
		IEditable Append(ICharSequence text);
		IEditable Replace(int st, int en, ICharSequence text);
		IEditable Delete(int st, int en);
		void Clear();
	}

	public partial interface ITextWatcher : IJavaObject
	{
		void AfterTextChanged(IEditable s);
		void BeforeTextChanged(ICharSequence s, int start, int count, int after);
		void OnTextChanged(ICharSequence s, int start, int before, int count);
	}

	public partial interface IInputFilter : IJavaObject
	{
		ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
	}

	public partial class InputFilterAllCaps : Java.Lang.Object, IInputFilter
	{
		/// <summary>
		/// This always returns a new upper-cased string, unlike Android, which returns null when
		/// the source has no lower-case letters. Android also keeps spans, which this stub does
		/// not.
		/// </summary>
		public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend) => new Java.Lang.String(source.ToString().Substring(start, end - start).ToUpperInvariant());
	}

	public partial class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
	{
		public InputFilterLengthFilter(int max)
		{
			Max = max;
		}

		public int Max { get; }

		public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
		{
			int keep = Max - (dest.Length() - (dend - dstart));
			if (keep >= end - start)
				return null;
			// Unlike Android, the cut is not moved back when it would split a surrogate pair.
			return new Java.Lang.String(keep <= 0 ? "" : source.ToString().Substring(start, keep));
		}
	}

	public partial class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs(IEnumerable<char> text, int start, int beforeCount, int afterCount)
		{
			Text = text;
			Start = start;
			BeforeCount = beforeCount;
			AfterCount = afterCount;
		}

		public IEnumerable<char> Text { get; }

		public int Start { get; }

		public int BeforeCount { get; }

		public int AfterCount { get; }
	}

	public partial class AfterTextChangedEventArgs : EventArgs
	{
		public AfterTextChangedEventArgs(IEditable editable)
		{
			Editable = editable;
		}

		public IEditable Editable { get; }
	}

	[Flags]
	public enum InputTypes
	{
		Null = 0,
		ClassText = 1,
		ClassNumber = 2,
		ClassPhone = 3,
		ClassDatetime = 4,
		TextVariationNormal = 0,
		TextVariationUri = 16,
		TextVariationEmailAddress = 32,
		TextVariationEmailSubject = 48,
		TextVariationShortMessage = 64,
		TextVariationLongMessage = 80,
		TextVariationPersonName = 96,
		TextVariationPostalAddress = 112,
		TextVariationPassword = 128,
		TextVariationVisiblePassword = 144,
		TextVariationWebEditText = 160,
		TextVariationFilter = 176,
		TextVariationPhonetic = 192,
		TextVariationWebEmailAddress = 208,
		TextVariationWebPassword = 224,
		TextFlagCapCharacters = 4096,
		TextFlagCapWords = 8192,
		TextFlagCapSentences = 16384,
		TextFlagAutoCorrect = 32768,
		TextFlagAutoComplete = 65536,
		TextFlagMultiLine = 131072,
		TextFlagImeMultiLine = 262144,
		TextFlagNoSuggestions = 524288,
		NumberFlagSigned = 4096,
		NumberFlagDecimal = 8192,
		NumberVariationPassword = 16,
	}

	public static partial class TextUtils
	{
		public static bool IsEmpty(string str) => string.IsNullOrEmpty(str);

		public static bool IsEmpty(ICharSequence str) => str == null || str.Length() == 0;

		public static string Join(string delimiter, IEnumerable tokens) => string.Join(delimiter, tokens.Cast<object>());

		public static bool Equals(string a, string b) => a == b;

		public static string HtmlEncode(string s) => WebUtility.HtmlEncode(s);

		public sealed partial class TruncateAt : Java.Lang.Object
		{
			TruncateAt(string name)
			{
				this.name = name;
			}

			readonly string name;

			public static TruncateAt Start { get; } = new TruncateAt("START");
			public static TruncateAt Middle { get; } = new TruncateAt("MIDDLE");
			public static TruncateAt End { get; } = new TruncateAt("END");
			public static TruncateAt Marquee { get; } = new TruncateAt("MARQUEE");

			public override string ToString() => name;
		}
	}

	public partial class Html : Java.Lang.Object
	{
		public const int FromHtmlModeLegacy = 0;
		public const int FromHtmlModeCompact = 63;

		/// <summary>The text of an HTML fragment: tags dropped, &lt;br&gt; and block ends as new lines, entities decoded;
		/// each &lt;a href&gt; kept as a URLSpan over its text (marked \u0001...\u0002 through ToPlain).</summary>
		public static ISpanned FromHtml(string source)
		{
			var hrefs = new List<string>();
			// Only links become spans here; Android's FromHtml also adds style spans for tags such
			// as b, i and font, which this stub drops.
			string plain = ToPlain(source == null ? null : Regex.Replace(source, @"<a\s[^>]*?href\s*=\s*[""']([^""']*)[""'][^>]*>(.*?)<\s*/\s*a\s*>", m => { hrefs.Add(WebUtility.HtmlDecode(m.Groups[1].Value)); return "\u0001" + m.Groups[2].Value + "\u0002"; }, RegexOptions.IgnoreCase | RegexOptions.Singleline));
			var spanned = new SpannableString(Regex.Replace(plain, "[\u0001\u0002]", ""));
			int i = 0;
			foreach (Match m in Regex.Matches(plain, "\u0001([^\u0002]*)\u0002"))
			{
				int start = m.Index - 2 * i;
				spanned.SetSpan(new Style.URLSpan(hrefs[i++]), start, start + m.Groups[1].Length, SpanTypes.ExclusiveExclusive);
			}
			return spanned;
		}

		/// <summary>
		/// The flags are ignored here. In Android, the compact and separator modes change how many
		/// line breaks block elements get; this stub always gives two.
		/// </summary>
		public static ISpanned FromHtml(string source, FromHtmlOptions flags) => FromHtml(source);

		/// <summary>
		/// Spans are not written back as tags here, unlike Android's ToHtml, which writes links and
		/// styles as HTML elements.
		/// </summary>
		public static string ToHtml(ISpanned text) => "<p dir=\"ltr\">" + WebUtility.HtmlEncode(text?.ToString() ?? "").Replace("\n", "<br>\n") + "</p>\n";

		internal static string ToPlain(string html)
		{
			if (html == null)
				return "";
			string s = Regex.Replace(html, @"\s+", " ");
			s = Regex.Replace(s, @"<\s*br\s*/?\s*>", "\n", RegexOptions.IgnoreCase);
			s = Regex.Replace(s, @"<\s*/\s*(p|div|h[1-6]|li)\s*>", "\n\n", RegexOptions.IgnoreCase);
			s = Regex.Replace(s, @"<\s*(script|style)[^>]*>.*?<\s*/\s*\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			s = Regex.Replace(s, @"<[^>]*>", "");
			s = WebUtility.HtmlDecode(s);
			return s.Trim('\n', ' ');
		}
	}

	[Flags]
	public enum FromHtmlOptions
	{
		ModeLegacy = 0,
		SeparatorLineBreakParagraph = 1,
		SeparatorLineBreakHeading = 2,
		SeparatorLineBreakListItem = 4,
		SeparatorLineBreakList = 8,
		SeparatorLineBreakDiv = 16,
		SeparatorLineBreakBlockquote = 32,
		ModeCompact = 63,
	}
}
