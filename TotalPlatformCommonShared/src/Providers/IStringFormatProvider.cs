using TotalPlatformCommon.Shared.Enumerations;

namespace TotalPlatformCommon.Shared.Providers
{
    /// <summary>
    /// Formats texts for display.
    /// </summary>
    public interface IStringFormatProvider
    {
        string ToTitleCase(string text);

        /// <summary>
        /// The text in the case the style asks for.
        /// </summary>
        string Format(string text, TextCaseRequest textCase);

        /// <summary>
        /// The header over a product list: "N items", or "Items" when the count is not known.
        /// </summary>
        string FormatProductListItemCountHeaderString(string itemCount);

        string RemoveWhitespace(string text);
    }
}
