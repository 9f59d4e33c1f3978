using System.Collections.Generic;
using TelmeZo.Models.International;

namespace TotalPlatformCommon.Shared.Providers
{
    /// <summary>
    /// The countries the app can shop in and how the selector lists them.
    /// </summary>
    public interface ICountryProvider
    {
        /// <summary>
        /// The supported country with the code, with the language of the code selected; null
        /// when the country is not supported.
        /// </summary>
        Country GetDefaultCountry(string countryCode, string languageCode);

        bool CountrySelectorSearchBarIsVisible { get; }

        bool CountrySelectorIsSorted { get; }

        string DefaultContingencyPhoneNumber { get; }

        string DefaultContingencyUrl { get; }

        List<Country> GetSupportedCountries();
    }
}
