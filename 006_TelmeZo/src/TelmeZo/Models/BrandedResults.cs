/*
 * Holds banner images as gender-specific and generic lists, each entry giving a landscape and a
 * portrait image URL.
 */
using System.Collections.Generic;

namespace TelmeZo.Models
{
    public class BrandedResultsBanner
    {
        public List<ImageOrientation> GenderSpecificBanner { get; set; }

        public List<ImageOrientation> GenericBanner { get; set; }
    }

    public class ImageOrientation
    {
        public string LandscapeImageUrl { get; set; }
        public string PortraitImageUrl { get; set; }
    }
}
