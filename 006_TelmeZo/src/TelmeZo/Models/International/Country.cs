using System.Collections.Generic;
using TelmeZo.Models.SocialMedia;

namespace TelmeZo.Models.International
{
    /// <summary>
    /// A country choice with its URLs, languages and layout options.
    /// </summary>
    public class Country
    {
        /// <summary>
        /// The country name. For example, 'United..', 'Ireland'.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// A URL that points at the national flag graphic of the country.
        /// </summary>
        public string FlagImgUrl { get; set; }

        /// <summary>
        /// The URL that points to the website for the country.
        /// </summary>
        public string BaseUrl { get; set; }

        /// <summary>
        /// The URL that points to a help page in the national language of the country.
        /// </summary>
        public string HelpUrlNativeLanguage { get; set; }

        /// <summary>
        /// The URL that points to a help page in English (or, English–American) language of the country.
        /// </summary>
        public string HelpUrlEnglishLanguage { get; set; }

        /// <summary>
        /// The text that's shown for the contingency dialog, that encourages the user to try the app again later, and shop on the website when it's back-up.
        /// </summary>
        public string ContingencyUrlText { get; set; }

        /// <summary>
        /// The text which is shown for the contingency dialog, which offers an alternative means of ordering via telephone.
        /// </summary>
        public string ContingencyPhoneNumberText { get; set; }

        /// <summary>
        /// Standard two-letter ISO-3166 country code. For example, "GB", "US", "IE", "BE".
        /// </summary>
        public string CountryCode { get; set; }

        /// <summary>
        /// Indicates whether this country is the selected country.
        /// </summary>
        public bool Selected { get; set; }

        /// <summary>
        /// Chosen from Languages, or null when none is chosen.
        /// </summary>
        public Language SelectedLanguage { get; set; }

        public List<Language> Languages { get; set; }

        /// <summary>
        /// Controls which side of the amount the currency symbol is drawn on.
        /// </summary>
        public bool CurrencyAlignLeft { get; set; }

        public bool CurrencyAlignRight { get; set; }

        /// <summary>
        /// Social links shown for this country.
        /// </summary>
        public IList<SocialMediaLink> SocialMediaLinks { get; set; }
    }
}
