using System.Globalization;
using TelmeZo.Models;

namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// The currency of the country the session shops in.
    /// </summary>
    public class Currency
    {
        public string Symbol { get; set; }
        public string Code { get; set; }

        /// <summary>
        /// The price with the currency symbol on the side the selected language puts it; text
        /// that is empty comes back as it is.
        /// </summary>
        public string FormattedPrice(string price)
        {
            if (string.IsNullOrWhiteSpace(price))
            {
                return price;
            }
            var alignRight = ClientSession.Current?.Country?.SelectedLanguage?.CurrencyAlignRight ?? false;
            // A range such as "10 - 20" gets the symbol on both prices.
            if (price.Contains(" - "))
            {
                return string.Join(" - ", System.Array.ConvertAll(price.Split(" - "), FormattedPrice));
            }
            return alignRight ? price + Symbol : Symbol + price;
        }

        /// <summary>
        /// Whole amounts are shown without decimals, others with two.
        /// </summary>
        public string FormattedPrice(double? price)
        {
            return price.HasValue ? FormattedPrice(price.Value.ToString(price.Value % 1 == 0 ? "F0" : "F2", CultureInfo.InvariantCulture)) : string.Empty;
        }

        /// <summary>
        /// A range "from - to" when asked for and the lowest and highest prices differ, else the
        /// price.
        /// </summary>
        public string FormattedPrice(string price, string minPrice, string maxPrice, bool showRange = true)
        {
            if (showRange && !string.IsNullOrWhiteSpace(minPrice) && !string.IsNullOrWhiteSpace(maxPrice) && minPrice != maxPrice)
            {
                return FormattedPrice(minPrice) + " - " + FormattedPrice(maxPrice);
            }
            return FormattedPrice(price);
        }

        public string FormattedPrice(double price, double minPrice, double maxPrice, bool showRange = true)
        {
            return showRange && minPrice != maxPrice ? FormattedPrice(minPrice) + " - " + FormattedPrice(maxPrice) : FormattedPrice(price);
        }
    }
}
