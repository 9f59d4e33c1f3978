/*
 * An immutable recommendation: the constructor sets every value once, and the properties have
 * getters only.
 */
namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// An item recommended beside the product on show.
    /// </summary>
    public class RecommendedItem
    {
        /// <summary>
        /// When the caller leaves them out, Brand is null and Position is 0. Price is a number
        /// here, while bag and search items hold prices as strings.
        /// </summary>
        public RecommendedItem(string itemNumber, string productTitle, string imageUrl, double price, string url, string brand = null, int position = 0)
        {
            ItemNumber = itemNumber;
            ProductTitle = productTitle;
            ImageUrl = imageUrl;
            Price = price;
            Url = url;
            Brand = brand;
            Position = position;
        }

        public string ItemNumber { get; }
        public string ProductTitle { get; }
        public string ImageUrl { get; }
        public double Price { get; }
        public string Url { get; }
        public string Brand { get; }
        public int Position { get; }
    }
}
