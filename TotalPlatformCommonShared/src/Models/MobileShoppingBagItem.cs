/*
 * Holds one bag line in settable properties. SessionBag keeps these lines in its Items list, and
 * the analytics contract takes them for removal and quantity-change events. A line either starts
 * empty or is built from a BagItem being added, and it can hold further lines under LinkedItems.
 */
using System.Collections.Generic;
using System.Globalization;
using TelmeZo.Models.Personalisation;

namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// One line of the shopping bag.
    /// </summary>
    public class MobileShoppingBagItem
    {
        public MobileShoppingBagItem()
        {
        }

        /// <summary>
        /// A bag line made from an item being added, before the back end has priced it.
        /// </summary>
        public MobileShoppingBagItem(BagItem bagItem)
        {
            // Only these five values are copied. Description, image, stock fields and the rest
            // keep their defaults (null, zero or false) until something else sets them.
            ItemNumber = bagItem.ItemNumber;
            OptionNo = bagItem.OptionNumber;
            Quantity = bagItem.Quantity;
            // The invariant culture keeps the text the same on every device culture, so twelve and
            // a half becomes "12.5", never "12,5".
            Price = bagItem.Price.ToString(CultureInfo.InvariantCulture);
            Url = bagItem.OriginUrl;
        }

        public string ItemNumber { get; set; }
        public string Description { get; set; }
        public string AlternativeDescription { get; set; }
        public string Price { get; set; }
        public string OptionNo { get; set; }
        public int ItemID { get; set; }
        public int Quantity { get; set; }
        public string SizeDescription { get; set; }
        public string Image { get; set; }
        public string ItemCategory { get; set; }
        public string StockMessage { get; set; }
        public string StockStatus { get; set; }
        public bool CanSaveForLater { get; set; }
        public bool IsDiscount { get; set; }
        /// <summary>
        /// The list has the same type as this class, so linked lines can hold lines of their own.
        /// It is null unless set.
        /// </summary>
        public List<MobileShoppingBagItem> LinkedItems { get; set; }
        public string PremiumSiteIndicator { get; set; }
        public string Url { get; set; }
        public string Chain { get; set; }
        public List<CustomItemField> CustomItemFields { get; set; }
        public bool IsSalePrice { get; set; }
        public List<CustomItemField> PersonalisationFields { get; set; }
        public string Department { get; set; }
        public string Personalisation { get; set; }
        public int MaxQuantity { get; set; }
    }
}
