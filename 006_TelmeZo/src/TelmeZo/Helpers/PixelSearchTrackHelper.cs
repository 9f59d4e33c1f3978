/*
 * Builds the query-string fragments of a tracking pixel URL from a PixelTrackData. GetBaseURL puts
 * the random, type, title, page URL and referrer, and page-or-event fragments onto a base URL the
 * caller gives; the page- or event-specific fragments come from the Build methods. Each builder
 * returns an empty string when a required field is missing, so the results can be joined without
 * checks. Passing isDF true gives every builder parameter a df_ prefix. The category helpers split
 * a slash-separated category URL into the title, remainder, pipe-joined name and ID used for
 * category tracking.
 */
using TelmeZo.Models.PixelSearch;
using System;
using System.Linq;
using System.Text;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Services.Interfaces;

namespace TelmeZo.Helpers
{
    public static class PixelSearchTrackHelper
    {
        public static string GetBaseURL(PixelTrackData pixelTrackData, string baseURL, string currentURL, string referrerURL)
        {
            // The fragment order is fixed: rand, type, the empty title, url and ref, then ptype or
            // etype, for example base + "&rand=…&type=pageview&url=…&ref=…&ptype=<track type>".
            string pixelTrackBaseURL = baseURL + GetRandomNumber() + GetTrackType(pixelTrackData) + GetPageTitle(pixelTrackData) +
                                        GetMerchantUrl(currentURL, referrerURL) + GetPageOrEventType(pixelTrackData, false);

            return pixelTrackBaseURL;
        }

        public static string GetPageOrEventType(PixelTrackData pixelTrackData, bool isDF = false)
        {
            string pageOrEventType;

            // The enum member's name is lowercased, and a name that lowercases to "conversion" is
            // sent as "other". Page tracks send this value as ptype, while event tracks send
            // EventType as etype.
            string pixelTrackType = pixelTrackData.PixelTrackType.ToString().ToLower();

            if (pixelTrackType == "conversion")
            {
                pixelTrackType = "other";
            }

            if (!isDF)
            {
                if (pixelTrackData.IsPageTrack)
                {
                    pageOrEventType = "&ptype=" + pixelTrackType;
                }
                else
                {
                    pageOrEventType = "&etype=" + pixelTrackData.EventType;
                }
            }
            else
            {
                if (pixelTrackData.IsPageTrack)
                {
                    pageOrEventType = "&df_ptype=" + pixelTrackType;
                }
                else
                {
                    pageOrEventType = "&df_etype=" + pixelTrackData.EventType;
                }
            }

            return pageOrEventType;
        }

        /// <summary>
        /// Adds no parameter, because it always returns an empty string, so no title ever appears
        /// in the URL.
        /// </summary>
        private static string GetPageTitle(PixelTrackData pixelTrackData)
        {
            return string.Empty;
        }

        public static string GetTrackType(PixelTrackData pixelTrackData)
        {
            var pixelTrackType = string.Empty;

            if (pixelTrackData.IsPageTrack)
            {
                pixelTrackType = "&type=" + "pageview";
            }
            else
            {
                pixelTrackType = "&type=" + "event";
            }

            return pixelTrackType;
        }

        public static string GetMerchantUrl(string currentURL, string referrerURL)
        {
            // A null or empty referrer is replaced by the current URL. For example, current "a/b"
            // with no referrer gives "&url=a/b&ref=a/b". Neither value is escaped here.
            if (referrerURL.IsNullOrEmpty())
            {
                referrerURL = currentURL;
            }

            var merchantURL = "&url=" + currentURL + "&ref=" + referrerURL;

            return merchantURL;
        }

        public static string GetCurrentUrl(PixelTrackData pixelTrackData, string currentURL)
        {
            // For page tracks, the caller's URL is replaced by a fixed host plus segments for
            // PageType and ScreenName, joined with an escaped slash (%2F). Each segment is skipped
            // when empty, so PageType "home" with no ScreenName gives "m.shop.example%2Fhome".
            // Event tracks get currentURL back unchanged.
            if (pixelTrackData.IsPageTrack)
            {
                StringBuilder currentURLBuilder = new StringBuilder();

                currentURLBuilder.Append("m.shop.example");

                if (!pixelTrackData?.PageType.IsNullOrEmpty() == true)
                {
                    currentURLBuilder.Append("%2F" + pixelTrackData.PageType);
                }

                if (!pixelTrackData?.ScreenName.IsNullOrEmpty() == true)
                {
                    currentURLBuilder.Append("%2F" + pixelTrackData.ScreenName);
                }

                return currentURLBuilder.ToString();
            }

            return currentURL;
        }

