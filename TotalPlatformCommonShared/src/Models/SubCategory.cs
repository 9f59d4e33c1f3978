namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// A sub category offered in the sale/clearance filter.
    /// </summary>
    public class SubCategory
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string ApiUrl { get; set; }
    }
}
