using System;

namespace TelmeZo.Configuration
{
    /// <summary>
    /// Keys the build supplies. They are settings, read from environment variables when the app
    /// starts; no key is kept in the code, so an unset variable gives an empty key.
    /// </summary>
    public static class BuildConfiguration
    {
        /// <summary>
        /// Sent with catalogue, order, help, store, search and decision requests.
        /// </summary>
        public static string ConfigAPIKey { get; } = Environment.GetEnvironmentVariable("TELMEZO_CONFIG_API_KEY") ?? string.Empty;

        /// <summary>
        /// Sent with tracking service requests.
        /// </summary>
        public static string ConfigAPIKeyTrackingService { get; } = Environment.GetEnvironmentVariable("TELMEZO_CONFIG_API_KEY_TRACKING") ?? string.Empty;

        /// <summary>
        /// Crash reporting is on only when this is set.
        /// </summary>
        public static string InsightsApiKey { get; } = Environment.GetEnvironmentVariable("TELMEZO_INSIGHTS_API_KEY") ?? string.Empty;
    }
}