        public static string BuildProductPageURL(PixelTrackData pixelTrackData, bool isDF = false)
        {
            var currentURL = string.Empty;

            // All three product fields must be present. If any one is missing, the whole fragment
            // is dropped rather than sending a partial product.
            if (pixelTrackData.ProductID.IsNullOrEmpty() || pixelTrackData.ProductName.IsNullOrEmpty() || pixelTrackData.ProductSKU.IsNullOrEmpty())
            {
                return currentURL;
            }

            if (!isDF)
            {
                currentURL = "&prod_id=" + pixelTrackData.ProductID + "&prod_name=" + pixelTrackData.ProductName + "&sku=" + pixelTrackData.ProductSKU;
            }
            else
            {
                currentURL = "&df_prod_id=" + pixelTrackData.ProductID + "&df_prod_name=" + pixelTrackData.ProductName + "&df_sku=" + pixelTrackData.ProductSKU;
            }
            return currentURL;
        }

        public static string BuildCategoryPageURL(PixelTrackData pixelTrackData, bool isDF = false)
        {
            var currentURL = string.Empty;

            if (pixelTrackData.Category.IsNullOrEmpty() || pixelTrackData.CategoryID.IsNullOrEmpty())
            {
                return currentURL;
            }

            if (!isDF)
            {
                currentURL = "&cat=" + pixelTrackData.Category + "&cat_id=" + pixelTrackData.CategoryID;
            }
            else
            {
                currentURL = "&df_cat=" + pixelTrackData.Category + "&df_cat_id=" + pixelTrackData.CategoryID;
            }
            return currentURL;
        }

        public static string BuildSearchPageURL(PixelTrackData pixelTrackData, bool isDF = false)
        {
            var currentURL = string.Empty;

            if (pixelTrackData.SearchTerm.IsNullOrEmpty())
            {
                return currentURL;
            }
            
            if (!isDF)
            {
                currentURL = "&search_term=" + pixelTrackData.SearchTerm;
            }
            else
            {
                currentURL = "&df_search_term=" + pixelTrackData.SearchTerm;
            }
            return currentURL;
        }

        public static string BuildConversionPageURL(PixelTrackData pixelTrackData, bool isDF = false)
        {
            var currentURL = string.Empty;

            // The basket string is built before the guard because an empty basket also blocks the
            // conversion fragment. So do a missing bag, a FinalOrderValue of zero and a missing
            // order ID.
            string basketString = GetBasketString(pixelTrackData);
            
            if (pixelTrackData?.Bag is null || pixelTrackData?.Bag.FinalOrderValue == 0 || 
                pixelTrackData.OrderID.IsNullOrEmpty() || basketString.IsNullOrEmpty())
            {
                return currentURL;
            }
            
            // The value is taken from the session bag resolved through the IoC container, not from
            // pixelTrackData.Bag. It is formatted with two decimals in the current culture, so
            // 12.5 becomes "12.50", and a missing session or bag gives "0.00".
            string basketValue = string.Format("{0:0.00}", ((Models.ClientSession)TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<IClientSession>())?.CurrentSession?.Bag?.FinalOrderValue ?? 0);

            if (!isDF)
            {
                currentURL = "&is_conversion=1&basket_value=" + basketValue + "&order_id=" + pixelTrackData.OrderID + "&basket=" + basketString;
            }
            else
            {
                currentURL = "&df_is_conversion=1&df_basket_value=" + basketValue + "&df_order_id=" + pixelTrackData.OrderID + "&df_basket=" + basketString;
            }
            return currentURL;
        }

        public static string GetBasketString(PixelTrackData pixelTrackData)
        {
            StringBuilder basketString = new StringBuilder();

            // Each item adds "!" followed by fields tagged i, s, n, q and p and separated by
            // apostrophes: item number, item number joined with option number, escaped
            // description, quantity and price. For example, item "123" with option "45",
            // description "Red Mug" and quantity 2 gives "!i123's12345'nRed%20Mug'q2'p" followed
            // by the price. A missing or empty item list gives "".
            if (pixelTrackData?.Bag?.Items?.IsNullOrEmpty() == false)
            {
                foreach (var item in pixelTrackData?.Bag?.Items)
                {
                    basketString.Append("!");
                    basketString.Append("i" + item?.ItemNumber + "'");
                    basketString.Append("s" + item?.ItemNumber + item.OptionNo + "'");
                    basketString.Append("n" + Uri.EscapeDataString(item?.Description ?? string.Empty) + "'");
                    basketString.Append("q" + item.Quantity.ToString() + "'");
                    basketString.Append("p" + item.Price);
                }
            }

            return basketString.ToString() ?? string.Empty;
        }

