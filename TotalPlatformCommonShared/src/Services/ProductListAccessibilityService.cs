using TotalPlatformCommon.Shared.Services.Interfaces;

namespace TotalPlatformCommon.Shared.Services
{
    /// <summary>
    /// Accessibility texts of the shared product list.
    /// </summary>
    public class ProductListAccessibilityService : IProductListAccessibilityService
    {

    }
}
