using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using TotalPlatformCommon.Android.Providers;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// The band drawn between pages of sale and clearance results: a filled strip with its text,
    /// e.g. "Page 2", centred in it.
    /// </summary>
    public class SearchResultPageBreakDrawable : Drawable
    {
        private const float TextSizeDips = 14f;

        private readonly string text;
        private readonly Paint textPaint;
        private readonly Paint backgroundPaint;

        public SearchResultPageBreakDrawable(Context context, string text, Color textColour, Color backgroundColour)
        {
            this.text = text;

            backgroundPaint = new Paint { Color = backgroundColour };
            backgroundPaint.SetStyle(Paint.Style.Fill);

            textPaint = new Paint(PaintFlags.AntiAlias)
            {
                Color = textColour,
                TextSize = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>().GetPixelFromDipsFloat(TextSizeDips)
            };
            textPaint.SetTypeface(IoCContainer.Current.Resolve<ITypefaceProvider>().MediumTypeface());
        }

        public override void Draw(Canvas canvas)
        {
            var bounds = Bounds;
            canvas.DrawRect(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom, backgroundPaint);

            // The baseline sits half the text size below the middle of the band, less the descent,
            // which centres capitals and digits.
            var x = bounds.Left + (bounds.Width() - textPaint.MeasureText(text)) / 2f;
            var y = bounds.Top + bounds.Height() / 2f + textPaint.TextSize * 0.35f;
            canvas.DrawText(text, x, y, textPaint);
        }

        public override void SetAlpha(int alpha)
        {
            base.SetAlpha(alpha);
            textPaint.Alpha = alpha;
            backgroundPaint.Alpha = alpha;
        }
    }
}
