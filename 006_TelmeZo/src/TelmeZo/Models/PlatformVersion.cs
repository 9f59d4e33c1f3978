/*
 * Pairs a platform name with its version number, both held as text.
 */
namespace TelmeZo.Models
{
    public class PlatformVersion
    {        
        public PlatformVersion()
        {
        }

        public string PlatformName { get; set; }

        public string VersionNumber { get; set; }
    }
}
