/*
 * Builds the country list for a country picker from ICountryProvider, optionally narrowed to
 * countries whose feature is enabled, and derives grouped and searchable views of it. Init must
 * run before the lists are read: GenerateCountries fills CountriesFlatList, then SortCountries
 * orders it, groups it into CountriesDictionary and the header-interleaved
 * CountriesFlatListWithHeaders, and either puts the session's current country first (in-app
 * selection) or marks a default. SelectCountry writes the chosen country and language codes into
 * BaseService's static fields and saves the choice through the keychain service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeZo.Models;
using TelmeZo.Services;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared;
using TelmeZo.Models.International;
using TotalPlatformCommon.Shared.Providers;

namespace TelmeZo.ViewModels.International
{
    public class CountrySelectorViewModel : BaseViewModel
    {
        /// <summary>
        /// Both flags are read from the country provider on each access.
        /// </summary>
        public bool SearchBarIsVisible => countryProvider.CountrySelectorSearchBarIsVisible;
        public bool IsSorted => countryProvider.CountrySelectorIsSorted;

        /// <summary>
        /// Assigned by UpdateSearchList; null until it is first called.
        /// </summary>
        public List<Country> CountriesSearchList;
        public bool IsSearchData;
        public bool IsInAppSelection;

        /// <summary>
        /// Sorting and filtering replace this list rather than change it, so references taken
        /// earlier keep the old list.
        /// </summary>
        public List<Country> CountriesFlatList = new();

        /// <summary>
        /// Keyed by first character of the name when sorted, otherwise by the translated "Available
        /// Countries" label, plus a "Selected" group for in-app selection.
        /// </summary>
        public readonly Dictionary<string, List<Country>> CountriesDictionary = new();
        /// <summary>
        /// Header rows are placeholder Country objects carrying only the group name, each followed
        /// by that group's countries.
        /// </summary>
        public readonly List<Country> CountriesFlatListWithHeaders = new();


        //dependcency services
        private readonly ICountryProvider countryProvider;
        private readonly ITranslationProvider translationProvider;
        private readonly ILocale locale;
        private readonly IKeychainService keychainService;
        private readonly ClientSession clientSession;
        public CountrySelectorViewModel()
        {
            countryProvider = IoCContainer.Current.Resolve<ICountryProvider>();
            translationProvider = IoCContainer.Current.Resolve<ITranslationProvider>();
            locale = IoCContainer.Current.Resolve<ILocale>();
            keychainService = IoCContainer.Current.Resolve<IKeychainService>();

            // Cast to the concrete ClientSession to reach members such as orderService and
            // ContentConfig.
            clientSession = (ClientSession)IoCContainer.Current.Resolve<IClientSession>();
        }

        /// <summary>
        /// Order matters: countries must be generated and filtered before SortCountries groups
        /// them.
        /// </summary>
        public void Init(bool isInAppSelection = false)
        {
            IsInAppSelection = isInAppSelection;

            GenerateCountries();
            SortCountries();
        }

        public Country GetSelectedCountry()
        {
            return CountriesFlatList.FirstOrDefault(country => country.Selected);
        }

        /// <summary>
        /// Returns null when the country is null or has no selected or default language;
        /// SelectCountry then uses "en-gb".
        /// </summary>
        private string SetSelectedLanguage(Country country)
        {
            #region maintains state of selected language.

            if (country is not null)
            {
                if (country.Languages?.Count() == 1)
                {
                    // A single-language country always uses its language code, while others use
                    // the code of the selected or default language.
                    return country?.Languages?.ElementAtOrDefault(0)?.LanguageCode?.ToLower();
                }
            }

            #endregion maintains state of selected language.

            return (country?.Languages?.FirstOrDefault(l => l.IsSelected) ?? country?.Languages?.FirstOrDefault(l => l.IsDefault))
                ?.LanguageCode?.ToLower();
        }

        /// <summary>
        /// Lowercased title of the selected language, else of the default language; null if neither
        /// exists.
        /// </summary>
        public string GetCurrentLanguageTitle(Country country)
        {
            if (country?.Languages != null)
            {
                return (country.Languages.FirstOrDefault(l => l.IsSelected) ?? country.Languages.FirstOrDefault(l => l.IsDefault))
                    ?.LanguageTitle?.ToLower();
            }

            return null;
        }

        public bool SelectCountry(Country country)
        {
            // A null country or missing code falls back to "gb".
            BaseService.CountryCode = country?.CountryCode?.ToLower() ?? "gb";
            BaseService.LanguageCode = SetSelectedLanguage(country) ?? "en-gb";

            // Result blocks until the preference is saved, and that value becomes the return
            // value.
            var result = keychainService.SaveUserPreferredCountry(country).Result;

            // When the country is unchanged, the lowercased language title is compared with the
            // session's selected language code, and the order service is reset if they differ.
            if (country?.CountryCode == clientSession.Country?.CountryCode)
            {
                if (GetCurrentLanguageTitle(country) != clientSession.Country?.SelectedLanguage.LanguageCode)
                {
                    clientSession.orderService?.ResetService();
                }
            }
            return result;
        }

        public void UpdateSearchList(string searchTerm)
        {
            if (!string.IsNullOrEmpty(searchTerm))
            {
                IsSearchData = true;
                // In-app selection skips the first entry, the current country that SortCountries
                // inserts at index 0; names match ignoring case.
                CountriesSearchList = CountriesFlatList
                    .Skip(IsInAppSelection ? 1 : 0)
                    .Where(x => x.Name.Contains(searchTerm, StringComparison.CurrentCultureIgnoreCase))
                    .ToList();
                return;
            }

            IsSearchData = false;
            // An empty term restores the full list, sharing the same instance.
            CountriesSearchList = CountriesFlatList;
        }

        private void SortCountries()
        {
            if (IsSorted)
            {
                CountriesFlatList = CountriesFlatList.OrderBy(x => x.Name).ToList();
            }

            // The ContainsKey guard stops a repeated call from adding a second Selected group.
            if (IsInAppSelection && !CountriesDictionary.ContainsKey("Selected"))
            {
                CountriesDictionary.Add("Selected", new List<Country> { clientSession.Country });
                CountriesFlatListWithHeaders.Add(new() { Name = "Selected" });
                CountriesFlatListWithHeaders.Add(clientSession.Country);
            }

            foreach (var country in CountriesFlatList)
            {
                // Sorted lists group by first character, so "France" and "Finland" share "F";
                // unsorted lists share one translated group.
                var groupCountriesBy = IsSorted ? country.Name.Substring(0, 1) : translationProvider.Translate("Available Countries");

                #region dictionaries and modified flat list

                // A new key adds a header row before its country; headers stay together only
                // because the list is sorted or has a single group.
                if (CountriesDictionary.ContainsKey(groupCountriesBy))
                {
                    CountriesDictionary.GetValueOrDefault(groupCountriesBy).Add(country);
                    CountriesFlatListWithHeaders.Add(country);
                }
                else
                {
                    CountriesDictionary.Add(groupCountriesBy, new List<Country> { country });
                    CountriesFlatListWithHeaders.Add(new() { Name = groupCountriesBy });
                    CountriesFlatListWithHeaders.Add(country);
                }

                #endregion dictionaries and modified flat list
            }

            // The current country is inserted after grouping so the loop above does not group it
            // again; no default country is marked in this mode.
            if (IsInAppSelection)
            {
                CountriesFlatList.Insert(0, clientSession.Country);
                return;
            }

            SetDefaultCountry();
        }

        private void SetDefaultCountry()
        {
            // An empty dictionary means no countries were grouped, so there is nothing to select.
            if (CountriesDictionary == null || CountriesDictionary.Count <= 0)
            {
                return;
            }

            // Prefers the device locale's country, then the first code containing "gb"; if neither
            // matches, nothing is selected.
            Country defaultCountry = CountriesFlatList.FirstOrDefault(country => country.CountryCode.Equals(locale.CountryCode, StringComparison.CurrentCultureIgnoreCase));
            if (defaultCountry == null)
            {
                defaultCountry = CountriesFlatList.FirstOrDefault(x => x.CountryCode.ToLower().Contains("gb"));
            }

            if (defaultCountry != null)
            {
                defaultCountry.Selected = true;
            }
        }

        private void GenerateCountries()
        {
            CountriesFlatList.AddRange(countryProvider.GetSupportedCountries());

            if (IsInAppSelection)
            {
                // make sure the list only contains what is currently supported by the feature options
                if (clientSession?.ContentConfig != null)
                {
                    // Keeps only countries whose code is an enabled feature; a null session counts
                    // as disabled. Filtering is skipped when ContentConfig is null.
                    var filteredCountriesMatchingFeatureOptions = CountriesFlatList.Where(c => clientSession?.FeatureEnabled(c.CountryCode) ?? false);

                    var x = filteredCountriesMatchingFeatureOptions?.ToList();
                    CountriesFlatList = x;
                }
            }
        }
    }
}
