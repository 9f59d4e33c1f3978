using System.Collections.Generic;
using System.Linq;
using System;
using TelmeZo.Models.International;

namespace TotalPlatformCommon.Shared.Providers
{
    /// <summary>
    /// The base of an app's country list.
    /// </summary>
    public abstract class BaseCountryProvider
    {
        /// <summary>
        /// The countries in the order the app lists them.
        /// </summary>
        public abstract List<Country> GetSupportedCountries();

        /// <summary>
        /// The supported country with the code. Its language of the code is selected, or its
        /// default language when it has none of that code.
        /// </summary>
        public Country GetDefaultCountry(string countryCode, string languageCode)
        {
            var country = GetSupportedCountries()?.FirstOrDefault(c => string.Equals(c.CountryCode, countryCode, StringComparison.OrdinalIgnoreCase));
            if (country?.Languages == null)
            {
                return country;
            }
            var language = country.Languages.FirstOrDefault(l => l.LanguageCode != null && (string.Equals(l.LanguageCode, languageCode, StringComparison.OrdinalIgnoreCase) || l.LanguageCode.StartsWith(languageCode + "-", StringComparison.OrdinalIgnoreCase)))
                ?? country.Languages.FirstOrDefault(l => l.IsDefault)
                ?? country.Languages.FirstOrDefault();
            foreach (var l in country.Languages)
            {
                l.IsSelected = l == language;
            }
            country.SelectedLanguage = language;
            return country;
        }
    }
}
