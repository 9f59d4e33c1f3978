/*
 * Exposes read-only device details: a detail type string plus client and device information
 * objects.
 */
using Newtonsoft.Json.Linq;
using TelmeZo.Infrastructure;

namespace TelmeZo.Infrastructure
{
    public interface IDeviceDetail
    {
        string DetailType 
        {
          get;
        }

        ClientInformation Client 
        {
          get;
        }

        DeviceInformation Device
        {
          get;
        }
    }
}
