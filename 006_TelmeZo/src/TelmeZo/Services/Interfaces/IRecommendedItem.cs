/*
 * Describes a recommended product: settable title and URL, and read-only image, type, item number
 * and price, which is nullable beside its formatted string.
 */
namespace TelmeZo.Services.Interfaces
{
    public interface IRecommendedItem
    {
        string ProductTitle { get; set; }

        string ProductImage { get; }

        string ProductType { get; }

        string FormattedPrice { get; }

        double? Price { get; }

        string ItemNumber { get; }

        string Url { get; set; }
    }
}
