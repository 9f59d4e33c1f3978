/*
 * Carries two SearchItem references, the search item and the active item, plus a base swatch URL;
 * the constructor sets all three and all remain publicly settable.
 */
using TinyMessenger;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Messages
{
    public class QuickBuyMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public SearchItem SearchItem { get; set; }
        public SearchItem ActiveItem { get; set; }
        public string BaseSwatchUrl { get; set; }
        public QuickBuyMessage(SearchItem searchItem, SearchItem activeItem, string baseSwatchUrl)
        {
            SearchItem = searchItem;
            ActiveItem = activeItem;
            BaseSwatchUrl = baseSwatchUrl;
        }
    }
}
