/*
 * Collects quick-shop rows and sends the chosen items to the bag as a single AddToBagMessage. A
 * bag-full reply clears the rows when the bag is not full, then passes the flag on to
 * ShoppingBagFullCallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeZo.Enumerations;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Models;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Models;
using Busy = TelmeZo.ViewModels.Busy;

namespace TelmeZo.ViewModels
{
    public class TabletQuickShopViewModel : BaseViewModel
    {
        public List<QuickShopItemContainer> QuickShopContainers;
        public int MaxItems;
        public Action<bool> ShoppingBagFullCallback;

        /// <summary>
        /// Counts the containers in LoadedFound and compares that with the total, so an empty list
        /// gives true (0 == 0).
        /// </summary>
        public bool AllContainersLoaded => QuickShopContainers.Where(c => c.Containerstate == TabletQuickShopContainerState.LoadedFound).Count() == QuickShopContainers.Count;

        public TabletQuickShopViewModel()
        {
            ScreenName = "QuickShop";
            QuickShopContainers = new List<QuickShopItemContainer>();
        }

        public bool AddItemsToShoppingBagTask()
        {
            // The Busy object is disposed at the end of the block, even if building the list
            // throws.
            using (new Busy(this))
            {
                // Skips containers with no ItemInfo or with item number "-1", and turns each
                // remaining one into a BagItem of quantity 1. For example, three rows where one
                // has null ItemInfo and one has "-1" yield one BagItem. SelectedOption must be
                // non-null for each kept row.
                var items = QuickShopContainers.Where(c => c.ItemInfo != null && c.ItemInfo.ItemNumber != "-1").Select(c => new BagItem
                {
                    ItemNumber = c.ItemInfo.ItemNumber,
                    OptionNumber = c.ItemInfo.SelectedOption.OptionNumber,
                    Quantity = 1
                }).ToList();
                // Nothing is published when no item qualifies. The publish is not awaited, so the
                // true returned below says nothing about the bag outcome.
                if (QuickShopContainers.Count != 0 && items.Count != 0)
                    MessageHub.Current.PublishAsync(new AddToBagMessage(items, true, SourceContextType.ProductQuickShopRow));
            }
            return true;
        }

        void ShoppingBagFullMessageReceived(ShoppingBagFullMessage message)
        {
            bool state = message.IsBagFull;
            // Rows are kept while the bag is full, so what was selected stays on screen.
            if (!state)
                QuickShopContainers.Clear();
            ShoppingBagFullCallback.Invoke(state);
        }
    }
}
