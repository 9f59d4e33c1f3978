using System;
using Android.Widget;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Models.Styles;
using TotalPlatformCommon.Shared.Providers;

namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    /// <summary>
    /// Applies a button style to an Android button: the label style and the case of its text.
    /// </summary>
    public class AndroidButtonStyleApplicator : ControlStyleApplicator<Button, ButtonControlStyle>, IAndroidButtonStyleApplicator
    {
        private readonly IAndroidLabelStyleApplicator labelStyleApplicator;

        public AndroidButtonStyleApplicator(IControlStyleProvider controlStyleProvider, IAndroidLabelStyleApplicator labelStyleApplicator) : base(controlStyleProvider)
        {
            this.labelStyleApplicator = labelStyleApplicator;
        }

        public override void ApplyStyle(Button control, ButtonControlStyle style)
        {
            control = control ?? throw new ArgumentNullException(nameof(control));
            style = style ?? throw new ArgumentNullException(nameof(style));

            labelStyleApplicator.ApplyStyle(control, style);
            // Only upper case has an Android switch; the other cases keep the text as given.
            control.SetAllCaps(style.TextCaseRequest == TextCaseRequest.Upper);
        }
    }
}
