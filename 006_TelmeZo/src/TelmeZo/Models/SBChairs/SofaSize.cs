/*
 * Data holder for one sofa size. Prices, delivery weeks and dimensions are all strings, so any
 * arithmetic or sorting on them needs parsing first.
 */
namespace TelmeZo.Models.SBChairs
{
    public class SofaSize
    {
        public string SofaSku { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string MinPrice { get; set; }
        public string MaxPrice { get; set; }
        public string DeliveryWeeks { get; set; }
        public string Height { get; set; }
        public string Width { get; set; }
        public string Depth { get; set; }
        public string URL { get; set; }
        public string Image { get; set; }
    }
}
