/*
 * Splits a UI test's comma-separated feature list into Feature records and hands them all, as one
 * list, to the feature setup service as its overrides.
 */
using System.Linq;
using System;
using TelmeZo.Models;
using TotalPlatformCommon.Shared.Services.Interfaces;

namespace TotalPlatformCommon.Shared.Services
{
    /// <summary>
    /// Applies the setup a UI test asks for.
    /// </summary>
    public class UITestBackdoorService : IUITestBackdoorSetupService
    {
        private readonly IFeatureSetupService featureSetupService;

        public UITestBackdoorService(IFeatureSetupService featureSetupService)
        {
            this.featureSetupService = featureSetupService;
        }

        public void OverrideFeatures(string featuresString)
        {
            // An entry counts as included unless its value parses as false. For example, "A,
            // B=false, C=maybe" gives A included, B left out and C included. RemoveEmptyEntries
            // turns an empty string into an empty list, and anything after a second '=' is
            // ignored.
            var features = featuresString
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(entry => entry.Split('='))
                .Select(parts => new Feature
                {
                    Name = parts[0].Trim(),
                    IsIncluded = parts.Length < 2 || !bool.TryParse(parts[1].Trim(), out var included) || included
                });
            featureSetupService.SetOverrides(features.ToList());
        }
    }
}
