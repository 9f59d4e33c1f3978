using System.Collections.Generic;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
    /// <summary>
    /// One colour of a sub-style: its item number (with dashes), images, links and sizes.
    /// </summary>
    public class CustomColor
    {
        public string Colour { get; set; }
        public string ItemNumber { get; set; }
        /// <summary>
        /// The item number without its dashes.
        /// </summary>
        public string RawItemNumber => ItemNumber?.Replace("-", string.Empty);
        public string ApiUrl { get; set; }
        public string Url { get; set; }
        public string ImageUrl { get; set; }
        public string SwatchImageUrl { get; set; }
        /// <summary>
        /// The price of the colour as shown, e.g. "£20.00" or "£20.00 - £25.00".
        /// </summary>
        public string FormattedCost { get; set; }
        public List<PriceHistory> PriceHistory { get; set; }
        /// <summary>
        /// Who makes a personalised item of this colour.
        /// </summary>
        public string DDFulfiller { get; set; }
        public string Measurements { get; set; }
        public string Composition { get; set; }
        public string WashingInstructions { get; set; }
        public List<Logo> Logos { get; set; } = new List<Logo>();
        public List<LegalWarningLogo> LegalWarningLogos { get; set; }
        /// <summary>
        /// Links shown under the product description.
        /// </summary>
        public List<Link> Links { get; set; }
        public List<string> AltImageImageURLs { get; set; } = new List<string>();
        public string DescriptionSizingInfo { get; set; }
        public ShotMedia Media { get; set; }
        public List<ItemInfoOption> Options { get; set; } = new List<ItemInfoOption>();
        /// <summary>
        /// Set when the colour itself (with no size chosen) is in the favourites list.
        /// </summary>
        public bool IsFavouriteNoOption { get; set; }
    }
}
