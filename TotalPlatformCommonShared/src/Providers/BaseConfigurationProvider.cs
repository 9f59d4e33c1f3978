using System;

namespace TotalPlatformCommon.Shared.Providers
{
    /// <summary>
    /// Tells the configuration provider which build it runs in.
    /// </summary>
    public abstract class BaseConfigurationProvider
    {
        /// <summary>
        /// True in debug builds.
        /// </summary>
        public bool IsDebugMode
        {
            get
            {
        #if DEBUG
                return true;
        #else
                return false;
        #endif
            }
        }

        /// <summary>
        /// True when the TELMEZO_TEST_MODE setting is "true", so test builds use the test keys.
        /// </summary>
        public bool IsTestMode => string.Equals(Environment.GetEnvironmentVariable("TELMEZO_TEST_MODE"), "true", StringComparison.OrdinalIgnoreCase);
    }
}
