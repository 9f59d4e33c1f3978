namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// The app home page as the CMS sends it.
    /// </summary>
    public class Homepage
    {
        public HomePageContent Content { get; set; }
    }
}
