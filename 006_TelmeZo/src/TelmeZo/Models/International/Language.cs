/*
 * A language entry with display, layout and currency settings, plus a derived ISO code.
 */
using System.Linq;

namespace TelmeZo.Models.International
{
    public class Language
    {
        /// <summary>
        /// Keeps the part of LanguageCode before the first '-', so "fr-BE" gives "fr". It gives
        /// "en" when the IsNullOrEmpty check on LanguageCode is true.
        /// </summary>
        public string ISOLanguageCode => !LanguageCode.IsNullOrEmpty() ? LanguageCode.Split('-').FirstOrDefault() ?? "en" : "en";

        public bool IsSelected;
        public bool IsDefault;
        public bool IsRightToLeft;
        public string SaleOverlayUrl;
        public string LanguageCode;
        public string LanguageTitle;
        public string CookiePolicyImageUrl;
        public bool CurrencyAlignRight;
        public string CurrencySymbolOverride;
    }
}
