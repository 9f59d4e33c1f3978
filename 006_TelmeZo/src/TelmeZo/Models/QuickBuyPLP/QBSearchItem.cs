/*
 * Turns search results into IQBSearchItem entries for a quick-buy product list. QBSearchItem
 * copies a SearchItem, wraps each of its colour variants in the same way, and builds lead and
 * alternate image URLs from the item number. QBSubStyleSearchItem takes its fields from the first
 * colour of a sub-style and wraps every colour as a QBCustomColourSearchItem. That class builds
 * its image URL from the CDN base and the item number with hyphens removed.
 */
using TelmeZo.Services.Interfaces;
using System.Collections.Generic;
using System.Linq;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Helpers;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TelmeZo.Helpers;

namespace TelmeZo.Models.QuickBuyPLP
{
    public class QBSearchItem : IQBSearchItem
    {
        /// <summary>
        /// Each colour variant goes through this same constructor, so nested Colours lists are
        /// converted at every level. Colours is always non-null, and empty when the source has no
        /// variants. The alternate images use index 2 for primary and 3 for secondary.
        /// </summary>
        public QBSearchItem(SearchItem searchItem)
        {
            Colour = searchItem.Colour;
            Price = searchItem.Price;
            Name = searchItem.Name;
            Ratings = searchItem.Ratings;
            ItemNumber = searchItem.ItemNumber;
            ApiUrl = searchItem.ApiUrl;
            Url = searchItem.Url;
            ItemFit = searchItem.ItemFit;
            ItemNumber = searchItem.ItemNumber;
            SwatchImage = searchItem.SwatchImage;
            TallItemNumber = searchItem.TallItemNumber;
            MaternityItemNumber = searchItem.MaternityItemNumber;
            PetiteItemNumber = searchItem.PetiteItemNumber;
            PlusItemNumber = searchItem.PlusItemNumber;
            Colours = new List<IQBSearchItem>();

            if (!searchItem.Colours.IsNullOrEmpty())
            {
                foreach(SearchItem c in searchItem.Colours)
                {
                    Colours.Add(new QBSearchItem(c));
                }
            }

            PrimaryImageUrl = UrlHelper.GetLeadImageUrl(searchItem.ItemNumber);
            PrimaryAltImageUrl = UrlHelper.GetQuickBuyAlternateImageUrl(searchItem.ItemNumber, 2);
            SecondaryAltImageUrl = UrlHelper.GetQuickBuyAlternateImageUrl(searchItem.ItemNumber, 3);
        }
    }

    public class QBSubStyleSearchItem : IQBSearchItem
    {
        /// <summary>
        /// Colour falls back from the first colour's name, to styleColour, to "Default". The other
        /// fields read the first colour directly, so subStyle.Colours must hold at least one entry.
        /// </summary>
        public QBSubStyleSearchItem(SubStyle subStyle, string name, string price, string styleColour = null)
        {
            Colour = subStyle.Colours.FirstOrDefault()?.Colour ?? styleColour ?? "Default";
            Price = price;
            Name = FormattedName(name, Colour);
            ItemNumber = subStyle.Colours.FirstOrDefault().ItemNumber;
            ApiUrl = subStyle.Colours.FirstOrDefault().ApiUrl;
            Url = subStyle.Colours.FirstOrDefault().Url;
            ItemFit = subStyle.Fit;
            ItemNumber = subStyle.Colours.FirstOrDefault().ItemNumber;
            SwatchImage = subStyle.Colours.FirstOrDefault().SwatchImageUrl;

            Colours = new List<IQBSearchItem>();
            if (!subStyle.Colours.IsNullOrEmpty())
            {
                foreach (CustomColor c in subStyle.Colours)
                {
                    // A colour with no name takes the resolved Colour of the sub-style. This
                    // writes into the CustomColor object that was passed in, so the caller's
                    // sub-style changes as well.
                    if (c.Colour.IsNullOrEmpty())
                    {
                        c.Colour = Colour;
                    }
                    Colours.Add(new QBCustomColourSearchItem(c, subStyle.Fit, name, price));
                }
            }
        }

        /// <summary>
        /// Leaves the name alone when it already contains the colour (case-sensitive) or when the
        /// colour is "default" in any case. Otherwise it puts the colour in front, so "Jeans" with
        /// "Blue" gives "Blue Jeans". The prefix uses the Colour property, which the constructor
        /// sets before this call.
        /// </summary>
        private string FormattedName(string name, string colour)
        {
            if (name.Contains(colour) || colour.ToLower() == "default")
            {
                return name;
            }
            else
            {
                return $"{Colour} {name}";
            }
        }
    }

    public class QBCustomColourSearchItem : IQBSearchItem
    {
        public QBCustomColourSearchItem(CustomColor customColor, string fit, string name, string price)
        {
            Colour = customColor.Colour;
            Price = price;
            Name = FormattedName(name, customColor.Colour);
            ItemNumber = customColor.ItemNumber;
            ApiUrl = customColor.ApiUrl;
            Url = customColor.Url;
            ItemFit = fit;
            ItemNumber = customColor.ItemNumber;
            SwatchImage = customColor.SwatchImageUrl;
            Colours = new List<IQBSearchItem>();
            // Set once from ImageUrl here, so changing ItemNumber later does not update
            // PrimaryImageUrl.
            PrimaryImageUrl = ImageUrl;
        }

        /// <summary>
        /// Removes every hyphen, so "123-456" becomes "123456". A null or empty number is returned
        /// unchanged.
        /// </summary>
        public string RawItemNumber => !string.IsNullOrEmpty(ItemNumber) ? ItemNumber.Replace("-", "") : ItemNumber;

        public string ImageUrl => IoCContainer.Current.Resolve<IClientSession>()?.AppConfig
                                                                                            ?.CdnUrl 
                                                                                                + "/common/items/default/default/ItemImages/product/560/" 
                                                                                                    + RawItemNumber + ".jpg";

        /// <summary>
        /// Follows the same rule as the sub-style version. Colour has just been set from
        /// customColor.Colour, so the prefix matches the colour argument. Both name and colour must
        /// be non-null.
        /// </summary>
        private string FormattedName(string name, string colour)
        {
            if (name.Contains(colour) || colour.ToLower() == "default")
            {
                return name;
            }
            else
            {
                return $"{Colour} {name}";
            }
        }
    }
}
