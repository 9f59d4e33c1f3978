namespace TotalPlatformCommon.Shared.Services.Interfaces
{
    /// <summary>
    /// Sends the shared product list's messages.
    /// </summary>
    public interface IProductListMessengerService
    {

    }
}
