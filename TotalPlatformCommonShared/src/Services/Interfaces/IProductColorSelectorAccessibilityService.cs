namespace TotalPlatformCommon.Shared.Services.Interfaces
{
    /// <summary>
    /// Accessibility texts of the colour selector.
    /// </summary>
    public interface IProductColorSelectorAccessibilityService
    {

    }
}
