namespace TotalPlatformCommon.Shared.Services.Interfaces
{
    /// <summary>
    /// Information about the device the app runs on.
    /// </summary>
    public interface IDeviceInformationService
    {

    }
}
