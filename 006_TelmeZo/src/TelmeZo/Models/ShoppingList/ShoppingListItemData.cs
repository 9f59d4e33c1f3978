/*
 * Carries one shopping-list entry: item identity, chain, list id, dates added and updated, pricing
 * and size options. The constructor starts ItemSizeOptions as an empty list, so options can be
 * added without a null check. The setter can still replace that list with null.
 */
using System;
using System.Collections.Generic;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models.ShoppingList
{
    public class ShoppingListItemData
    {
        public ShoppingListItemData()
        {
            ItemSizeOptions = new List<ItemSizeOption>();
        }

        public string Chain { get; set; }
        public DateTime DateAdded { get; set; }
        public DateTime DateUpdated { get; set; }
        public string FormattedPrice { get; set; }
        public string ImageUrl { get; set; }
        public string ItemCategory { get; set; }
        public string ItemDescription { get; set; }
        public string ItemNumber { get; set; }
        public List<ItemSizeOption> ItemSizeOptions { get; set; }
        public string ItemUrl { get; set; }
        public string LightboxUrl { get; set; }
        public string LinkedItemNumber { get; set; }
        public string LinkedOptionNo { get; set; }
        public int ListId { get; set; }
        /// <summary>
        /// MinPrice, MaxPrice and Price are each set separately, and nothing here keeps Price
        /// between the other two.
        /// </summary>
        public double MaxPrice { get; set; }
        public double MinPrice { get; set; }
        public string OptionCode { get; set; }
        public double Price { get; set; }
        public string SizeDescription { get; set; }
    }
}
