using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// Span that draws and measures its text in a font file from the app's assets, e.g.
    /// "Fonts/AzoSans-Light.otf".
    /// </summary>
    public class TypefaceSpanWithCustomFont : MetricAffectingSpan
    {
        private readonly Typeface typeface;

        public TypefaceSpanWithCustomFont(string fontName, AssetManager assets)
        {
            typeface = Typeface.CreateFromAsset(assets, fontName);
        }

        public override void UpdateDrawState(TextPaint textPaint)
        {
            ApplyTypeface(textPaint);
        }

        public override void UpdateMeasureState(TextPaint textPaint)
        {
            ApplyTypeface(textPaint);
        }

        private void ApplyTypeface(Paint paint)
        {
            paint.SetTypeface(typeface);
        }
    }
}
