/*
 * Holds the fixed strings used as analytics event names, parameter names and expected values,
 * grouped into nested classes by screen or feature, so callers write paths such as
 * FirebaseAnalytics.Header.BookLocations.Top. The classes hold only const strings and no
 * behaviour. OnScreenAdertisement also carries two regular expressions, which
 * Analytics.TrackOSAEvent uses both to decide whether to tag an ad event and to pull out its ids.
 * Because C# copies const values into the code that uses them at compile time, a changed value
 * here reaches other assemblies only once they are rebuilt.
 */
namespace TelmeZo
{
    public class FirebaseAnalytics
    {
        /// <summary>
        /// These two sit outside the nested groups; note the space and capitals in 'Expected
        /// Value', which differ from the underscore style of most names below.
        /// </summary>
        public const string ExpectedValueParam = "Expected Value";
        public const string Undefined = "Undefined";

        /// <summary>
        /// All four shopping bag actions share the event name 'shoppingbag', so the parameter name
        /// is what separates one action from another.
        /// </summary>
        public class ShoppingBag
        {
            public const string EditBagEventName = "shoppingbag";
            public const string EditBagParamName = "item_edit";
            public const string EditBagExpectedValue = "Open";

            /// <summary>
            /// Opening and confirming the size list differ by parameter: 'item_size' comes with the
            /// expected value 'Open', while 'item_size_edit' has no fixed expected value here.
            /// </summary>
            public const string OpenSizeDropDownEventName = "shoppingbag";
            public const string OpenSizeDropDownParameterName = "item_size";
            public const string OpenSizeDropDownExpectedValue = "Open";

            public const string ConfirmSizeDropDownEventName = "shoppingbag";
            public const string ConfirmSizeDropDownParameterName = "item_size_edit";

            public const string DoneEdittingBagEventName = "shoppingbag";
            public const string DoneEdittingBagParamName = "item_edit_done";
            public const string DoneEdittingBagExpectedValue = "Complete";
        }

        /// <summary>
        /// List names are lower case with spaces, unlike the underscore style of the event names.
        /// </summary>
        public class ProductPageListNames
        {
            public const string YouMayAlsoLike = "you may also like";
            public const string StyleWith = "styled with";
        }

        /// <summary>
        /// Everything here belongs with the 'app_error' event. Besides the general 'error_type'
        /// parameter, the group holds parameter names for image and content failures and fixed
        /// values for contingency states and bag discrepancies.
        /// </summary>
        public class AppErrorEventNames
        {
            public const string ErrorEventName = "app_error";
            public const string ErrorParameterName = "error_type";

            public const string ErrorImageFailureParameterName = "error_image_type";
            public const string ErrorContentFailureParameterName = "error_content_type";

            public const string ContingencyOffline = "app_offline";
            public const string ContingencyFullOutage = "app_full_outage";
            public const string ContingencyRedirection = "app_redirection";

            public const string RegularBagDiscrepancy = "app_bag_discrepancy";
            public const string StaffBagDiscrepancy = "app_staff_bag_discrepancy";
        }

        public class CustomerServiceLinks
        {
            public const string Footer = "footer";
            public const string FooterLinks = "popover_links";

            public const string ContactUs = "Contact Us";
            public const string FAQ = "FAQ";
            public const string PrivacyPolicy = "Privacy Policy";
            public const string TermsAndConditions = "Terms and Conditions";

            public const string Rate = "Rate This App";

        }

        public class Favourites
        {
            public const string FavouritesEvent = "favourites";
            public const string AddEvent = "add_to_wishlist";
            public const string RemoveEvent = "remove_from_favourites";
            public const string SizePickerSelected = "favourites_size_select";
        }

        public class BridgeEventProperties
        {
            public const string BridgeTagName = "firebase";
        }

        /// <summary>
        /// Open, use and closed are short action values under 'quick_shop'; the size dropdown, size
        /// select and remove strings are full names in the same group.
        /// </summary>
        public class QuickShop
        {
            public const string QuickShopEventName = "quick_shop";
            public const string QuickShopOpenActionName = "open";
            public const string QuickShopUseActionName = "use";
            public const string QuickShopUseClosedName = "closed";
            public const string QuickShopSizeDropDownActionName = "quick_shop_size_dropdown";
            public const string QuickShopSizeDropDownSelectionName = "quick_shop_size_select";
            public const string QuickShopRemoveItem = "quick_shop_remove";
        }

