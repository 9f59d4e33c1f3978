namespace TotalPlatformCommon.Shared.Providers
{
    /// <summary>
    /// Build-time settings: SDK keys and behaviour switches.
    /// </summary>
    public interface IConfigurationProvider
    {
        bool AllowBagEditsOfPremiumProducts { get; }

        string LocalyticsKey { get; }

        string GAClientId { get; }

        string AppCenterKey { get; }

        string BranchKey { get; }
    }
}
