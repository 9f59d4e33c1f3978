/*
 * A product record mapped by Json.NET, where JSON names differ from property names (pid to
 * ItemNumber, thumb_image to ProductImage, and so on). Url has no attribute, so it maps by its own
 * name. Its explicit IRecommendedItem price formats SalePrice with the session's currency.
 */
using TelmeZo.Services.Interfaces;
using TelmeZo.Models;
using Newtonsoft.Json;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;

namespace TelmeZo
{
    public class Product : IRecommendedItem
    {
        [JsonProperty("sale_price")]
        public double? SalePrice { get; set; }
        public string Url { get; set; }

        [JsonProperty("pid")]
        public string ItemNumber { get; set; }

        [JsonProperty("thumb_image")]
        public string ProductImage { get; set; }

        [JsonProperty("title")]
        public string ProductTitle { get; set; }

        [JsonProperty("price")]
        public double? Price { get; set; }

        [JsonProperty("link")]
        public string Link { get; set; }

        [JsonProperty("productType")]
        public string ProductType { get; set; }

        /// <summary>
        /// The resolved session must be a ClientSession or the cast throws. A null SalePrice is
        /// formatted as 0.
        /// </summary>
        string IRecommendedItem.FormattedPrice =>
                    ((ClientSession)IoCContainer.Current.Resolve<IClientSession>()).ContentConfig.Currency.FormattedPrice(SalePrice.GetValueOrDefault());
    }
}
