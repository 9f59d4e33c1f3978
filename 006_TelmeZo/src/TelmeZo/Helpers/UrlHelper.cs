/*
 * Builds web, help and CDN URLs: fixed roots with help paths, plus image and category URLs derived
 * from the client session and item codes. Methods that depend on the session's CDN URL return an
 * empty string when it or their key input is missing. The category method returns null when no
 * shop path is found.
 */
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Models;
using TelmeZo.Models.ShoppingList;
using System;
using System.Linq;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Helpers
{
    public static class UrlHelper
    {
        public static string WebUrlRoot { get { return "http://www.shop.example"; } }
        public static string CDNUrlRoot { get { return "http://cdn.shop.example"; } }
        public static string HelpUrlRoot { get { return "http://help.shop.example"; } }

        public static string HelpGettingStartedUrl { get { return WebUrlRoot + "/content/common/items/default/default/sitemaps/X56/storefronts/getting-started/1/getting-started.jpg"; } }
        public static string HelpCustomerServicesUrl { get { return HelpUrlRoot; } }
        public static string HelpFAQUrl { get { return HelpSectionUrl(11935); } }
        public static string HelpTermsUrl { get { return WebUrlRoot + "/wintc.asp?flg=2"; } }
        public static string HelpSecurityUrl { get { return WebUrlRoot + "/help/winhelpsc.asp?flg=2"; } }
        public static string HelpContactUsUrl { get { return HelpSectionUrl(10148); } }

        public class Help
        {
            public const string ContactUs = "contact-us";
            public const string TermsAndConditions = "terms-and-conditions";
            public const string CookiesAndPrivacyPolicy = "cookies-and-privacy-policy";
            public const string FAQ = "faq";
            public const string TermsAndConditionsTitle = "Terms & Conditions";
        }


        /// <summary>
        /// The section number becomes the itemid query value, e.g. 10148 gives HelpUrlRoot +
        /// "/SectionView.aspx?itemid=10148".
        /// </summary>
        static string HelpSectionUrl(int sectionNumber)
        {
            return HelpUrlRoot + "/SectionView.aspx?itemid=" + sectionNumber;
        }

        public static string GetLogoImageUrl(string logo, int size)
        {
            // All three checks must pass, so a size of 0 or less, an empty logo or an unset CDN
            // URL gives an empty string. Size 50 with logo "abc" yields CdnUrl +
            // "/Common/Items/Default/Default/Logos/50/abc.gif".
            if (size > 0 && !string.IsNullOrEmpty(logo) && !string.IsNullOrEmpty(ClientSession.Current?.AppConfig?.CdnUrl))
            {
                return string.Format("{0}/Common/Items/Default/Default/Logos/{1}/{2}.gif", ClientSession.Current.AppConfig.CdnUrl, size, logo);
            }
            return string.Empty;
        }

        public static string GetBagItemImageUrl(MobileShoppingBagItem item)
        {
            // The item number only gates the result. The URL returned is the item's own Image
            // value, or empty when that is null.
            if (item != null && !string.IsNullOrEmpty(item.ItemNumber))
                return item.Image ?? string.Empty;
            return string.Empty;
        }

        public static string GetShoppingListItemImageUrl(ShoppingListItem item)
        {
            if (item != null && !string.IsNullOrEmpty(item.ItemNumber))
            {
                if (ClientSession.Current?.AppConfig?.CdnUrl != null)
                {
                    var dasheslessItemCode = item.ItemNumber.RemoveDashesInItemCode();
                    // The size path segment is 182 on Wi-Fi and 91 otherwise, including when the
                    // session or flag is unavailable. Dashes are stripped from the item number to
                    // form the file name.
                    var size = (ClientSession.Current?.IsWifiConnection ?? false) ? 182 : 91;
                    return string.Format("{0}/common/items/default/default/ItemImages/product/{1}/{2}.jpg", ClientSession.Current.AppConfig.CdnUrl, size, dasheslessItemCode);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// GetLeadImageUrl
        /// </summary>
        /// <param name="itemCode">ItemCode</param>
        /// <returns>LeadImage URI String</returns>
        public static string GetLeadImageUrl(string itemCode)
        {
            if (string.IsNullOrEmpty(ClientSession.Current?.AppConfig?.CdnUrl) || string.IsNullOrEmpty(itemCode))
                return string.Empty;

            return
                ClientSession.Current.AppConfig.CdnUrl + "/common/items/default/default/ItemImages/product/560/" + itemCode + ".jpg";
        }

        public static string GetQuickBuyAlternateImageUrl(string itemCode, int altNumber)
        {
            if (string.IsNullOrEmpty(ClientSession.Current?.AppConfig?.CdnUrl) || string.IsNullOrEmpty(itemCode))
                return string.Empty;

            // An "s" sits between item code and alternate number, so item "AB123" with altNumber 2
            // ends in "AB123s2.jpg".
            return string.Format("{0}{1}{2}s{3}{4}",
                ClientSession.Current.AppConfig.CdnUrl,
                "/common/items/default/default/ItemImages/AltItemShot/315x472/",
                itemCode,
                altNumber,
                ".jpg");
        }

        public static string GetCMSCategoryUrl(string url)
        {
            // Country code and language fall back to gb and en-gb only when null. The session, its
            // Country and SelectedLanguage must themselves be set.
            var countryCode = ClientSession.Current.Country.CountryCode ?? "gb";
            var language = ClientSession.Current.Country.SelectedLanguage.LanguageCode ?? "en-gb";
            var baseUrl = $"{ClientSession.Current.ApplicationSettingsProvider.BaseApiUrl}/catalogue/v3/{countryCode}/{language}/category/";
            // The text after the first "/shop/" is the category id, e.g. "x/shop/abc" gives
            // baseUrl + "abc". With no "/shop/", or nothing after it, null is returned.
            var categoryId = url.Split(new string[] { "/shop/" }, StringSplitOptions.None);
            if (!string.IsNullOrEmpty(categoryId.ElementAtOrDefault(1)))
                return baseUrl + categoryId.ElementAtOrDefault(1);
            return null;
        }
    }
}
