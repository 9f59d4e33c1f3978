namespace TotalPlatformCommon.Shared.Services.Interfaces
{
    /// <summary>
    /// Sends the colour selector's messages.
    /// </summary>
    public interface IProductColorSelectorMessengerService
    {

    }
}
