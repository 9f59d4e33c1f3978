namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// The content of the home page.
    /// </summary>
    public class HomePageContent
    {
        public HomePageContentStorefront Storefront { get; set; }
    }
}
