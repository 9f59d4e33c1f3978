using System;
using System.Globalization;
using System.Text.RegularExpressions;
using TelmeZo.Helpers;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;

namespace TelmeZo.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// The text in the selected language, through the app's translation provider; text with
        /// no translation is returned as it is. Called as Translate(text) where the class is
        /// imported with using static; TranslationExtensions gives the text.Translate() form.
        /// </summary>
        public static string Translate(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            return IoCContainer.Current.Resolve<ITranslationProvider>().Translate(text);
        }

        /// <summary>
        /// Upper-cases the first letter of each word, e.g. "MENS shirts" gives "Mens Shirts".
        /// </summary>
        public static string ToTitleCase(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text.ToLower());
        }

        /// <summary>
        /// "123456" gives "123-456", and a longer code also gets a dash after the sixth digit,
        /// e.g. "12345678" gives "123-456-78". A code that already has dashes is laid out again.
        /// </summary>
        public static string AddDashesInItemCode(this string itemCode)
        {
            if (string.IsNullOrEmpty(itemCode))
            {
                return itemCode;
            }

            var code = itemCode.RemoveDashesInItemCode().Trim();

            if (code.Length > 6)
            {
                return code.Substring(0, 3) + "-" + code.Substring(3, 3) + "-" + code.Substring(6);
            }

            if (code.Length > 3)
            {
                return code.Substring(0, 3) + "-" + code.Substring(3);
            }

            return code;
        }

        public static string RemoveDashesInItemCode(this string itemCode)
        {
            return itemCode?.Replace("-", string.Empty);
        }

        /// <summary>
        /// The text between the first <paramref name="start"/> and the next <paramref name="end"/>,
        /// or to the end of the text when no end follows; null when the start is not found.
        /// </summary>
        public static string SubstringBetween(this string text, string start, string end)
        {
            if (text == null)
            {
                return null;
            }

            var startIndex = text.IndexOf(start, StringComparison.Ordinal);
            if (startIndex < 0)
            {
                return null;
            }

            startIndex += start.Length;
            var endIndex = text.IndexOf(end, startIndex, StringComparison.Ordinal);

            return endIndex < 0 ? text.Substring(startIndex) : text.Substring(startIndex, endIndex - startIndex);
        }

        public static bool IsValidEmail(this string email)
        {
            return EmailValidation.ValidateEmailAddress(email);
        }

        /// <summary>
        /// A shopping link is one into the catalogue: a category ("/shop/") or a product (a "#"
        /// followed by the six digit item code).
        /// </summary>
        public static bool IsShoppingUrl(this string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }

            return url.IndexOf("/shop/", StringComparison.OrdinalIgnoreCase) >= 0
                || Regex.IsMatch(url, "#[0-9]{6}$");
        }

        /// <summary>
        /// A full item code with its dashes, e.g. "123-456".
        /// </summary>
        public static bool IsValidItemCodeFormat(this string itemCode)
        {
            return itemCode != null && Regex.IsMatch(itemCode, "^[0-9]{3}-[0-9]{3}$");
        }

        /// <summary>
        /// Six digits with or without the dash, e.g. "123456" or " 123-456 ".
        /// </summary>
        public static bool IsAlmostValidItemCodeFormat(this string itemCode)
        {
            return itemCode != null && Regex.IsMatch(itemCode.Trim(), "^[0-9]{3}-?[0-9]{3}$");
        }
    }
}
