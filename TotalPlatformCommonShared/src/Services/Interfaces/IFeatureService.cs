namespace TotalPlatformCommon.Shared.Services.Interfaces
{
    /// <summary>
    /// Feature inclusion overrides that win over the content configuration.
    /// </summary>
    public interface IFeatureService
    {
        /// <summary>
        /// True when the feature's inclusion is overridden; included then says how.
        /// </summary>
        bool TryGetOverride(string featureName, out bool included);
    }
}
