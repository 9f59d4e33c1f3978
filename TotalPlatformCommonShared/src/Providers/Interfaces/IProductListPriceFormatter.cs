namespace TotalPlatformCommon.Shared.Providers.Interfaces
{
    /// <summary>
    /// Formats the prices of the shared product list.
    /// </summary>
    public interface IProductListPriceFormatter
    {

    }
}
