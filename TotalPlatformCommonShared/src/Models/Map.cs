namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// One tappable area of a storefront image.
    /// </summary>
    public class Map
    {
        public string ApiUrl { get; set; }
        public string Url { get; set; }
        public string Coords { get; set; }
        public string Shape { get; set; }
        public string Alt { get; set; }
    }
}
