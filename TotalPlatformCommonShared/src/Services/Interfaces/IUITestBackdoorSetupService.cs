namespace TotalPlatformCommon.Shared.Services.Interfaces
{
    /// <summary>
    /// Sets the app up for a UI test.
    /// </summary>
    public interface IUITestBackdoorSetupService : IUITestBackdoorService
    {
        /// <summary>
        /// Overrides feature inclusion from a comma-separated list: "Name" or "Name=true" includes a
        /// feature, "Name=false" leaves it out. An empty list removes all overrides.
        /// </summary>
        void OverrideFeatures(string featuresString);
    }
}
