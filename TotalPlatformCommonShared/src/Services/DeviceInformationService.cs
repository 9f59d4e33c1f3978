using TotalPlatformCommon.Shared.Services.Interfaces;

namespace TotalPlatformCommon.Shared.Services
{
    /// <summary>
    /// Information about the device the app runs on.
    /// </summary>
    public class DeviceInformationService : IDeviceInformationService
    {

    }
}
