namespace TotalPlatformCommon.Shared.Services.Interfaces
{
    /// <summary>
    /// The feature service under the name older callers resolve.
    /// </summary>
    public interface ILegacyFeatureService : IFeatureService
    {

    }
}
