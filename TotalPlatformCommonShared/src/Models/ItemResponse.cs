using TelmeZo.Models;

namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// The options of an item and the currency they are priced in.
    /// </summary>
    public class ItemResponse
    {
        public ItemOptionInfo ItemOptionInfo { get; set; }
        public Currency Currency { get; set; }
    }
}
