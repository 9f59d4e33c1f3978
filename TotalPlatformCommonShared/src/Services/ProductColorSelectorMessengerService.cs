using TotalPlatformCommon.Shared.Services.Interfaces;

namespace TotalPlatformCommon.Shared.Services
{
    /// <summary>
    /// Sends the colour selector's messages.
    /// </summary>
    public class ProductColorSelectorMessengerService : IProductColorSelectorMessengerService
    {

    }
}
