/*
 * Replacement span that draws its text at a baseline computed from the line top and a font size
 * instead of the line's own baseline, which raises the run. Its width is the measured text width,
 * rounded.
 */
using Android.Graphics;
using Android.Text.Style;
using Java.Lang;

namespace NorviVio.Helpers
{
    public class CustomVerticalReplacementSpan : ReplacementSpan
    {
        float fontSize;
        public CustomVerticalReplacementSpan(float  fontSize)
        {
            this.fontSize = fontSize;
        }

        public override void Draw(Canvas canvas, ICharSequence text, int start, int end, float x, int top, int y, int bottom, Paint paint)
        {
            // The baseline is (top + fontSize) * 0.75; with top 0 and fontSize 40, the text is
            // drawn at y 30.
            canvas.DrawText(text, start, end, x, ((top + fontSize)) * 0.75f, paint);
        }

        public override int GetSize(Paint paint, ICharSequence text, int start, int end, Paint.FontMetricsInt fm)
        {
            // fm is left untouched, so the span does not change the line height.
            return (int)System.Math.Round(paint.MeasureText(text, start, end));
        }
    }
}
