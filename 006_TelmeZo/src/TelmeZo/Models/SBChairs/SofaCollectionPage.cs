/*
 * Layout values for a collection page, such as position, size, scrolling and control placement,
 * all kept as strings.
 */
namespace TelmeZo.Models.SBChairs
{
    public class	SofaCollectionPage
    {
        public string Type { get; set; }
        public string XStart { get; set; }
        public string YStart { get; set; }
        public string Width { get; set; }
        public string Height { get; set; }
        public string AutoScroll { get; set; }
        public string ControlPosition { get; set; }
    }
}
