namespace TotalPlatformCommon.Shared.Configuration
{
    /// <summary>
    /// The features the content configuration switches on; other sources (such as decisions) may
    /// add to them.
    /// </summary>
    public interface IContentConfiguration
    {
        string[] FeatureInclusions { get; set; }
    }
}
