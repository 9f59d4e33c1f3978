namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// The search engine texts of a listing page.
    /// </summary>
    public class SEO
    {
        public string FooterTitle { get; set; }
    }
}
