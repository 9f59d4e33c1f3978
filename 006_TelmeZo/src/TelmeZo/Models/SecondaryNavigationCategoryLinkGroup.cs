/*
 * A secondary navigation item that groups a list of category links.
 */
using System.Collections.Generic;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
    public class SecondaryNavigationCategoryLinkGroup : SecondaryNavigationItem
    {
        public List<SecondaryNavigationCategoryLink> Links { get; set; }
    }
}