        public static string BuildAddToCartEventURL(PixelTrackData pixelTrackData, string refTrackedDataURL)
        {
            string addToCartURL;

            // Group, product ID, SKU and name are all required; if any is missing, no add-to-cart
            // fragment is built.
            if (pixelTrackData.GroupType.IsNullOrEmpty() || pixelTrackData.ProductID.IsNullOrEmpty() || pixelTrackData.ProductSKU.IsNullOrEmpty() || pixelTrackData.ProductName.IsNullOrEmpty())
            {
                return string.Empty;
            }

            // When the referenced URL came from a product page (it contains "&ptype=product",
            // case-insensitive), its parameters are reused as they are. Only the SKU is swapped
            // for this item's, and the group is put in front.
            if (refTrackedDataURL?.Contains("&ptype=product", StringComparison.OrdinalIgnoreCase) == true)
            {
                refTrackedDataURL = SetNewSKUForEventIfOnPDP(pixelTrackData, refTrackedDataURL);
                addToCartURL = "&group=" + pixelTrackData.GroupType + refTrackedDataURL;
            }
            else
            {
                // Otherwise prod_id and sku come from this data and the referenced URL follows
                // them. prod_name is appended only when that URL does not already contain
                // "&prod_name", so the name is never sent twice.
                var fromDetailsPage = refTrackedDataURL?.Contains("&prod_name") != true;
                addToCartURL = "&group=" + pixelTrackData.GroupType + "&prod_id=" + pixelTrackData.ProductID + "&sku=" + pixelTrackData.ProductSKU
                    + (fromDetailsPage ? refTrackedDataURL + "&prod_name=" + pixelTrackData.ProductName : refTrackedDataURL);
            }

            return addToCartURL;
        }

        public static string SetNewSKUForEventIfOnPDP(PixelTrackData pixelTrackData, string refTrackedDataURL)
        {

            if (refTrackedDataURL?.Contains("&sku=") == true)
            {
                // get the current sku appended from previous track url and replace with new sku.                
                string temp = refTrackedDataURL.Split("&sku=").LastOrDefault();

                // Example with one "&sku=": for "&ptype=product&sku=111&prod_id=9" and ProductSKU
                // "222", leftIndex points just past "&sku=" and the next "&" is 3 characters
                // later. So currentSKU is "111" and the result is
                // "&ptype=product&sku=222&prod_id=9". When no "&" follows, the SKU runs to the end
                // of the URL.
                int leftIndex = refTrackedDataURL.IndexOf("&sku=") + "&sku=".Length;
                int rightIndex = temp.IndexOf("&");

                if (rightIndex == -1)
                {
                    rightIndex = refTrackedDataURL.Length;
                }
                else
                {
                    rightIndex = leftIndex + rightIndex;
                }

                string currentSKU = refTrackedDataURL.Substring(leftIndex, rightIndex - leftIndex) ?? string.Empty;

                // Replace swaps every occurrence of "&sku=" followed by the old SKU.
                return refTrackedDataURL.Replace("&sku=" + currentSKU, "&sku=" + pixelTrackData.ProductSKU);
            }

            return refTrackedDataURL;
        }

        public static string BuildSearchEventURL(PixelTrackData pixelTrackData, string refTrackedDataURL, bool isDF = false)
        {
            var currentURL = string.Empty;

            // Search events need both group and term. The referenced URL is appended as given,
            // with no df_ prefix even when isDF is true.
            if (pixelTrackData.GroupType.IsNullOrEmpty() || pixelTrackData.SearchTerm.IsNullOrEmpty())
            {
                return currentURL;
            }

            if (!isDF)
            {
                currentURL = "&group=" + pixelTrackData.GroupType + "&q=" + pixelTrackData.SearchTerm + refTrackedDataURL;
            }
            else
            {
                currentURL = "&df_group=" + pixelTrackData.GroupType + "&df_q=" + pixelTrackData.SearchTerm + refTrackedDataURL;
            }
            return currentURL;
        }

        public static string BuildSuggestEventURL(PixelTrackData pixelTrackData, string refTrackedDataURL, bool isDF = false)
        {
            var currentURL = string.Empty;

            // Suggest events also need the typed text, which is sent as aq next to the chosen term
            // q.
            if (pixelTrackData.GroupType.IsNullOrEmpty() || pixelTrackData.SearchTerm.IsNullOrEmpty() || pixelTrackData.TypedSearch.IsNullOrEmpty())
            {
                return currentURL;
            }

            if (!isDF)
            {
                currentURL = "&group=" + pixelTrackData.GroupType + "&q=" + pixelTrackData.SearchTerm + "&aq=" + pixelTrackData.TypedSearch + refTrackedDataURL;
            }
            else
            {
                currentURL = "&df_group=" + pixelTrackData.GroupType + "&df_q=" + pixelTrackData.SearchTerm + "&df_aq=" + pixelTrackData.TypedSearch + refTrackedDataURL;
            }
            return currentURL;
        }

