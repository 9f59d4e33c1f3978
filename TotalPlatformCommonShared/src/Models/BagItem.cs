using System.Collections.Generic;

namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// An item and option to add to the shopping bag.
    /// </summary>
    public class BagItem
    {
        public string ItemNumber { get; set; }
        public string OptionNumber { get; set; }
        public int Quantity { get; set; }
        public string OriginUrl { get; set; }
        public string LinkedItemNo { get; set; }
        public string LinkedOptionNo { get; set; }
        public double Price { get; set; }

        /// <summary>
        /// Analytics parameters that travel with the item.
        /// </summary>
        public Dictionary<object, object> Attributes { get; set; } = new Dictionary<object, object>();
    }
}
