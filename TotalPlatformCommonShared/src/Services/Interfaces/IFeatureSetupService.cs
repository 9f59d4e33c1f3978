using System.Collections.Generic;
using TelmeZo.Models;

namespace TotalPlatformCommon.Shared.Services.Interfaces
{
    /// <summary>
    /// Sets the feature overrides.
    /// </summary>
    public interface IFeatureSetupService : IFeatureService, ILegacyFeatureService
    {
        /// <summary>
        /// Replaces the overrides with the features given.
        /// </summary>
        void SetOverrides(IEnumerable<Feature> features);
    }
}
