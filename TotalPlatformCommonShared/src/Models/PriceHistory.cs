namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// A past price of an item.
    /// </summary>
    public class PriceHistory
    {
        public string Date { get; set; }
        public string Price { get; set; }

        /// <summary>
        /// The price with the currency of the session's content configuration.
        /// </summary>
        public string CurrencyFormattedPrice()
        {
            return TelmeZo.Models.ClientSession.Current.ContentConfig.Currency.FormattedPrice(Price);
        }
    }
}
