using TotalPlatformCommon.Shared.Services.Interfaces;

namespace TotalPlatformCommon.Shared.Services
{
    /// <summary>
    /// Sends the shared product list's messages.
    /// </summary>
    public class ProductListMessengerService : IProductListMessengerService
    {

    }
}
