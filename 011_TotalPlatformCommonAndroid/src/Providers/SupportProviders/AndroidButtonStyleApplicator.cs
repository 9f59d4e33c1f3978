using Android.Widget;
using TotalPlatformCommon.Shared.Models.Styles;
using TotalPlatformCommon.Shared.Providers;

namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    /// <summary>
    /// Applies a button style to an Android button, as to any text view that acts as a button.
    /// </summary>
    public class AndroidButtonStyleApplicator : ControlStyleApplicator<Button, ButtonControlStyle>, IAndroidButtonStyleApplicator
    {
        private readonly IAndroidLabelButtonStyleApplicator labelButtonStyleApplicator;

        public AndroidButtonStyleApplicator(IControlStyleProvider controlStyleProvider, IAndroidLabelButtonStyleApplicator labelButtonStyleApplicator) : base(controlStyleProvider)
        {
            this.labelButtonStyleApplicator = labelButtonStyleApplicator;
        }

        public override void ApplyStyle(Button control, ButtonControlStyle style) => labelButtonStyleApplicator.ApplyStyle(control, style);
    }
}
