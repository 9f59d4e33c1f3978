/*
 * Exposes a single read-only sensor data string.
 */
namespace TelmeZo.Services
{
    public interface ICyfMonitorWrapper
    {
        string SensorData { get; }
    }
}
