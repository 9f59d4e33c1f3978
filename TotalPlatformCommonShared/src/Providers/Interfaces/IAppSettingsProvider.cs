/*
 * Exposes the app's configuration as properties; most are read-only, but CMSActive, Consumer,
 * OnboardingShown, EnvironmentTitle and the two uitest_ flags can also be written by callers.
 */
namespace TotalPlatformCommon.Shared.Providers.Interfaces
{
    /// <summary>
    /// The user's and tester's settings kept in preferences.
    /// </summary>
    public interface IAppSettingsProvider
    {
        string BaseApiUrl { get; }

        string PreferedCountry { get; }

        string PreferedLanguage { get; }

        string ShowDate { get; }

        string CMSContentUrl { get; }

        string CMSBaseResourceUrl { get; }

        bool CMSActive { get; set; }

        bool ShouldRestartOnChurn { get; }

        bool ClearCacheOnAppLaunch { get; }

        string AppModeOverride { get; }

        string Consumer { get; set; }

        bool OnboardingShown { get; set; }

        bool SimulateCellular { get; }

        bool ForceSecureApiCalls { get; }

        /// <summary>
        /// The three module ratios are strings, so each caller parses them into numbers itself.
        /// </summary>
        string ColourModuleRatio { get; }

        string MotifModuleRatio { get; }

        string PatternModuleRatio { get; }

        bool uitest_UseLocation { get; set; }

        bool uitest_UseCamera { get; set; }

        string EnvironmentTitle { get; set; }

        bool IsLiveEnvironment { get; }

        /// <summary>
        /// Pairs with the read-only ClearCacheOnAppLaunch flag, which callers cannot set directly.
        /// </summary>
        void ResetClearCacheOnAppLaunch();
    }
}
