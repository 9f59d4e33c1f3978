/*
 * Data holder for one sofa style. Its counts, prices and weeks are strings, and Sizes holds the
 * SofaSize entries offered.
 */
using System.Collections.Generic;

namespace TelmeZo.Models.SBChairs
{
    public class SofaStyle
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string StyleId { get; set; }
        public string MinPrice { get; set; }
        public string MaxPrice { get; set; }
        public string FabricCount { get; set; }
        public string LeatherCount { get; set; }
        public string Weeks { get; set; }
        public List<SofaSize> Sizes { get; set; }
    }
}
