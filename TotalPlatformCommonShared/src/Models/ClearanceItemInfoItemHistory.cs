using System.Collections.Generic;

namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// The price history of a clearance item.
    /// </summary>
    public class ClearanceItemInfoItemHistory
    {
        public List<PriceHistory> PriceHistory { get; set; }
    }
}
