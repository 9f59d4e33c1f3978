using System.Collections.Generic;
using System.Linq;
using TelmeZo.Models;
using TelmeZo;

namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// The images of an item: a base url, the valid image sizes and the media items.
    /// </summary>
    public class ShotMedia
    {
        public string ImageBaseUrl { get; set; }
        public List<MediaItem> MediaItems { get; set; }
        public List<string> ValidImageTypes { get; set; }

        /// <summary>
        /// The url of the image at the position, in the first (largest) valid image type; null when
        /// there is no image there.
        /// </summary>
        public string GetClearanceImageUrl(int imagePosition)
        {
            var mediaItem = MediaItems?.ElementAtOrDefault(imagePosition);
            if (mediaItem == null)
            {
                return null;
            }
            return $"{ImageBaseUrl}/{ValidImageTypes?.FirstOrDefault()}{mediaItem.FileName}";
        }

        /// <summary>
        /// The url of the image at the position in the image type asked for.
        /// </summary>
        public string GetImageUrlOfType(ValidImageType imageType, int imagePosition)
        {
            return MediaItems?.ElementAtOrDefault(imagePosition)?.GetImageUrlOfType(imageType, ImageBaseUrl);
        }
    }
}
