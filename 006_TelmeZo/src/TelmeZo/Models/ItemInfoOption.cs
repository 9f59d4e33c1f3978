using System;

namespace TelmeZo.Models
{
    /// <summary>
    /// One size of an item, with its price and stock.
    /// </summary>
    public class ItemInfoOption
    {
        public string Name { get; set; }
        public string OptionNumber { get; set; }
        public string Price { get; set; }
        public string OriginalPrice { get; set; }
        /// <summary>
        /// The price as shown, e.g. "£20.00".
        /// </summary>
        public string FormattedPrice => CurrentPriceformattedString();
        public OptionStock Stock { get; set; }
        public bool IsFavourite { get; set; }

        public ItemInfoOption()
        {
        }

        public ItemInfoOption(ItemInfoOption option)
        {
            Name = option?.Name;
            OptionNumber = option?.OptionNumber;
            Price = option?.Price;
            OriginalPrice = option?.OriginalPrice;
            Stock = option?.Stock;
            IsFavourite = option?.IsFavourite ?? false;
        }

        /// <summary>
        /// The size name, with its price when <paramref name="showPrice"/> is set, and the stock
        /// text when it is not in stock, e.g. "12 - £20.00 - Sold Out".
        /// </summary>
        public string AvailabilityFormattedString(bool showPrice)
        {
            var text = Name ?? string.Empty;

            if (showPrice && !string.IsNullOrWhiteSpace(Price))
            {
                text += " - " + CurrentPriceformattedString();
            }

            if (Stock != null && !string.Equals(Stock.Status, "InStock", StringComparison.OrdinalIgnoreCase) && !string.IsNullOrWhiteSpace(Stock.Text))
            {
                text += " - " + Stock.Text;
            }

            return text;
        }

        /// <summary>
        /// The size name with its price and, when it is not in stock, the stock text.
        /// </summary>
        public string AvailabilityCostedFormattedString()
        {
            return AvailabilityFormattedString(true);
        }

        /// <summary>
        /// The price, a bare amount as the back end sends it, with the session's currency, e.g. "£20.00".
        /// </summary>
        public string CurrentPriceformattedString()
        {
            return ClientSession.Current.ContentConfig.Currency.FormattedPrice(Price?.Trim()) ?? string.Empty;
        }

        /// <summary>
        /// The reduced price with the price it was, e.g. "£15.00 (was £20.00)"; the price alone
        /// when it was not reduced.
        /// </summary>
        public string SpecialOfferPriceFormattedString()
        {
            var price = CurrentPriceformattedString();
            var originalPrice = OriginalPriceFormattedString();

            return originalPrice == price ? price : $"{price} (was {originalPrice})";
        }

        /// <summary>
        /// The price before any reduction; the current price when there was none.
        /// </summary>
        public string OriginalPriceFormattedString()
        {
            return ClientSession.Current.ContentConfig.Currency.FormattedPrice((string.IsNullOrWhiteSpace(OriginalPrice) ? Price : OriginalPrice)?.Trim()) ?? string.Empty;
        }

        public class OptionStock
        {
            /// <summary>
            /// e.g. "InStock", "SoldOut".
            /// </summary>
            public string Status { get; set; }
            public string Text { get; set; }
        }
    }
}
