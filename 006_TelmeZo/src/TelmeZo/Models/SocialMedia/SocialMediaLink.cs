namespace TelmeZo.Models.SocialMedia
{
    /// <summary>
    /// One social media link, with images for each screen density.
    /// </summary>
    public class SocialMediaLink
    {
        public SocialMediaLink()
        {
        }

        public SocialMediaLink(SocialMediaPlatform platform, string url, string imageUrl, bool isHidden)
        {
            Platform = platform;
            SocialName = platform.ToString();
            Url = url;
            ImageUrl = imageUrl;
            IsHidden = isHidden;
        }

        public SocialMediaPlatform Platform { get; set; }
        /// <summary>
        /// A hidden entry is not shown.
        /// </summary>
        public bool IsHidden { get; set; }
        /// <summary>
        /// The name of the social media entry.
        /// </summary>
        public string SocialName { get; set; }

        /// <summary>
        /// The URL that the social media entry may link to.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// The default image representing the social media entry, with a link to the URL.
        /// </summary>
        public string ImageUrl { get; set; }

        /// <summary>
        /// The image representing the social media entry, with a link to the URL, for double density devices.
        /// </summary>
        public string ImageUrlDoubleDensity { get; set; }

        /// <summary>
        /// The image representing the social media entry, with a link to the URL, for triple density devices.
        /// </summary>
        public string ImageUrlTripleDensity { get; set; }
    }
}
