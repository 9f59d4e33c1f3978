using System;
using Android.Widget;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Models.Styles;
using TotalPlatformCommon.Shared.Providers;

namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    /// <summary>
    /// Applies a button style to a text view that acts as a button: the label style and the case
    /// of its text.
    /// </summary>
    public class AndroidLabelButtonStyleApplicator : ControlStyleApplicator<TextView, ButtonControlStyle>, IAndroidLabelButtonStyleApplicator
    {
        private readonly IAndroidLabelStyleApplicator labelStyleApplicator;

        public AndroidLabelButtonStyleApplicator(IControlStyleProvider controlStyleProvider, IAndroidLabelStyleApplicator labelStyleApplicator) : base(controlStyleProvider)
        {
            this.labelStyleApplicator = labelStyleApplicator;
        }

        public override void ApplyStyle(TextView control, ButtonControlStyle style)
        {
            control = control ?? throw new ArgumentNullException(nameof(control));
            style = style ?? throw new ArgumentNullException(nameof(style));

            labelStyleApplicator.ApplyStyle(control, style);
            // Only upper case has an Android switch; the other cases keep the text as given.
            control.SetAllCaps(style.TextCaseRequest == TextCaseRequest.Upper);
        }
    }
}
