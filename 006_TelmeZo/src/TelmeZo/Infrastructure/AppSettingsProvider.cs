/*
 * Builds the app's runtime settings from the default shared preferences and the user's preferred
 * country, then pushes the country and language codes into static fields on BaseService. The
 * preferred country is looked up from the keychain service only once per process, using the static
 * flag, and later instances reuse it. Developer preferences can override the API URL, the CMS
 * URLs, the app mode and several test switches. The environment title is worked out last, because
 * it is matched against whichever API URL won.
 */
using Android.App;
using Android.OS;
using Android.Preferences;
using TotalPlatformCommon.Shared;
using TelmeZo.Models.International;
using System.Linq;
using TotalPlatformCommon.Shared.Providers.Interfaces;

namespace TelmeZo.Infrastructure {
	public class AppSettingsProvider : IAppSettingsProvider
	{
        /// <summary>
        /// Set after the first lookup even if that lookup returned null, so a null country is never
        /// fetched again in this process.
        /// </summary>
        public static bool PrefCountryResolved;

		public string BaseApiUrl { get; private set; }

		public static Country PrefCountry { get; private set; }
		
		public string PreferedCountry { get; private set; }

		public string PreferedLanguage { get; private set; }

		public string ShowDate { get; private set; }

		public string CMSContentUrl { get; private set; }

		public string CMSBaseResourceUrl { get; private set; }

		public bool CMSActive { get; set; }

		public bool ShouldRestartOnChurn { get; } = true;

		public bool ClearCacheOnAppLaunch { get; private set; }

		public string AppModeOverride { get; private set; }

		public string Consumer { get; set; }

        public bool OnboardingShown { get; set; }

	    public bool SimulateCellular { get; private set; }

        public bool ForceSecureApiCalls { get; private set; }

        public string ColourModuleRatio { get; private set; }

        public string MotifModuleRatio { get; private set; }

        public string PatternModuleRatio { get; private set; }

        public bool uitest_UseLocation { get; set; }

        public bool uitest_UseCamera { get; set; }

        public string EnvironmentTitle { get; set; }

        /// <summary>
        /// Lower-cases and trims before matching. For example, "Live EU" gives true, and a null
        /// title gives false.
        /// </summary>
        public bool IsLiveEnvironment { get => EnvironmentTitle?.ToLower().Trim().Contains("live") ?? false; }


        public AppSettingsProvider()
		{
			var preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
            if (!PrefCountryResolved)
            {
                // Blocks on the async keychain call with .Result, so the constructor waits for the
                // stored country.
                PrefCountry = IoCContainer.Current.Resolve<IKeychainService>().GetUserPreferredCountry().Result;
                PrefCountryResolved = true;
            }
            // The country's URL, or the fallback, is only the default here; a non-empty
            // pref_baseapiurl below replaces it.
            BaseApiUrl = PrefCountry?.BaseUrl ?? "https://api.shop.example/api";
            // Both codes come from PrefCountry and are set before the URL override, so that
            // override never changes them.
            TelmeZo.Services.BaseService.CountryCode = GetPreferredCountryCode();
            TelmeZo.Services.BaseService.LanguageCode = GetPreferredLanguageCode();

            if (!string.IsNullOrEmpty(preferences.GetString("pref_baseapiurl", string.Empty)))
            {
                BaseApiUrl = preferences.GetString("pref_baseapiurl", "https://api.shop.example/api");
            }
            ClearCacheOnAppLaunch = preferences.GetBoolean("pref_clearcache", false);

            ShowDate = preferences.GetString("pref_show_date", null); 

            AppModeOverride = preferences.GetString("pref_appmodeoverride", "Default");

            SimulateCellular = preferences.GetBoolean("pref_simulatecellular", false);
            ForceSecureApiCalls = preferences.GetBoolean("pref_forcesecureapicalls", false);

            // When no CMS URL has been stored, the first entry of the cms_urls resource array is
            // the default.
            var cmsUrls = preferences.GetString("pref_cmsbaseapiurl", Application.Context.Resources.GetStringArray(TormeNo.Array.cms_urls).ToList().FirstOrDefault());
            var AltCMSSwitch = preferences.GetBoolean("pref_cmsaltswitch", false);

            // CMS stays inactive unless the stored value holds a "|" and the alternate switch is
            // on. "a|b" gives content URL "a" and resource URL "b"; any parts after the second are
            // ignored.
            if (!ListExtensions.IsNullOrEmpty(cmsUrls) && cmsUrls.Contains("|") && AltCMSSwitch)
            {
                var cmsUrlsSplit = cmsUrls.Split("|");
                CMSContentUrl = cmsUrlsSplit[0];
                CMSBaseResourceUrl = cmsUrlsSplit[1];
                CMSActive = true;
            }

            // Any mode other than exactly "Tablet", including the "Default" fallback, reports the
            // phone consumer.
            if (AppModeOverride == "Tablet")
            {
                Consumer = "AndroidTablet";
            }
            else
            {
                Consumer = "AndroidPhone"; 
            }

            EnvironmentTitle = FindEnvironmentName();
            uitest_UseLocation = preferences.GetBoolean("pref_use_location", false);
            uitest_UseCamera = preferences.GetBoolean("pref_use_camera", false);
        }

        private string GetPreferredLanguageCode()
        {
            // Takes the first language marked selected and lower-cases its code. With no country,
            // no languages or none selected, the result is "en-gb".
            return PrefCountry?.Languages?.FirstOrDefault(p => p.IsSelected.Equals(true))?.LanguageCode?.ToLower()
                ?? PrefCountry?.Languages?.FirstOrDefault(p => p.IsSelected.Equals(true))?.LanguageCode?.ToLower()
                ?? "en-gb";
        }

        private string GetPreferredCountryCode()
        {
            return PrefCountry?.CountryCode ?? "gb";
        }

        /// <summary>
        /// The endpoints and endpoints_values resource arrays are parallel. The position of
        /// BaseApiUrl in the values array picks the name at the same position, and an unknown URL
        /// gives an empty title.
        /// </summary>
        private string FindEnvironmentName()
        {
            var environmentName = string.Empty;
            var environments = Application.Context.Resources.GetStringArray(TormeNo.Array.endpoints).ToList();
            var arrayIndex = Application.Context.Resources.GetStringArray(TormeNo.Array.endpoints_values).ToList().FindIndex(x => x == BaseApiUrl);
            if (arrayIndex != -1)
            {
                environmentName = environments.ElementAtOrDefault(arrayIndex) ?? string.Empty;
            }
            return environmentName;
        }


        /// <summary>
        /// Only the stored flag is cleared. This instance's ClearCacheOnAppLaunch keeps its value
        /// until the welvalin construction.
        /// </summary>
        public void ResetClearCacheOnAppLaunch()
        {
            var editor = PreferenceManager.GetDefaultSharedPreferences(Application.Context).Edit();
            editor.PutBoolean("pref_clearcache", false);
            editor.Commit();
        }
    }
}
