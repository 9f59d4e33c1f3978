namespace TotalPlatformCommon.Shared.Services.Interfaces
{
    /// <summary>
    /// Accessibility texts of the shared product list.
    /// </summary>
    public interface IProductListAccessibilityService
    {

    }
}
