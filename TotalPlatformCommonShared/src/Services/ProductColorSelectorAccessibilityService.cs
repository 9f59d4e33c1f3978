using TotalPlatformCommon.Shared.Services.Interfaces;

namespace TotalPlatformCommon.Shared.Services
{
    /// <summary>
    /// Accessibility texts of the colour selector.
    /// </summary>
    public class ProductColorSelectorAccessibilityService : IProductColorSelectorAccessibilityService
    {

    }
}