        /// <summary>
        /// OpenParamName and CloseParamName are both 'filter_box', so only the expected values
        /// 'Open' and 'Close' tell the two apart; ClearAllParamName pairs with the expected value
        /// 'All'.
        /// </summary>
        public class Filters
        {
            public const string FilterEventName = "filter";
            public const string OpenCategoryParamName = "expand_filter_open";
            public const string SelectOptionParamName = "filter_option_select";
            public const string DeselectOptionParamName = "filter_option_deselect";
            public const string ApplyParamName = "filter_apply";
            public const string ClearAllParamName = "filter_clear";
            public const string ClearAllExpectedValue = "All";
            public const string OpenParamName = "filter_box";
            public const string OpenExpectedValue = "Open";
            public const string CloseParamName = "filter_box";
            public const string CloseExpectedValue = "Close";
            public const string ChangeFilterURLParamName = "filter_used";
        }

        public class Homepage
        {
            public const string HomepageEvent = "homepage";
            public const string ModuleSelected = "hp_module_click";
            public const string StorefrontSelected = "hp_store_front";
        }

        /// <summary>
        /// Header links share the 'header' event. Expected values such as 'My Account' and
        /// 'Favourites' repeat strings found in Toolbar, so data from the two can only be separated
        /// by event and parameter name, not by value.
        /// </summary>
        public class Header
        {
            public const string HeaderEventName = "header";
            public const string NavLinkParamName = "nav_quicklink_name";
            public const string CatLinkParamName = "nav_cat_open";
            public const string SubCatLinkParamName = "nav_sub_cat_open";
            public const string ProductLinkParamName = "nav_product_link";

            public const string CountryLinkParamName = "country_select_open";
            public const string CountryLinkExpectedValue = "open";

            public const string CountrySelectedParamName = "country_select";
            public const string LanguageSelectedParamName = "country_language";
            public const string ConfirmCountrySelectedParamName = "country_shop_now";

            public const string WelvalinLogoParamName = "welvalin_icon";

            public const string MyAccountExpectedValue = "My Account";
            public const string WelvalinLogoExpectedValue = "back to homepage";

            public const string FavouritesExpectedValue = "Favourites";
            public const string OrderTrackingExpectedValue = "Order Tracking";

            public const string CartExpectedValue = "cart";
            public const string BrariTraExpectedValue = "BrariTra";

            /// <summary>
            /// Three position labels, each beginning with 'Category', nested under Header and
            /// reached through FirebaseAnalytics.Header.BookLocations.
            /// </summary>
            public class BookLocations
            {
                public const string Top = "Category Top";
                public const string Image = "Category Image";
                public const string Bottom = "Category Bottom";
            }
        }

        /// <summary>
        /// Search actions share the 'search' event; only the search box parameter has a fixed
        /// expected value, 'Open'.
        /// </summary>
        public class Search
        {
            public const string SearchEvent = "search";
            public const string SearchBoxParameterName = "search_box";
            public const string OpenExpectedValue = "Open";

            public const string SuggestionParameterName = "auto_s_list_select";
            public const string RecentSearchParameterName = "search_kw_recent";
            public const string DeleteRecentSearchParameterName = "search_kw_delete";
            public const string ImageSelectParameterName = "auto_s_image_select";
            public const string SearchResultsCountParameterName = "search_results_count";
            public const string SearchPillParameterName = "search_pill_name";
        }

        public class SocialLinks
        {
            public const string SocialEventName = "social";
            public const string SocialParamName = "social_links";
        }

        public class PLP
        {
            public const string PLPEventName = "PLP";
            public const string ColourOptionParameterName = "plp_colour_option";
            public const string SortTypeParameterName = "sort_type";
        }

        /// <summary>
        /// OSAOrdRegex captures the digits after 'ord=' and may capture none, so 'ord=' alone still
        /// matches. OSACreativeIdRegex captures the first run of one or more digits between two
        /// slashes. For '/4567/x?ord=89' the captures are '89' and '4567'.
        /// </summary>
        public class OnScreenAdertisement
        {
            public const string OSAEventName = "osa";
            public const string OSAParameterName = "osa_banner_impression";
            /// <summary>
            /// The doubled backslashes are C# string escapes, so the regex engine sees ord=(\d*).
            /// </summary>
            public const string OSAOrdRegex = "ord=(\\d*)";
            public const string OSACreativeIdRegex = "/(\\d+)/";
        }

        /// <summary>
        /// The five tab values share this group with the 'tool_bar' event and its 'tool_bar_open'
        /// parameter; two of them repeat Header expected values word for word.
        /// </summary>
        public class Toolbar
        {
            public const string ToolbarEventName = "tool_bar";
            public const string ToolbarOpenParamName = "tool_bar_open";
            public const string ToolbarHomeValue = "Home";
            public const string ToolbarFavouritesValue = "Favourites";
            public const string ToolbarSearchValue = "Search";
            public const string ToolbarBagValue = "Bag";
            public const string ToolbarAccountValue = "My Account";

        }
    }
}
