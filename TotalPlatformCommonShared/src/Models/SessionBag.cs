/*
 * Bag lines and totals in one settable object. The money totals are doubles, while Currency is a
 * separate string that the totals do not carry. The analytics contract takes the whole bag for
 * order-complete events.
 */
using System.Collections.Generic;

namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// The shopping bag of the session as the order service returns it.
    /// </summary>
    public class SessionBag
    {
        public List<MobileShoppingBagItem> Items { get; set; }
        public double FinalOrderValue { get; set; }
        public double MultiBuyDiscount { get; set; }
        public int ItemCount { get; set; }
        public double OrderGoodsValue { get; set; }
        public bool BagUpdateFailed { get; set; }
        public string Currency { get; set; }
        public double DeliveryCharge { get; set; }
        public bool IsShoppingBagFull { get; set; }
        public string MultiBuyDescription { get; set; }
        /// <summary>
        /// Promotion types are plain strings. The list is null unless set.
        /// </summary>
        public List<string> MultiBuyDiscountedPromotionTypes { get; set; }
    }
}
