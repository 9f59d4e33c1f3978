/*
 * Mutable holder of one product entry's display data: name, price, item numbers per fit, colour,
 * ratings, images and a favourite flag; Colours nests more entries of the same type.
 */
using System.Collections.Generic;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Services.Interfaces
{
    public class IQBSearchItem
    {
        public string ApiUrl { get; set; }
        public string Url { get; set; }
        public string Name { get; set; }
        public string Price { get; set; }
        public string ItemNumber { get; set; }
        public string Colour { get; set; }
        public List<IQBSearchItem> Colours { get; set; }
        public ItemRatings Ratings { get; set; }
        public string SwatchImage { get; set; }
        public string ItemFit { get; set; }
        public string TallItemNumber { get; set; }
        public string PetiteItemNumber { get; set; }
        public string PlusItemNumber { get; set; }
        public string MaternityItemNumber { get; set; }
        /// <summary>
        /// These three image URLs start as the text "null", not a null reference, so a null check
        /// does not detect an unset image.
        /// </summary>
        public string PrimaryImageUrl { get; set; } = "null";
        public string PrimaryAltImageUrl { get; set; } = "null";
        public string SecondaryAltImageUrl { get; set; } = "null";
        public bool IsFavourite { get; set; }
    }
}
