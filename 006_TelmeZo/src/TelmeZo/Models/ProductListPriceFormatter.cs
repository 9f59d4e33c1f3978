using TotalPlatformCommon.Shared.Providers.Interfaces;

namespace TelmeZo.Models
{
    /// <summary>
    /// The price formatter registered for the product list.
    /// </summary>
    public class ProductListPriceFormatter : IProductListPriceFormatter
    {
    }
}
