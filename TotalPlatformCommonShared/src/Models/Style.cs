/*
 * One product style held in settable properties. SubStyle holds its variants, Media and Logos hold
 * its pictures, and prices appear twice as strings: raw Price and FormattedCost.
 */
using System.Collections.Generic;
using TelmeZo.Models;

namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// A product style with its sub styles (colours and sizes), media, logos and personalisation details.
    /// </summary>
    public class Style
    {
        public string Target { get; set; }
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public string FormattedCost { get; set; }
        public string Price { get; set; }
        /// <summary>
        /// Null unless set, so check it before iterating.
        /// </summary>
        public List<SubStyle> SubStyle { get; set; }
        public string Brand { get; set; }
        public string Category { get; set; }
        public string CollectionViewImageUrl { get; set; }
        public string Composition { get; set; }
        public string Description { get; set; }
        public string FulfilmentType { get; set; }
        /// <summary>
        /// Each Logo carries an image, a description and the IsAlsoInLogo flag.
        /// </summary>
        public List<Logo> Logos { get; set; }
        public Media Media { get; set; }
        public string Chain { get; set; }
        public string Personalisation { get; set; }
        public string PersonalisedGiftTheme { get; set; }
        public string PageReference { get; set; }
        public string Colour { get; set; }
    }
}
