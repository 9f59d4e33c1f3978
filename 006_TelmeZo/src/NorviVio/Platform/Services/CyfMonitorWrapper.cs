/*
 * Exposes the static CYFMonitor sensor data string, read fresh on each access.
 */
using TelmeZo.Services;

namespace NorviVio.Platform.Services
{
    public class CyfMonitorWrapper : ICyfMonitorWrapper
    {
        public string SensorData => global::Com.Lorvetec.Botman.CYFMonitor.SensorData;
    }
}
