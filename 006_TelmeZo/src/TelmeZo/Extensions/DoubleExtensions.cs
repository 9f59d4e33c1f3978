using System.Globalization;

namespace TelmeZo.Extensions
{
    public static class DoubleExtensions
    {
        /// <summary>
        /// The amount as money text with two decimals, e.g. 25 gives "25.00"; Currency.FormattedPrice adds
        /// the currency symbol.
        /// </summary>
        public static string ToCurrency(this double value)
        {
            return value.ToString("F2", CultureInfo.InvariantCulture);
        }
    }
}
