/*
 * A plain data holder for one clearance item: its media, options, links and price history, plus
 * one helper that formats the item number.
 */
using System.Collections.Generic;
using TelmeZo.Extensions;
using TelmeZo.Models;

namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// A clearance item with its media, options and price history.
    /// </summary>
    public class ClearanceItemInfoItem
    {
        public ShotMedia Media { get; set; }
        public string ItemNumber { get; set; }
        public List<ItemInfoOption> ItemOptions { get; set; }
        public string Name { get; set; }
        public string ApiUrl { get; set; }
        public string Composition { get; set; }
        public string FurtherReductions { get; set; }
        public ClearanceItemInfoItemHistory History { get; set; }
        public string Url { get; set; }

        public string ItemNumberWithDash()
        {
            // The null-conditional call gives null, rather than throwing, when ItemNumber is null;
            // otherwise the AddDashesInItemCode extension does the formatting.
            return ItemNumber?.AddDashesInItemCode();
        }
    }
}
