/*
 * Holds feature overrides in a case-insensitive name map that readers query under a lock.
 * SetOverrides builds a whole new map outside the lock and swaps it in, so a reader sees either
 * the old set or the new one, never a half-filled one.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using TelmeZo.Models;
using TotalPlatformCommon.Shared.Services.Interfaces;

namespace TotalPlatformCommon.Shared.Services
{
    /// <summary>
    /// Keeps the feature overrides set for tests and the debug screens.
    /// </summary>
    public class FeatureService : IFeatureSetupService
    {
        private readonly object overridesLock = new object();
        private Dictionary<string, bool> overrides = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

        public bool TryGetOverride(string featureName, out bool included)
        {
            lock (overridesLock)
            {
                included = false;
                // A null name never reaches the lookup and reports false.
                return featureName != null && overrides.TryGetValue(featureName, out included);
            }
        }

        public void SetOverrides(IEnumerable<Feature> features)
        {
            var replacement = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
            foreach (var feature in features.Where(f => !string.IsNullOrWhiteSpace(f.Name)))
            {
                // Names are trimmed and compared ignoring case, so " Search " and "search" share
                // one entry and the later one wins; blank names were skipped above.
                replacement[feature.Name.Trim()] = feature.IsIncluded;
            }
            lock (overridesLock)
            {
                overrides = replacement;
            }
        }
    }
}
