/*
 * Combines device and client information, both built once when the object is constructed. Current
 * resolves the registered instance from the container on each read rather than returning this
 * object.
 */
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Infrastructure
{
    public class DeviceDetail : IDeviceDetail
    {
        public static IDeviceDetail Current
        {
            get
            {
                return IoCContainer.Current.Resolve<IDeviceDetail>();
            }
        }
        public string DetailType => "W";
        public ClientInformation Client { get; private set; }
        public DeviceInformation Device { get; private set; }

        public DeviceDetail()
        {
            Device = DeviceInformation.Create();
            Client = ClientInformation.Create();
        }
    }
}
