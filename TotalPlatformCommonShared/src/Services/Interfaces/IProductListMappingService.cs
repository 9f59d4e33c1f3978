namespace TotalPlatformCommon.Shared.Services.Interfaces
{
    /// <summary>
    /// Maps search results to the shared product list's items.
    /// </summary>
    public interface IProductListMappingService
    {

    }
}
