/*
 * Contract for applying a shared label style to an Android TextView, and for setting its text
 * under a style id.
 */
namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    public interface IAndroidLabelStyleApplicator : TotalPlatformCommon.Shared.Providers.IControlStyleApplicator<global::Android.Widget.TextView, TotalPlatformCommon.Shared.Models.Styles.LabelControlStyle>
    {
        public void SetText(global::Android.Widget.TextView control, string styleId, string text);
    }

}
