using Android.Widget;
using TotalPlatformCommon.Shared.Models.Styles;
using TotalPlatformCommon.Shared.Providers;

namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    /// <summary>
    /// Applies button styles to text views that act as buttons.
    /// </summary>
    public interface IAndroidLabelButtonStyleApplicator : IControlStyleApplicator<TextView, ButtonControlStyle>
    {

    }
}
