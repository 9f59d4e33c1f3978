/*
 * Supplies per-build configuration values: each analytics and telemetry key property returns its
 * debug/test value when the base class reports debug or test mode, and its live value otherwise.
 */
using System;

namespace NorviVio.Providers
{
    public class ConfigurationProvider : TotalPlatformCommon.Shared.Providers.BaseConfigurationProvider, TotalPlatformCommon.Shared.Providers.IConfigurationProvider
    {
        public bool AllowBagEditsOfPremiumProducts => false;

        public const string DebugTest_LocalyticsKey = "YOUR_LOCALYTICS_KEY";
        public const string Live_LocalyticsKey = "YOUR_LOCALYTICS_KEY";

        public string LocalyticsKey { get => IsDebugMode || IsTestMode ? DebugTest_LocalyticsKey : Live_LocalyticsKey; }
        public string GAClientId { get => IsDebugMode || IsTestMode ? "YOUR_GA_TRACKING_ID_DEBUG" : "YOUR_GA_TRACKING_ID_LIVE"; }
        public string AppCenterKey { get => IsDebugMode || IsTestMode ? "YOUR_APPCENTER_KEY_DEBUG" : "YOUR_APPCENTER_KEY_LIVE"; }
        /// <summary>
        /// Reading this property always throws, so callers must not ask this provider for it.
        /// </summary>
        public string BranchKey => throw new NotSupportedException("Branch key is pulled from application manifest.");
    }
}