        public static string GetRandomNumber()
        {
            var random = new Random();
            // Next never returns its upper bound, so the sum lies between 101000000 and
            // 1099999996, which fits in an int.
            var randomNumber = random.Next(100000000, 999999999) + random.Next(1000000, 99999999);
            return $"&rand={randomNumber}";
        }

        public static string GetTrimmedCategoryURLForPixelTrack(string searchCategoryUrl)
        {
            // All leading and trailing slashes are removed, so "/home/sofas/" becomes
            // "home/sofas".
            return searchCategoryUrl?
                .TrimStart('/')
                .TrimEnd('/') ?? string.Empty;
        }

        public static string GetCategoryTitleForPixelTrack(string searchCategoryUrl)
        {
            // Returns the first segment, so "home/sofas" gives "home". Input that still starts
            // with "/" gives "".
            return searchCategoryUrl?.Split('/')?.FirstOrDefault() ?? string.Empty;
        }

        public static string GetCategoryForPixelTrack(string searchCategoryUrl, string searchCategoryTitle)
        {
            // The guard keeps Remove in range: the title plus one separator must fit in the URL,
            // so "home" against "home" (5 > 4) returns "". Remove drops that many characters
            // without checking that the URL starts with the title; "home/sofas/leather" with
            // "home" gives "sofas/leather".
            if (searchCategoryUrl.IsNullOrEmpty() || searchCategoryTitle.IsNullOrEmpty() 
                        || searchCategoryTitle?.Length + 1 > searchCategoryUrl?.Length)
            {
                return string.Empty;
            }

            return searchCategoryUrl?.Remove(0, searchCategoryTitle.Length + 1) ?? string.Empty;
        }

        public static string GetCategoryNameForPixelTrack(string searchCategoryUrl, string currentDepartment, string selectedCategory)
        {
            if (searchCategoryUrl.IsNullOrEmpty() || selectedCategory.IsNullOrEmpty())
            {
                return string.Empty;
            }

            int catURLIndex = -1;
            // The URL must contain the marker exactly once, ignoring case. The marker is then
            // looked up in selectedCategory with a case-sensitive search, and catURLIndex is moved
            // just past it. For "category-", only the first segment of the selection is searched.
            // If neither marker occurs exactly once in the URL, or the selection lacks it,
            // catURLIndex stays -1 and the name is just "home".
            if (System.Text.RegularExpressions.Regex.Matches(searchCategoryUrl,
                "productaffiliation-", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Count == 1)
            {
                catURLIndex = selectedCategory?.IndexOf("productaffiliation-") ?? -1;
                if (catURLIndex >= 0)
                {
                    catURLIndex += "productaffiliation-".Length;
                }
            }
            else if (System.Text.RegularExpressions.Regex.Matches(searchCategoryUrl,
                "category-", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Count == 1)
            {
                selectedCategory = selectedCategory
                    .Split('/')?
                    .FirstOrDefault() ?? string.Empty;

                catURLIndex = selectedCategory?.IndexOf("category-") ?? -1;
                if (catURLIndex >= 0)
                {
                    catURLIndex += "category-".Length;
                }
            }
            return FormatCategoryName(currentDepartment, selectedCategory, catURLIndex);
        }

        public static string FormatCategoryName(string currentDepartment, string selectedCategory, int catURLIndex)
        {
            // Both values are required; if either is missing, the result is "" rather than "home".
            if (currentDepartment.IsNullOrEmpty() || selectedCategory.IsNullOrEmpty())
            {
                return string.Empty;
            }

            string categoryName = "home";
            if (catURLIndex >= 0)
            {
                // Takes the selection after the marker, to its end (the URL's slashes are trimmed).
                selectedCategory = selectedCategory?.Substring(catURLIndex);
                // Example: department "living" and selection segment "category-sofas-123" with
                // index 9. This leaves "sofas-123", whose part before the first "-" is "sofas",
                // giving "home|living|sofas".
                var catName = selectedCategory?.Split('/')?.FirstOrDefault()?.Split("-")?.FirstOrDefault() ?? string.Empty;
                categoryName = "home" + "|" + currentDepartment + "|" + catName;
            }


            return categoryName;
        }

        public static string GetCategoryIDForPixelTrack(string categoryName)
        {
            // Removes the pipes, so "home|living|sofas" becomes the ID "homelivingsofas".
            return categoryName?.Replace("|", string.Empty) ?? string.Empty;
        }
    }
}
