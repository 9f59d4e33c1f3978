/*
 * State for one product cell: its cell type, the item number and search target it belongs to, an
 * image URL, the selected custom colour, option and sub-style, and whether reviews have been
 * loaded.
 */
using TelmeZo.Enumerations;
using Newtonsoft.Json;
using System;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
    public class ProductCellObject
    {
        public ProductCellType Type { get; set; }
        public string ItemNumber { get; set; }
        public string SearchTarget { get; set; }
        public string ImageUrl { get; set; }
        public CustomColor SelectedCustomColour { get; set; }
        public ItemInfoOption SelectedOption { get; set; }
        public SubStyle SelectedSubStyle { get; set; }
        public bool ReviewsLoaded { get; set; }
    }
}
