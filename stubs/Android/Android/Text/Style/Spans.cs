// Stand-in for Android.Text.Style: the spans set on SpannableStrings, as plain values (size, colour, style),
// the links Html.FromHtml keeps (URLSpan) and the bases for the app's own spans (ClickableSpan, ReplacementSpan, MetricAffectingSpan).
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Java.Lang;

namespace Android.Text.Style
{
	public abstract partial class CharacterStyle : Java.Lang.Object
	{
		protected CharacterStyle()
		{
		}

		protected CharacterStyle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public abstract void UpdateDrawState(TextPaint tp);
	}

	public abstract partial class MetricAffectingSpan : CharacterStyle
	{
		protected MetricAffectingSpan()
		{
		}

		protected MetricAffectingSpan(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public abstract void UpdateMeasureState(TextPaint textPaint);
	}

	public abstract partial class ClickableSpan : CharacterStyle
	{
		protected ClickableSpan()
		{
		}

		protected ClickableSpan(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>A tap on the spanned text (a TextView's LinkMovementMethod calls it).</summary>
		public abstract void OnClick(View widget);

		/// <summary>
		/// Only underlines the text, whereas Android's ClickableSpan also sets the paint colour to
		/// the paint's link colour.
		/// </summary>
		public override void UpdateDrawState(TextPaint ds) => ds.UnderlineText = true;
	}

	/// <summary>A link Html.FromHtml keeps: a tap opens its address with a VIEW intent from the widget's context.</summary>
	public partial class URLSpan : ClickableSpan
	{
		public URLSpan(string url)
		{
			URL = url;
		}

		public string URL { get; }

		/// <summary>
		/// No extra is added and a failed start is not caught, whereas Android's URLSpan puts the
		/// package name in a browser extra and logs an activity-not-found failure.
		/// </summary>
		public override void OnClick(View widget) => widget.Context.StartActivity(new Content.Intent(Content.Intent.ActionView, Net.Uri.Parse(URL)));
	}

	public abstract partial class ReplacementSpan : MetricAffectingSpan
	{
		protected ReplacementSpan()
		{
		}

		protected ReplacementSpan(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public abstract int GetSize(Paint paint, ICharSequence text, int start, int end, Paint.FontMetricsInt fm);

		public abstract void Draw(Canvas canvas, ICharSequence text, int start, int end, float x, int top, int y, int bottom, Paint paint);

		public override void UpdateMeasureState(TextPaint p)
		{
		}

		public override void UpdateDrawState(TextPaint ds)
		{
		}
	}

	public partial class UnderlineSpan : CharacterStyle
	{
		public override void UpdateDrawState(TextPaint ds) => ds.UnderlineText = true;
	}

	public partial class StyleSpan : MetricAffectingSpan
	{
		public StyleSpan(TypefaceStyle style)
		{
			Style = style;
		}

		public TypefaceStyle Style { get; }

		public override void UpdateDrawState(TextPaint ds) => ds.SetTypeface(Typeface.Create(ds.Typeface, Style));

		public override void UpdateMeasureState(TextPaint paint) => UpdateDrawState(paint);
	}

	public partial class AbsoluteSizeSpan : MetricAffectingSpan
	{
		public AbsoluteSizeSpan(int size) : this(size, false)
		{
		}

		public AbsoluteSizeSpan(int size, bool dip)
		{
			Size = size;
			Dip = dip;
		}

		public int Size { get; }

		public bool Dip { get; }

		public override void UpdateDrawState(TextPaint ds) => ds.TextSize = Dip ? Size * ds.Density : Size;

		public override void UpdateMeasureState(TextPaint ds) => UpdateDrawState(ds);
	}

	public partial class RelativeSizeSpan : MetricAffectingSpan
	{
		public RelativeSizeSpan(float proportion)
		{
			SizeChange = proportion;
		}

		public float SizeChange { get; }

		public override void UpdateDrawState(TextPaint ds) => ds.TextSize *= SizeChange;

		public override void UpdateMeasureState(TextPaint ds) => UpdateDrawState(ds);
	}

	public partial class ForegroundColorSpan : CharacterStyle
	{
		public ForegroundColorSpan(Color color)
		{
			ForegroundColor = color.ToArgb();
		}

		public ForegroundColorSpan(int color)
		{
			ForegroundColor = color;
		}

		public int ForegroundColor { get; }

		public override void UpdateDrawState(TextPaint ds) => ds.Color = new Color(ForegroundColor);
	}
}
