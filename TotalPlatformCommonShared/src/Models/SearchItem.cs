/*
 * One search or listing product held in settable properties. Colours holds more SearchItem
 * objects, so colour variants nest as the same type. The analytics contract takes lists of these
 * for Firebase events and single ones for product views.
 */
using System.Collections.Generic;
using TelmeZo.Enumerations;
using TelmeZo.Models;

namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// One product of a search or listing result, as the back end sends it.
    /// </summary>
    public class SearchItem
    {
        public string ItemNumber { get; set; }
        public string Colour { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Each colour entry may carry its own Colours list. The list is null when nothing sets it.
        /// </summary>
        public List<SearchItem> Colours { get; set; }
        /// <summary>
        /// Price, MinPrice, WasPrice and FurtherReductions are strings, so they must be parsed
        /// before any comparison or sum.
        /// </summary>
        public string Price { get; set; }
        public bool IsDiscount { get; set; }
        public string MinPrice { get; set; }
        public string WasPrice { get; set; }
        public string ApiUrl { get; set; }
        public string Composition { get; set; }
        public string FurtherReductions { get; set; }
        public ClearanceItemInfoItemHistory History { get; set; }
        public bool IsFavourite { get; set; }
        public string ItemFit { get; set; }
        public List<ItemInfoOption> ItemOptions { get; set; }
        public string PetiteItemNumber { get; set; }
        public string TallItemNumber { get; set; }
        public string PlusItemNumber { get; set; }
        public string MaternityItemNumber { get; set; }
        public ItemRatings Ratings { get; set; }
        public string SearchImage { get; set; }
        public SearchType SearchType { get; set; }
        public List<SetItem> SetItems { get; set; }
        public string Url { get; set; }
        public string Brand { get; set; }
        public string NewIn { get; set; }
        public string SwatchImage { get; set; }
        /// <summary>
        /// This is text, not a bool, so test it as a string value.
        /// </summary>
        public string IsPersonalised { get; set; }
        public string SkuId { get; set; }
    }
}
