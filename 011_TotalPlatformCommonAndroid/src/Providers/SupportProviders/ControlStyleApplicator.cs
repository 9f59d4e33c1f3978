using TotalPlatformCommon.Shared.Providers;

namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    /// <summary>
    /// Resolves named styles through the style provider; subclasses apply a style to a control.
    /// </summary>
    public abstract class ControlStyleApplicator<TControl, TStyle> : IControlStyleApplicator<TControl, TStyle> where TStyle : class
    {
        private readonly IControlStyleProvider controlStyleProvider;

        protected ControlStyleApplicator(IControlStyleProvider controlStyleProvider)
        {
            this.controlStyleProvider = controlStyleProvider;
        }

        /// <summary>
        /// Looks the style up by id; an unknown id leaves the control as it is.
        /// </summary>
        public void ApplyStyle(TControl control, string styleId)
        {
            var style = controlStyleProvider.GetStyle<TStyle>(styleId);
            if (style != null)
            {
                ApplyStyle(control, style);
            }
        }

        public abstract void ApplyStyle(TControl control, TStyle style);
    }
}
