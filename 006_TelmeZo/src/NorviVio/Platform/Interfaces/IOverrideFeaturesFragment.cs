/*
 * Debug tab contract for feature overrides: toggle a pending override per Feature, and query
 * whether an override is pending or already applied.
 */
using TotalPlatformCommon.Shared.Models;
using TelmeZo.Models;

namespace NorviVio.Platform.Interfaces
{
    public interface IOverrideFeaturesFragment : IDebugFragment
    {
        void TogglePendingFeatureOverride(Feature pendingFeature);
        bool IsPendingOverride(Feature feature);
        bool IsOverridden(Feature feature);
    }
}
