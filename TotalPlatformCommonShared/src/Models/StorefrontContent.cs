using System.Collections.Generic;

namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// A storefront image with its image map.
    /// </summary>
    public class StorefrontContent
    {
        public List<Map> Map { get; set; }
        public List<string> ImageSizes { get; set; }
        public string Img { get; set; }
        public string ImgOrientation { get; set; }
    }
}
