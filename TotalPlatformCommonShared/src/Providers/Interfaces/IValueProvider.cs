namespace TotalPlatformCommon.Shared.Providers.Interfaces
{
    /// <summary>
    /// Layout values that differ between apps.
    /// </summary>
    public interface IValueProvider
    {
        int GetSizingGuideColumnCountPerPage();
    }
}
