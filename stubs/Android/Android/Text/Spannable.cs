// Stand-in for Android.Text's SpannableString and SpannableStringBuilder: text with the spans set on ranges.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Java.Lang;

namespace Android.Text
{
	public partial class SpannableString : Java.Lang.Object, ISpannable
	{
		protected string text;
		protected readonly List<(Java.Lang.Object what, int start, int end, SpanTypes flags)> spans = new List<(Java.Lang.Object, int, int, SpanTypes)>();

		public SpannableString(string source)
		{
			text = source ?? "";
		}

		public SpannableString(ICharSequence source)
		{
			text = source?.ToString() ?? "";
			if (source is SpannableString s)
				spans.AddRange(s.spans);
		}

		public int Length() => text.Length;

		public char CharAt(int index) => text[index];

		public virtual void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
		{
			if (start < 0 || end > text.Length || start > end)
				throw new IndexOutOfBoundsException("setSpan (" + start + " ... " + end + ") ends beyond length " + text.Length);
			RemoveSpan(what);
			spans.Add((what, start, end, flags));
		}

		public void RemoveSpan(Java.Lang.Object what) => spans.RemoveAll(s => s.what == what);

		public Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type) => spans.Where(s => s.start <= end && s.end >= start && (type == null || type.Type.IsInstanceOfType(s.what))).Select(s => s.what).ToArray();

		public int GetSpanStart(Java.Lang.Object tag) => spans.Where(s => s.what == tag).Select(s => s.start).DefaultIfEmpty(-1).First();

		public int GetSpanEnd(Java.Lang.Object tag) => spans.Where(s => s.what == tag).Select(s => s.end).DefaultIfEmpty(-1).First();

		public SpanTypes GetSpanFlags(Java.Lang.Object tag) => spans.Where(s => s.what == tag).Select(s => s.flags).DefaultIfEmpty((SpanTypes)0).First();

		public ICharSequence SubSequenceFormatted(int start, int end)
		{
			var sub = new SpannableString(text.Substring(start, end - start));
			// Only spans wholly inside the range are copied, whereas Android also keeps spans that
			// overlap it, clipped to the range's ends.
			foreach (var s in spans)
				if (s.start >= start && s.end <= end)
					sub.spans.Add((s.what, s.start - start, s.end - start, s.flags));
			return sub;
		}

		public override string ToString() => text;

		public static SpannableString ValueOf(ICharSequence source) => new SpannableString(source);
	}

	public partial class SpannedString : SpannableString
	{
		/// <summary>
		/// Inherits SetSpan and RemoveSpan, so it can still be changed here, unlike Android's
		/// immutable SpannedString.
		/// </summary>
		public SpannedString(ICharSequence source) : base(source)
		{
		}
	}

	public partial class SpannableStringBuilder : SpannableString, IEditable
	{
		public SpannableStringBuilder() : base("")
		{
		}

		public SpannableStringBuilder(string text) : base(text)
		{
		}

		public SpannableStringBuilder(ICharSequence text) : base(text)
		{
		}

		/// <summary>Called after every change (an editable bound to a TextView hands the text back to it).</summary>
		protected virtual void OnEdited()
		{
		}

		public SpannableStringBuilder Append(string text)
		{
			this.text += text;
			OnEdited();
			return this;
		}

		public SpannableStringBuilder Append(ICharSequence text)
		{
			int offset = this.text.Length;
			this.text += text?.ToString();
			if (text is SpannableString s)
				foreach (var span in s.GetSpans(0, s.Length(), null))
					spans.Add((span, s.GetSpanStart(span) + offset, s.GetSpanEnd(span) + offset, s.GetSpanFlags(span)));
			OnEdited();
			return this;
		}

		public SpannableStringBuilder Append(ICharSequence text, Java.Lang.Object what, SpanTypes flags)
		{
			int start = this.text.Length;
			Append(text);
			SetSpan(what, start, this.text.Length, flags);
			return this;
		}

		IEditable IEditable.Append(ICharSequence text) => Append(text);

		public IEditable Replace(int st, int en, ICharSequence text)
		{
			string insert = text?.ToString() ?? "";
			this.text = this.text.Substring(0, st) + insert + this.text.Substring(en);
			int delta = insert.Length - (en - st);
			for (int i = spans.Count - 1; i >= 0; i--)
			{
				var s = spans[i];
				// The span flags are not consulted. For example, a span over 0 to 3 with "ab"
				// inserted at 3 has end 3 >= en 3, so its end moves to 5 and it covers the new
				// text even when marked ExclusiveExclusive, which Android would leave at 0 to 3.
				int start = s.start >= en ? s.start + delta : System.Math.Min(s.start, st + insert.Length);
				int end = s.end >= en ? s.end + delta : System.Math.Min(s.end, st + insert.Length);
				spans[i] = (s.what, start, end, s.flags);
			}
			OnEdited();
			return this;
		}

		public SpannableStringBuilder Replace(int st, int en, string text)
		{
			Replace(st, en, new Java.Lang.String(text ?? ""));
			return this;
		}

		public IEditable Insert(int where, ICharSequence text) => Replace(where, where, text);

		public IEditable Delete(int st, int en) => Replace(st, en, new Java.Lang.String(""));

		public void Clear()
		{
			text = "";
			spans.Clear();
			OnEdited();
		}

		public IEnumerator<char> GetEnumerator() => text.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public static partial class IEditableExtensions
	{
		public static IEditable Append(this IEditable self, string text) => self.Append(new Java.Lang.String(text ?? ""));
	}

	[Flags]
	public enum SpanTypes
	{
		Composing = 256,
		ExclusiveExclusive = 33,
		ExclusiveInclusive = 34,
		InclusiveExclusive = 17,
		InclusiveInclusive = 18,
		Intermediate = 512,
		MarkMark = 17,
		MarkPoint = 18,
		PointMark = 33,
		PointPoint = 34,
		Paragraph = 51,
		PointMarkMask = 51,
		Priority = 16711680,
		PriorityShift = 16,
		User = -16777216,
		UserShift = 24,
	}
}
