/*
 * Holds a device position as latitude and longitude text values.
 */
using Java.Lang;

namespace TelmeZo.Infrastructure
{
    public class DeviceLocation 
    {
        public string Latitude { get; set; }
        public string Longitude { get; set; }
    }
}
