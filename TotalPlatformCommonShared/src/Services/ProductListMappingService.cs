using TotalPlatformCommon.Shared.Services.Interfaces;

namespace TotalPlatformCommon.Shared.Services
{
    /// <summary>
    /// Maps search results to the shared product list's items.
    /// </summary>
    public class ProductListMappingService : IProductListMappingService
    {

    }
}
