/*
 * Wraps the string helper extensions behind an interface; each method except the item count header
 * returns null for null input instead of throwing.
 */
using System.Linq;
using TelmeZo.Extensions;
using TotalPlatformCommon.Shared.Enumerations;

namespace TotalPlatformCommon.Shared.Providers.SupportProviders
{
    /// <summary>
    /// Formats texts with the app's string helpers.
    /// </summary>
    public class StringFormatProvider : IStringFormatProvider
    {
        public string ToTitleCase(string text)
        {
            return text?.ToTitleCase();
        }

        public string Format(string text, TextCaseRequest textCase)
        {
            switch (textCase)
            {
                case TextCaseRequest.Upper:
                    // ToUpper with no arguments follows the current culture.
                    return text?.ToUpper();
                case TextCaseRequest.Title:
                    return ToTitleCase(text);
                // Any other request, including a value outside the enum, returns the text
                // unchanged.
                default:
                    return text;
            }
        }

        public string FormatProductListItemCountHeaderString(string itemCount)
        {
            if (string.IsNullOrWhiteSpace(itemCount))
            {
                return "Items";
            }
            // The check is on the trimmed text, not a number: " 1 " gives "1 item", " 3 " gives "3
            // items", and "01" gives "01 items".
            return itemCount.Trim() == "1" ? "1 item" : $"{itemCount.Trim()} items";
        }

        public string RemoveWhitespace(string text)
        {
            // char.IsWhiteSpace drops spaces, tabs, line breaks and other Unicode whitespace
            // anywhere in the text.
            return text == null ? null : new string(text.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }
    }
}
