namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// An item that belongs to a set of the selected product.
    /// </summary>
    public class SetItem
    {
        public string ItemNumber { get; set; }
        public string Name { get; set; }
        public string Brand { get; set; }
        public string Price { get; set; }
    }
}
