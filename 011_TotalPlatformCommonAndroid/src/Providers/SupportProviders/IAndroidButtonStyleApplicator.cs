using Android.Widget;
using TotalPlatformCommon.Shared.Models.Styles;
using TotalPlatformCommon.Shared.Providers;

namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    /// <summary>
    /// Applies button styles to Android buttons.
    /// </summary>
    public interface IAndroidButtonStyleApplicator : IControlStyleApplicator<Button, ButtonControlStyle>
    {

    }
}
