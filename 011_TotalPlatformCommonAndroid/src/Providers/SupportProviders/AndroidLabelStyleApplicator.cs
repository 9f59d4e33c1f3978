/*
 * Styles a text view as a label. The view style (padding, border, background) goes on first, then
 * the typeface loaded from the style's font path when the style has a font. SetText resolves a
 * style by id through the base class and then sets the text.
 */
using System;
using Android.Widget;
using TotalPlatformCommon.Shared.Models.Styles;
using TotalPlatformCommon.Shared.Providers;

namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    /// <summary>
    /// Applies a label style: the view style (padding, border, background) and the typeface of its
    /// font.
    /// </summary>
    public class AndroidLabelStyleApplicator : ControlStyleApplicator<TextView, LabelControlStyle>, IAndroidLabelStyleApplicator
    {
        private readonly IAndroidViewStyleApplicator viewStyleApplicator;
        private readonly ITypefaceLoadingProvider typefaceLoadingProvider;

        public AndroidLabelStyleApplicator(IControlStyleProvider controlStyleProvider, IAndroidViewStyleApplicator viewStyleApplicator, ITypefaceLoadingProvider typefaceLoadingProvider) : base(controlStyleProvider)
        {
            this.viewStyleApplicator = viewStyleApplicator;
            this.typefaceLoadingProvider = typefaceLoadingProvider;
        }

        public override void ApplyStyle(TextView control, LabelControlStyle style)
        {
            control = control ?? throw new ArgumentNullException(nameof(control));
            style = style ?? throw new ArgumentNullException(nameof(style));

            viewStyleApplicator.ApplyStyle(control, style);
            // With no font in the style, the control keeps the typeface it already had.
            if (style.Font != null)
            {
                control.Typeface = typefaceLoadingProvider.GetFont(style.Font.Path);
            }
        }

        public void SetText(TextView control, string styleId, string text)
        {
            // This is the base class's lookup by id; an unknown id leaves the style as it is, but
            // the text below is still set.
            ApplyStyle(control, styleId);
            control.Text = text;
        }
    }
}
