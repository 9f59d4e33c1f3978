/*
 * Names a store service and whether it is available.
 */
namespace TelmeZo.Models
{
    public class ServiceStore
    {
        public string ServiceName { get; set; }

        public bool Available { get; set; }
    }
}
