using AndroidX.AppCompat.App;
using TotalPlatformCommon.Shared.Models.Styles;
using TotalPlatformCommon.Shared.Providers;

namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    /// <summary>
    /// Gives the splash screen the background of its view style.
    /// </summary>
    public class AndroidSplashViewStyleApplicator : IAndroidSplashViewStyleApplicator
    {
        private readonly IControlStyleProvider controlStyleProvider;
        private readonly IAndroidViewStyleApplicator viewStyleApplicator;

        public AndroidSplashViewStyleApplicator(IControlStyleProvider controlStyleProvider, IAndroidViewStyleApplicator viewStyleApplicator)
        {
            this.controlStyleProvider = controlStyleProvider;
            this.viewStyleApplicator = viewStyleApplicator;
        }

        /// <summary>
        /// The style goes on rootView; without one, on the view of the first id, which holds the
        /// splash logo. An unknown style id leaves the screen as it is.
        /// </summary>
        public void ApplyStyle(AppCompatActivity control, string styleId, int logoImageResourceId, int spinnerImageResourceId, global::Android.Views.View rootView = null)
        {
            var style = controlStyleProvider.GetStyle<ViewControlStyle>(styleId);
            var view = rootView ?? control.FindViewById(logoImageResourceId);
            if (style != null && view != null)
            {
                viewStyleApplicator.ApplyStyle(view, style);
            }
        }
    }
}
