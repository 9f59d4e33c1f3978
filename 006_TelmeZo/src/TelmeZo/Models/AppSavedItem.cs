/*
 * Builds the app's saved-item record from either of two bag item types. The first constructor
 * fills display data as well: it combines a currency symbol with the price and falls back to
 * defaults for missing values. The second copies only the identifiers and origin URL. The
 * parameterless constructor leaves every field at its default.
 */
using System;
using System.Linq;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
    public class AppSavedItem
    {
        public string Chain { get; set; }
        public DateTime DateAdded { get; set; }
        public DateTime DateUpdated { get; set; }
        public string FormattedPrice { get; set; }
        public string ImageUrl { get; set; }
        public string ItemCategory { get; set; }
        public string ItemDescription { get; set; }
        public int ItemId { get; set; }
        public string ItemNumber { get; set; }
        public string ItemUrl { get; set; }
        public string LightboxUrl { get; set; }
        public string LinkedItemNo { get; set; }
        public string LinkedOptionNo { get; set; }
        public string OptionCode { get; set; }
        public string Price { get; set; }
        public string SizeDescription { get; set; }
        /// <summary>
        /// Set for an item on offer (a branded markdown event item).
        /// </summary>
        public bool IsDiscount { get; set; }

        /// <summary>
        /// Uses the given clientSession for the currency symbol, or ClientSession.Current when none
        /// is passed, so one of them must have ContentConfig.Currency set.
        /// </summary>
        public AppSavedItem(MobileShoppingBagItem bagitem, IClientSession clientSession = null)
        {
            Chain = bagitem.Chain ?? "A"; //If chain is not returned, shoppingbag / B2M will error out,
            ItemCategory = bagitem.ItemCategory ?? ""; //If itemCategory does not exist, This Looks Like App will error out                      
            ItemId = bagitem.ItemID;
            ItemNumber = bagitem.ItemNumber;
            // Both dates are DateTime.MinValue here, because new DateTime() is 0001-01-01
            // 00:00:00, not the current time.
            DateAdded = new DateTime();
            DateUpdated = new DateTime();
            // The symbol is put directly in front of the price text, so the symbol "£" and the
            // price "12.00" give "£12.00".
            FormattedPrice = (clientSession ?? ClientSession.Current).ContentConfig.Currency.Symbol + bagitem.Price;
            ImageUrl = bagitem.Image;
            // A non-empty AlternativeDescription takes priority, and Description is used only when
            // the alternative is null or "".
            ItemDescription = string.IsNullOrEmpty(bagitem?.AlternativeDescription) ? bagitem.Description : bagitem?.AlternativeDescription;
            ItemUrl = bagitem?.Url ?? string.Empty;
            OptionCode = bagitem.OptionNo;
            Price = bagitem.Price;
            SizeDescription = bagitem.SizeDescription; 
            // Only the first linked item is kept, and an empty LinkedItems list leaves both linked
            // fields null.
            var linkedItem = bagitem.LinkedItems.FirstOrDefault();
            LinkedItemNo = linkedItem?.ItemNumber;
            LinkedOptionNo = linkedItem?.OptionNo;
        }

        /// <summary>
        /// Only these five values are set, so the price, description, image, chain and category
        /// stay null, and ItemId stays 0.
        /// </summary>
        public AppSavedItem(BagItem item)
        {
            ItemNumber = item.ItemNumber;
            OptionCode = item.OptionNumber;
            LinkedItemNo = item.LinkedItemNo;
            LinkedOptionNo = item.LinkedOptionNo;
            ItemUrl = item.OriginUrl;
        }

        public AppSavedItem()
        {
        }
    }
}
