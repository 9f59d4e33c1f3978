/*
 * Applies a ViewControlStyle to an Android View. Each padding side that is set is converted from
 * dips to pixels and applied on its own. After that, the background becomes either a bordered
 * drawable, when both border widths and border colour are set, or a plain coloured drawable.
 * Corner radii apply in both cases. Dip conversion uses the converter resolved from the IoC
 * container.
 */
using System;
using System.Linq;
using Android.Graphics.Drawables;
using Android.Views;
using Xamarin.Forms.Platform.Android;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models.Styles;
using TotalPlatformCommon.Shared.Providers;

namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    public class AndroidViewStyleApplicator : ControlStyleApplicator<View, ViewControlStyle>, IAndroidViewStyleApplicator
    {
        private readonly IPixelDIPConverterProvider pixelDIPConverterProvider;

        public AndroidViewStyleApplicator(IControlStyleProvider controlStyleProvider) : base(controlStyleProvider)
        {
            pixelDIPConverterProvider = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
        }

        public override void ApplyStyle(View view, ViewControlStyle style)
        {
            view = view ?? throw new ArgumentNullException(nameof(view));
            style = style ?? throw new ArgumentNullException(nameof(style));

            // Each set call keeps the other three current values, so unset sides keep their
            // existing padding.
            if (style.LeftPadding.HasValue)
            {
                view.SetPadding(pixelDIPConverterProvider.GetPixelFromDips(style.LeftPadding.Value), view.PaddingTop, view.PaddingRight, view.PaddingBottom);
            }
            if (style.TopPadding.HasValue)
            {
                view.SetPadding(view.PaddingLeft, pixelDIPConverterProvider.GetPixelFromDips(style.TopPadding.Value), view.PaddingRight, view.PaddingBottom);
            }
            if (style.RightPadding.HasValue)
            {
                view.SetPadding(view.PaddingLeft, view.PaddingTop, pixelDIPConverterProvider.GetPixelFromDips(style.RightPadding.Value), view.PaddingBottom);
            }
            if (style.BottomPadding.HasValue)
            {
                view.SetPadding(view.PaddingLeft, view.PaddingTop, view.PaddingRight, pixelDIPConverterProvider.GetPixelFromDips(style.BottomPadding.Value));
            }

            // Both values are required. The border drawable also covers the background colour, so
            // the early return skips the plain background branch.
            if (style.BorderWidths.HasValue && style.BorderColor.HasValue)
            {
                SetBorderWidth(view, style.BorderWidths.Value, style.BackgroundColour, style.BorderColor.Value, style.CornerRadius);
                return;
            }

            // With no background colour and no border, the view's existing background is left
            // unchanged.
            if (style.BackgroundColour.HasValue)
            {
                var settings = new GradientDrawable();
                settings.SetColor(style.BackgroundColour.Value.ToAndroid());
                if (style.CornerRadius.HasValue)
                {
                    settings.SetCornerRadii(ToCornerRadii(style.CornerRadius.Value));
                }
                view.Background = settings;
            }
        }

        private void SetBorderWidth(View view, Xamarin.Forms.Thickness borderWidths, Xamarin.Forms.Color? backgroundColor, Xamarin.Forms.Color borderColor, Xamarin.Forms.CornerRadius? borderCornerRadius)
        {
            var borderSettings = new GradientDrawable();

            if (backgroundColor.HasValue)
            {
                borderSettings.SetColor(backgroundColor.Value.ToAndroid());
            }

            // The stroke uses the widest side. For example, widths of 1, 2, 1 and 4 give a stroke
            // of 4.
            var borderWidthFromFormsPerSide = (float)Math.Max(Math.Max(Math.Max(borderWidths.Left, borderWidths.Top), borderWidths.Right), borderWidths.Bottom);
            // Each inset is the side's width minus the widest, so it is zero or negative. Left 1
            // against 4 gives -3, which pushes that layer edge out and places part of the stroke
            // beyond the view's bounds.
            var leftBorderInset = borderWidths.Left - borderWidthFromFormsPerSide;
            var topBorderInset = borderWidths.Top - borderWidthFromFormsPerSide;
            var rightBorderInset = borderWidths.Right - borderWidthFromFormsPerSide;
            var bottomBorderInset = borderWidths.Bottom - borderWidthFromFormsPerSide;

            var borderWidthFromFormsPerSideInPixel = pixelDIPConverterProvider.GetPixelFromDips(borderWidthFromFormsPerSide);

            borderSettings.SetStroke(borderWidthFromFormsPerSideInPixel, borderColor.ToAndroid());
            // The single layer is wrapped in a LayerDrawable so that insets can be set per side.
            var layers = new LayerDrawable(new Drawable[] { borderSettings });
            layers.SetLayerInset(0, pixelDIPConverterProvider.GetPixelFromDips((float)leftBorderInset),
                pixelDIPConverterProvider.GetPixelFromDips((float)topBorderInset),
                pixelDIPConverterProvider.GetPixelFromDips((float)rightBorderInset),
                pixelDIPConverterProvider.GetPixelFromDips((float)bottomBorderInset));

            if (borderCornerRadius.HasValue)
            {
                // The radii are set on the same drawable the layer holds, so setting them after
                // wrapping still applies.
                borderSettings.SetCornerRadii(ToCornerRadii(borderCornerRadius.Value));
            }

            view.Background = layers;
        }

        /// <summary>
        /// A GradientDrawable takes eight values: x and y pairs clockwise from the top-left. Each
        /// is converted to pixels, so 8 dip at density 2 gives 16 and 16.
        /// </summary>
        private float[] ToCornerRadii(Xamarin.Forms.CornerRadius r)
        {
            return new[] {
                r.TopLeft,
                r.TopLeft,
                r.TopRight,
                r.TopRight,
                r.BottomRight,
                r.BottomRight,
                r.BottomLeft,
                r.BottomLeft
            }.Select<double, float>(d => pixelDIPConverterProvider.GetPixelFromDips((float)d)).ToArray();
        }
    }
}
