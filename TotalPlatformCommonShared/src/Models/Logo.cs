namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// A brand or feature logo of a product.
    /// </summary>
    public class Logo
    {
        public string Img { get; set; }
        public string Description { get; set; }
        public bool IsAlsoInLogo { get; set; }
    }
}
