namespace TotalPlatformCommon.Shared.Providers
{
    /// <summary>
    /// Applies a named or given style to a control.
    /// </summary>
    public interface IControlStyleApplicator<TControl, TStyle> where TStyle : class
    {
        void ApplyStyle(TControl control, string styleId);

        void ApplyStyle(TControl control, TStyle style);
    }
}
