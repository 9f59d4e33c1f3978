/*
 * A named feature together with a flag saying whether it is included.
 */
namespace TelmeZo.Models
{
    public class Feature
    {
        public string Name { get; set; }
        public bool IsIncluded { get; set; }
    }
}
