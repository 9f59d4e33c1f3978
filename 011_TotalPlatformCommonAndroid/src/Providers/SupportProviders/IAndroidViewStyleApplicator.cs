using Android.Views;
using TotalPlatformCommon.Shared.Models.Styles;
using TotalPlatformCommon.Shared.Providers;

namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    /// <summary>
    /// Applies view styles to Android views.
    /// </summary>
    public interface IAndroidViewStyleApplicator : IControlStyleApplicator<View, ViewControlStyle>
    {

    }
}
