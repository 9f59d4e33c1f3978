using System.Collections.Generic;

namespace TelmeZo.Models.International
{
    /// <summary>
    /// Text with a default version and per-language translations.
    /// </summary>
    public class TranslatableString
    {
        /// <summary>
        /// The default version of the string.
        /// E.g. "Загрузка..."
        /// </summary>
        public string DefaultText { get; set; }

        /// <summary>
        /// The languages which this TranslatableString is translatable into.
        /// E.g. For key 'fr', value could be "chargement ...".
        /// </summary>
        public IDictionary<string,string> Languages { get; set; }
    }
}
