/*
 * Data holder for one tab: label, data type, image and a default flag.
 */
namespace TelmeZo.Models.SBChairs
{
    public class Tab
    {
        public string DisplayName { get; set; }
        public string DataType { get; set; }
        public string TabImage { get; set; }
        public bool Default { get; set; }
    }
}
