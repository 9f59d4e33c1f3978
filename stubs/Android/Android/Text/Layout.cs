// Stand-in for Android.Text.Layout and TextPaint: the line layout of a TextView's text (lines split at
// new lines; no measuring: each character half the text size wide) and the paint used for text.
using System;
using System.Linq;
using Android.Graphics;

namespace Android.Text
{
	public partial class Layout : Java.Lang.Object
	{
		readonly string[] lines;
		readonly Android.Widget.TextView view;

		internal Layout(Android.Widget.TextView view)
		{
			this.view = view;
			lines = view.Text.Split('\n');
		}

		/// <summary>
		/// Lines come only from new-line characters: this stub never wraps text at the view's
		/// width, unlike Android.
		/// </summary>
		public int LineCount => Math.Min(lines.Length, view.MaxLines);

		public int GetLineStart(int line)
		{
			int start = 0;
			for (int i = 0; i < line && i < lines.Length; i++)
				start += lines[i].Length + 1;
			return start;
		}

		public int GetLineEnd(int line) => GetLineStart(line) + lines[line].Length + (line < lines.Length - 1 ? 1 : 0);

		public int GetEllipsisCount(int line) => line == view.MaxLines - 1 && lines.Length > view.MaxLines ? GetLineEnd(lines.Length - 1) - GetLineEnd(line) : 0;

		public int GetLineTop(int line) => line * view.LineHeight;

		public int GetLineBottom(int line) => (line + 1) * view.LineHeight;

		public float GetLineWidth(int line) => lines[line].Length * view.TextSize * 0.5f;

		public int GetLineForOffset(int offset) => view.Text.Take(offset).Count(c => c == '\n');

		public int GetLineForVertical(int vertical) => Math.Clamp(vertical / view.LineHeight, 0, LineCount - 1);

		public float GetPrimaryHorizontal(int offset) => (offset - GetLineStart(GetLineForOffset(offset))) * view.TextSize * 0.5f;

		public int GetOffsetForHorizontal(int line, float horiz) => GetLineStart(line) + Math.Clamp((int)Math.Round(horiz / (view.TextSize * 0.5f)), 0, lines[line].Length);

		public int Height => LineCount * view.LineHeight;

		public string Text => view.Text;

		/// <summary>
		/// Draws nothing in this stub, whereas Android paints the laid-out text onto the canvas.
		/// </summary>
		public void Draw(Canvas c)
		{
		}
	}

	public partial class TextPaint : Paint
	{
		public TextPaint()
		{
		}

		public TextPaint(PaintFlags flags) : base(flags)
		{
		}

		public int LinkColor { get; set; }

		public int[] DrawableState { get; set; }

		public int BgColor { get; set; }

		public float Density { get; set; } = 1f;

		public bool UnderlineText
		{
			get => (Flags & PaintFlags.UnderlineText) != 0;
			set => Flags = value ? Flags | PaintFlags.UnderlineText : Flags & ~PaintFlags.UnderlineText;
		}
	}
}
