/*
 * Styles an AppCompatActivity as a splash screen from a style id plus logo and spinner image
 * resource ids.
 */
using AndroidX.AppCompat.App;
using TotalPlatformCommon.Shared.Models.Styles;

namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    public interface IAndroidSplashViewStyleApplicator
    {
        /// <summary>
        /// rootView is optional and defaults to null.
        /// </summary>
        public void ApplyStyle(AppCompatActivity control,
                           string styleId, int logoImageResourceId, int spinnerImageResourceId, global::Android.Views.View rootView = null);
    }

}
