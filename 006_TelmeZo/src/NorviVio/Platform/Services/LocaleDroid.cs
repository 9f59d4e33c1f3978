/*
 * Reports the device's default locale as country and language codes and as display names, read
 * fresh on each access.
 */
using TelmeZo.Services.Interfaces;

namespace NorviVio.Platform.Services
{
    public class LocaleDroid : ILocale
    {
        public string CountryCode => Java.Util.Locale.Default.Country;

        public string Country => Java.Util.Locale.Default.DisplayCountry;

        public string LanguageCode => Java.Util.Locale.Default.Language;

        public string Language => Java.Util.Locale.Default.DisplayLanguage;
    }
}
