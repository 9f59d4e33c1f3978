// Stand-in for Android.Text.Method: the movement methods a TextView can be given; LinkMovementMethod clicks the link under the finger.
using System.Linq;
using Android.Runtime;
using Android.Text.Style;
using Android.Views;
using Android.Widget;

namespace Android.Text.Method
{
	public partial interface IMovementMethod : IJavaObject
	{
		bool OnTouchEvent(TextView widget, ISpannable text, MotionEvent e) => false;
	}

	public partial interface ITransformationMethod : IJavaObject
	{
	}

	public partial class LinkMovementMethod : Java.Lang.Object, IMovementMethod
	{
		static LinkMovementMethod instance;

		public static IMovementMethod Instance => instance ??= new LinkMovementMethod();

		/// <summary>As Android: a finger down on a ClickableSpan's text is taken, and lifted there calls its OnClick.</summary>
		public bool OnTouchEvent(TextView widget, ISpannable buffer, MotionEvent e)
		{
			if (e.Action != MotionEventActions.Up && e.Action != MotionEventActions.Down)
				return false;
			var layout = widget.Layout;
			int off = layout.GetOffsetForHorizontal(layout.GetLineForVertical((int)e.GetY() - widget.CompoundPaddingTop), e.GetX() - widget.CompoundPaddingLeft);
			var link = buffer?.GetSpans(off, off, Java.Lang.Class.FromType(typeof(ClickableSpan))).FirstOrDefault() as ClickableSpan;
			if (link != null && e.Action == MotionEventActions.Up)
				link.OnClick(widget);
			return link != null;
		}
	}

	public partial class ScrollingMovementMethod : Java.Lang.Object, IMovementMethod
	{
	}

	public partial class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
	{
		static PasswordTransformationMethod instance;

		public static PasswordTransformationMethod Instance => instance ??= new PasswordTransformationMethod();
	}
}
