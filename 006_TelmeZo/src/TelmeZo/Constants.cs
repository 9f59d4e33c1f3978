/*
 * Holds the app's fixed values as compile-time constants, grouped by area into nested classes:
 * storage and notification keys, feature-switch names, analytics and tracking labels, user-facing
 * English text, layout sizes, web paths and JavaScript snippets for web views. Nothing here
 * computes or calls anything; other code reads these members by name. Because const values are
 * copied into each referencing assembly when it is built, changing one means rebuilding whatever
 * uses it. Two members break the pattern: Features.ExclusionFeatures is a static mutable list
 * shared across the process, and SizingGuideRecyclerViewRowHeight is an instance field read
 * through a Constants object.
 */
using System;
using System.Collections.Generic;

namespace TelmeZo
{
    /// <summary>
    /// Constants is an ordinary class, not a static one, so it can be instantiated. An instance is
    /// needed only for SizingGuideRecyclerViewRowHeight, because every other member is const,
    /// static or a nested type and is reached through the type name.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Both cell heights are float (40 and 60), while most other sizes in this class are int.
        /// Assigning them to an int needs an explicit cast, which truncates any fraction. The
        /// default height is 20 larger than the regular one.
        /// </summary>
        public const float SearchCategoriesCellHeight = 40f;
        public const float SearchCategoriesDefaultCellHeight = 60f;
        public const int ChatLinearLayoutDimensionForLowDensityScreens = 160;
        public const string NavigationDrawFavouriteNotificationIcon = "FavouriteNotification";
        public const string NavigationDrawFavouritesOutlineIcon = "FavouriteDrawerIcon";
        /// <summary>
        /// These hold identifier strings, not the build number, build type or secret themselves.
        /// AppCenterSecret's value carries the Feature_ prefix, which
        /// BranchAttributes.MessageTypeValue also uses.
        /// </summary>
        public const string AppBuild = "App_Build";
        public const string AppBuildType = "App_Build_Type";
        public const string AppCenterSecret = "Feature_AppCenterSecret";
        public const int RequiredSearchResultsItemsToBeLoaded = 4;
        /// <summary>
        /// GB is the bare lowercase region code and GBLanguageCode the combined language-region
        /// tag. C# string equality is ordinal and case-sensitive by default, so matching either
        /// against an upper-case form needs an explicit ignore-case comparison.
        /// </summary>
        public const string GB = "gb";
        public const string GBLanguageCode = "en-gb";
        public const string LastFavFilterType = "LastFavFilterType";
        /// <summary>
        /// The value, userLeftContingency, starts in lower case and is spelled differently from the
        /// member name. Anything that reads or writes this key as a raw literal must use the value
        /// exactly as written.
        /// </summary>
        public const string UserLeftInContigency = "userLeftContingency";
        public const string CallBackURLContinueShopping = "http://ebook.shopwell.example/";
        /// <summary>
        /// The notification names below follow no single pattern. Some values repeat the member
        /// name, while NotificationBagCurrentlyUpdating holds NotificationBagUpdatingNow and
        /// NotificationFavouritesChange holds FavouritesChange. Match on the values when tracing
        /// who posts and who listens.
        /// </summary>
        public const string NotificationOfBagChange = "NotificationOfBagChange";
        /// <summary>
        /// The value's spelling, NotiicationOfPrimaryNavLoaded, differs from the member name. Code
        /// that uses this constant on both sides agrees with itself, but a hand-typed literal
        /// elsewhere must copy this exact spelling.
        /// </summary>
        public const string NotificationOfPrimaryNavLoaded = "NotiicationOfPrimaryNavLoaded";
        public const string NotificationBagCurrentlyUpdating = "NotificationBagUpdatingNow";
        public const string NotificationFavouritesChange = "FavouritesChange";
        public const string NotificationFavouritesAdded = "FavouritesAdded";
        public const string NotificationFavouritesRemoved = "FavouritesRemoved";
        public const string NewFavouritesUserDefaults = "FavouritesUserDefaults";
        public const string UserBackgroundedTimeIdleDefaults = "UserBackgroundedTimeDefaults";
        public const string UserDepartmentSwitchTimeDefaults = "UserDepartmentSwitchTimeDefaults";
        public const string ChurnDetectRequiresRestart = "ChurnDetectRequiresRestart";
        /// <summary>
        /// The file name is fixed, suffix included. A translation file shipped under any other name
        /// no longer matches this value.
        /// </summary>
        public const string StaticTranslationFilename = "StaticTranslations_2020_10_09.json";
        public const string BookImageStoreFileName = "BookImage";
        public const string BackgroundImageStoreFileName = "Book_backgroundImage";
        /// <summary>
        /// The two ratios are close to inverses of each other: 1 / 1.48 ≈ 0.676, against 0.674815
        /// here. Using one where the other is expected scales by roughly 2.2 times instead of about
        /// 0.67 times.
        /// </summary>
        public const float DefaultSpreadImageRatio = 0.674815f;
        public const float DefaultAndroidSpreadRatio = 1.48f;
        /// <summary>
        /// MultiBuyHeight is 50 more than NoMultiBuyHeight, 170 against 120. Both are plain ints
        /// with no unit, so they take whatever unit the reading layout code applies.
        /// </summary>
        public const int NoMultiBuyHeight = 120;
        public const int MultiBuyHeight = 170;
        /// <summary>
        /// The single-bullet spacing of 50 is 20 more than the regular spacing of 30. The value 100
        /// is one number that the member name gives as both a margin and a width.
        /// </summary>
        public const int SizingGuideBulletPointMarginAndWidth = 100;
        public const int SizingGuideBulletPointSpacing = 30;
        public const int SingleSizingGuideBulletPointSpacing = 50;
        /// <summary>
        /// Most of these keys start with k, but ShowTouchMapUserDefault's value does not.
        /// BOolForOnBoardingView holds kBoolForBoardingView, which is not its member name, so
        /// search by value when tracing where these keys are read or written.
        /// </summary>
        public const string SiteMapUserDefaults = "kSiteMapUserDefaults";
        public const string SiteMapIdentifierUserDefaults = "kSiteMapIdentifierUserDefaults";
        public const string BatchIDUserDefaults = "kBatchIDUserDefaults";
        public const string ShowTouchMapUserDefault = "enableTouchMap";
        public const string LastOnBoardingImageIndex = "kLastOnBoardingImageIndex";
        public const string BOolForOnBoardingView = "kBoolForBoardingView";
        /// <summary>
        /// The timeout is an int with no unit in its type. A caller turning it into a TimeSpan has
        /// to pick the unit explicitly, for example with TimeSpan.FromSeconds.
        /// </summary>
        public const int DefaultApiTimeout = 60;
        /// <summary>
        /// The four social links are complete absolute URLs and mix http and https schemes. They
        /// are unlike the relative paths under WebLinks, which need a base address.
        /// </summary>
        public const string Facebook = "https://www.facebook.com/shopwellofficial";
        public const string Instagram = "https://instagram.com/shopwellofficial";
        public const string Youtube = "https://www.youtube.com/user/shopwellshopping";
        public const string Twitter = "http://www.twitter.com/shopwellofficial";
        public const string WelvalinBlog = "http://blog.shopwell.example/";
        public const string AllSizes = "All Sizes";
        public const string AllPrices = "All Prices";
        public const string SearchByKeyword = "Search by Keyword";
        /// <summary>
        /// The keyword is already set to the wildcard *, and the string ends at filters=. Any
        /// filter text is appended straight after it, with nothing left to substitute for the
        /// keyword.
        /// </summary>
        public const string KeywordSearchFilters = "search?keyword=*&filters=";
        /// <summary>
        /// CTGetItTomorrowText ends with a space so that a time can follow it directly.
        /// CTTermsAndConditionsTextStart also ends with a space, so Start + End reads
        /// "...Exceptions apply. See terms and conditions." with no extra separator.
        /// </summary>
        public const string CTGetItTomorrowText = "Get it tomorrow if you order within ";
        public const string CTTermsAndConditionsTextStart = "*Subject to stock, courier availability and courier/area stock locations. Exceptions apply. ";
        public const string CTTermsAndConditionsTextEnd = "See terms and conditions.";
        public const string ItemNumber = "Item Number";
        public const string ItemPrice = "Item Price";
        public const string ItemDescription = "Item Description";
        /// <summary>
        /// SizeNotSelected is prompt text. NotSelectedStockOptionStatusDescription and
        /// QuickBuyTrayDefaultSize both hold Choose Size, but they are separate constants, so
        /// editing one leaves the others unchanged.
        /// </summary>
        public const string SizeNotSelected = "Please select a size";
        public const string SizeText = "Size";
        /// <summary>
        /// CommingSoonText repeats StockArrivingSoonText's sentence as its own literal and then
        /// adds the Notify Me instruction. Rewording the short text does not change the long one.
        /// </summary>
        public const string StockArrivingSoonText = "Stock arriving soon.";
        public const string CommingSoonText = "Stock arriving soon. Tap Notify Me to be emailed when the item is ready to order";
        public const string FitText = "Fit";
        public const string ColourText = "Colour";
        public const string PreferredCountryKey = "PREF_COUNTRY_KEY";
        public const string AToZBrands = "a-zbrands";
        public const string GUID = "GUID";
        public const string NotifyMeButtonText = "NOTIFY ME";
        public const string SubmitEmailButtonText = "SUBMIT EMAIL ADDRESS";
        public const string HideFilters = "Hide Filters";
        public const string ShowFilters = "Show Filters";
        public const string AddToFavourites = "Add to Favourites";
        public const string Saved = "Saved";
        public const string OKPrompt = "OK";
        public const string CancelPrompt = "Cancel";
        public const string MyAccountTitle = "My Account";
        public const string SignInTitle = "Sign In";
        public const string CheckoutTitle = "Checkout";
        public const string SelectedCountryHeader = "Selected";
        public const string ChangeLanguageInstruction = "Change Language";
        public const string DeleteTitle = "Delete";
        public const string SearchBarPlaceholderText = "Search";
        public const string OrderTrackingTitle = "Order Tracking";
        /// <summary>
        /// Unlike the two help texts below, these error texts contain no format placeholders, so
        /// they can be shown as they are without string.Format.
        /// </summary>
        public const string ContingencyErrorFullOutageText = "Well, this is awkward. We're experiencing some technical difficulties, but we'll have it fixed as soon as possible. Please try again shortly!";
        public const string ContingencyErrorNoConnectionText = "Oops! We've been unable to establish an internet connection. Please check your network settings and then re-launch the app.";
        /// <summary>
        /// The two help texts order their placeholders differently. Here {0} is the website and {1}
        /// the phone number, but in ContingencyHelpNoConnectionText {0} is the number and {1} the
        /// website. For example, string.Format(ContingencyHelpFullOutageText, DefaultHelpUrl,
        /// DefaultHelpNumber) fills the text correctly, but the same arguments put into the
        /// no-connection text swap the two.
        /// </summary>
        public const string ContingencyHelpFullOutageText = "If the problem continues, you can continue shopping at {0}, or chat to our lovely Customer Services Team on {1}";
        public const string ContingencyHelpNoConnectionText = "No success? Let us help; just call our lovely Customer Services Team on {0}, or simply visit our mobile website: {1}";
        public const string ContingencyErrorUpdateText = "We've updated our app. Please download our latest version.";
        /// <summary>
        /// DefaultHelpUrl has no scheme, so new Uri(DefaultHelpUrl) with no UriKind throws
        /// UriFormatException. Build a URI from it only after adding a scheme, or treat it as
        /// relative.
        /// </summary>
        public const string DefaultHelpUrl = "shopwell.example/help";
        public const string DefaultHelpNumber = "0000 000 0000";
        /// <summary>
        /// This is a cap of 12, three times RequiredSearchResultsItemsToBeLoaded (4). The two are
        /// independent literals, so changing one does not move the other.
        /// </summary>
        public const int MaxIntellRecitems = 12;
        /// <summary>
        /// There are six stock status codes, written in PascalCase without spaces, and four display
        /// descriptions. They do not pair one to one: SoldOut and SaleSoldOut have no description
        /// of their own, and Choose Size is a description with no code.
        /// </summary>
        public const string InStockOptionStatus = "InStock";
        public const string SoldOutStockOptionStatus = "SoldOut";
        public const string SaleSoldOutStockOptionStatus = "SaleSoldOut";
        public const string LowStockStockOptionStatus = "LowStock";
        public const string DelayedStockOptionStatus = "Delayed";
        public const string ComingSoonStockStatus = "ComingSoon";
        public const string InStockOptionStatusDescription = "In Stock";
        public const string OutOfStockOptionStatusDescription = "Out of Stock";
        public const string NotSelectedStockOptionStatusDescription = "Choose Size";
        public const string LowStockStockOptionStatusDescription = "Low Stock";
        /// <summary>
        /// The quick-buy tray values mix styles. QuickBuyTrayCategory and the actions such as
        /// close_tray are snake_case, while QuickBuyTrayOpenEventAction is "Tray Open" and the
        /// events are capitalised words. Keep each value's exact form when adding a sibling.
        /// </summary>
        public const string QuickBuyTrayCategory = "PLP_quick_view_tray";
        public const string QuickBuyTrayEvent = "Tap";
        public const string QuickBuySwipeTrayEvent = "Swipe";
        public const string QuickBuyTrayCloseAction = "close_tray";
        public const string QuickBuyTrayOpenEventAction = "Tray Open";
        public const string QuickBuyFavouriteSelected = "favourite_selected";
        public const string QuickBuyFavouriteUnselected = "favourite_unselected";
        public const string QuickBuyTrayAddToBagAction = "add_to_bag";
        public const string QuickBuyTrayOpenPDPAction = "view_full_details";
        /// <summary>
        /// QuickBuyTrayDefaultSize, DefaultFitText and the two fit texts are display strings,
        /// unlike the snake_case action names around them.
        /// </summary>
        public const string QuickBuyTrayDefaultSize = "Choose Size";
        public const string DefaultFitText = "Regular";
        public const string QuickBuyTrayOpenFit = "Request Fits";
        public const string QuickBuyTrayChangeFit = "Change Fit";
        public const string QuickBuyLoadRibbons = "load_ribbons";
        public const string QuickBuyStyleWithRibbon = "ribbon_style_with";
        public const string QuickBuyIntelRecsRibbon = "ribbon_you_may_also_like";
        /// <summary>
        /// Both segment prefixes start with a slash and end with a hyphen, so a value is appended
        /// with no separator. For example, "/category-" + "shoes" gives "/category-shoes".
        /// </summary>
        public const string plpUrlSortFilter = "/srt-";
        public const string plpUrlCategoryFilter = "/category-";
        public const string ProductsAvailable = "Products Available";
        public const string SyriLorCustomerID = "YOUR_SYRILOR_CUSTOMER_ID";
        /// <summary>
        /// The case of each value is part of the value. AddToCartCallback, ScrollToCallback and
        /// OpenMadeToMeasurePDF are upper snake case, while MeasurementService and FittingService
        /// are PascalCase.
        /// </summary>
        public const string AddToCartCallback = "ADD_TO_CART_CALLBACK";
        public const string MeasurementService = "MeasurementService";
        public const string ScrollToCallback = "SCROLL_TO";
        public const string FittingService = "FittingService";
        public const string OpenMadeToMeasurePDF = "OPEN_PDF";
        /// <summary>
        /// The four browse-only image addresses share one directory and differ only in the file
        /// name. The member names are not consistent either: the last one ends in URL_NoPadding
        /// rather than Url.
        /// </summary>
        public const string BrowseOnlyModeCDNUrl = "https://cdn.shopwell.example/Common/Items/Default/Default/apps/BrowseOnly.png";
        public const string BrowseOnlyModeCDNUrl_NonNotched = "https://cdn.shopwell.example/Common/Items/Default/Default/apps/none-notch3x.png";
        public const string BrowseOnlyModeCDNUrl_Notched = "https://cdn.shopwell.example/Common/Items/Default/Default/apps/notch-banner3x.png";
        public const string BrowseOnlyModeCDNURL_NoPadding = "https://cdn.shopwell.example/Common/Items/Default/Default/apps/no-padding-banner3x.png";
        public const string PDPImagePlaceholder = "PDPImagePlaceholder";
        public const string PDPImageFailed = "PDPImageFailed";
        public const string PDPStyleWithFailed = "PDPStyleWithFailed";

        /// <summary>
        /// This is the only mutable instance member: each Constants object starts with 50 and can
        /// change its own copy. The other members are const and cannot be changed at run time.
        /// </summary>
        public int SizingGuideRecyclerViewRowHeight = 50;

        /// <summary>
        /// The canonical mappings are lowercase, single-word tokens. Several of them (quickshop,
        /// barcodescanner, favourites, cmsstorefront) also appear under PixelTracking, but as
        /// separate constants, so changing one set leaves the other as it was.
        /// </summary>
        public class BranchDeepLinking
        {
            public class CanonicalMapping
            {
                public const string SearchResultsCategory = "shop";
                public const string SearchResultsKeyword = "search";
                public const string Favourites = "favourites";
                public const string ShoppingBag = "bag";
                public const string StoreLocator = "store";
                public const string ProductPage = "product";
                public const string QuickShop = "quickshop";
                public const string Settings = "settings";
                public const string BarcodeScanner = "barcodescanner";
                public const string CmsStorefront = "cmsstorefront";
            }
        }

        /// <summary>
        /// Page names come first, followed by group values (suggest, cart) and event types (submit,
        /// click, click-add). SBCOptionsPage holds furnitureoptions, not a form of its member name.
        /// </summary>
        public class PixelTracking
        {
            public const string HelpPage = "help";
            public const string ReviewsPage = "reviews";
            public const string QuickViewPage = "quickview";
            public const string QuickShopPage = "quickshop";
            public const string SBCOptionsPage = "furnitureoptions";
            public const string ShoppingBagPage = "shoppingbag";
            public const string FavouritesPage = "favourites";
            public const string StoreLocatorPage = "storelocator";
            public const string SizingGuidePage = "sizingguide";
            public const string BarcodeScanner = "barcodescanner";
            public const string NavigationDrawerPage = "navigationdrawer";
            public const string SaleClearancePage = "clearance";
            public const string DescriptionPage = "productdescription";
            public const string CheckoutPage = "checkout";
            public const string CustomSizeSelector = "customsizeselector";
            public const string CMSStorefront = "cmsstorefront";
            public const string SuggestGroup = "suggest";
            public const string CartGroup = "cart";
            public const string SubmitEType = "submit";
            public const string ClickEType = "click";
            public const string ClickAddEType = "click-add";
        }

        /// <summary>
        /// Offer here and ShoppingBag.SpecialEvent hold the same value. InStockFilters.Offer is
        /// lowercase, so an ordinal comparison treats it as a different string.
        /// </summary>
        public class ProductPageConstants
        {
            public const string SpecialEventSaleLabel = "Offer";
        }

        /// <summary>
        /// Each of the three *UrlKey constants pairs with the matching Url constant: desktop,
        /// iPhone and Android. The keys start with $, and BranchConcatUrl and BranchDesktopUrl use
        /// different schemes.
        /// </summary>
        public class BranchAttributes
        {
            public const string BranchConcatUrl = "https://www.shopwell.example";
            public const string BranchChannel = "Product Page Sharing";
            /// <summary>
            /// BranchFeature ends with a colon and no space, so anything appended follows the colon
            /// directly.
            /// </summary>
            public const string BranchFeature = "Item:";
            public const string BranchDesktopUrl = "http://shopwell.example";
            public const string BranchiPhoneUrl = "https://apps.apple.com/gb/app/shopwell-app/id000000000";
            public const string BranchAndroidUrl = "https://play.google.com/store/apps/details?id=com.example.shopwell&hl=en_US";
            public const string MessageType = "MessageType";
            public const string MessageTypeValue = "Feature_ProductPage";
            public const string BranchDesktopUrlKey = "$desktop_url";
            public const string BranchiPhoneUrlKey = "$iphone_url";
            public const string BranchAndroidUrlKey = "$android_url";
            public const string BranchItemCodeKey = "ItemCode";
        }

        /// <summary>
        /// Any reference to Features or its members is flagged as obsolete with the attribute's
        /// message, but the values still work.
        /// </summary>
        [Obsolete("Use TotalPlatformCommon.Shared.Constants.FeatureConstants")]
        public class Features
        {
            /// <summary>
            /// This member carries its own obsolete marking on top of the one on the class.
            /// BranchIO, a separate value, has no member-level marking.
            /// </summary>
            [Obsolete("To be removed")]
            public const string BranchIODeepLinkSharing = "BranchIODeepLinkSharing";
            public const string CustomerChat = "CustomerChat";
            public const string SavedForLater = "SavedForLater";
            public const string HardSignOut = "HardSignOut";
            public const string PivotSearch = "PivotSearch";
            public const string NotifyMe = "NotifyMe";
            public const string SearchBanners = "SearchBanners";
            public const string AppCookies = "AppCookies";
            /// <summary>
            /// IntellRecommendation holds IntelligentRecommendation, and QuickBuyPLP below holds
            /// QuickBuyPLPv2. In those two cases the member name and the value differ.
            /// </summary>
            public const string IntellRecommendation = "IntelligentRecommendation";
            public const string Favourites = "Favourites";
            public const string StoreLocator = "StoreLocator";
            public const string CheckOut = "CheckOut";
            public const string BarcodeScanner = "BarcodeScanner";
            public const string BranchIO = "BranchIO";
            public const string OrderTracking = "OrderTracking";
            public const string IDIQ = "IDIQ";
            public const string BrariTra = "BrariTra";
            public const string Personalisation = "Personalisation";
            public const string NewSizingGuide = "NewSizingGuide";
            public const string LegacySizingGuide = "LegacySizingGuide";
            public const string MonetateBanners = "MonetateBanners";
            public const string CountDownTimers = "CountDownTimers";
            public const string QuickBuyPLP = "QuickBuyPLPv2";
            public const string CMSWebView = "CMSWebView";
            public const string RemoveNewRegAccount = "RemoveNewRegAccount";
            public const string QuickBuyIntelRecs = "QuickBuyIntelRecs";
            public const string QuickBuyStyleWith = "QuickBuyStyleWith";
            public const string VisualStudioAppCenter = "VisualStudioAppCenter";
            public const string AutoSearchSuggestions = "AutoSearchSuggestions";
            public const string NewInHeader = "NewInHeader";
            public const string QuickShop = "QuickShop";
            public const string OnScreenAdvertising = "OnScreenAdvertising";
            public const string EnrichedSearchAutoComplete = "EnrichedSearchAutoComplete";
            public const string CMSStorefronts = "CMSStorefronts";
            public const string EnhancedPLP = "EnhancedPLP";
            public const string BrandedMarkdown = "BrandedMarkdown";
            public const string MissionLinks = "MissionLinks";
            public const string HomepageCMSPersonalisation = "HomepageCMSPersonalisation";

            /// <summary>
            /// The list repeats the values of ten feature constants as literals, rather than
            /// referring to the constants. IntelligentRecommendation matches IntellRecommendation's
            /// value, not its name. Because the list is static and mutable, any code can add or
            /// remove entries, and the change is seen process-wide. Renaming a feature's value
            /// means updating this list by hand.
            /// </summary>
            public static List<string> ExclusionFeatures = new List<string>
            {
                "SavedForLater",
                "IntelligentRecommendation",
                "OrderTracking",
                "AppCookies",
                "Favourites",
                "HardSignOut",
                "NotifyMe",
                "IDIQ",
                "PivotSearch",
                "SearchBanners"
            };
        }

        /// <summary>
        /// TouchIdSetting and PinNumberChangeSetting are separate from Preferences.UseTouchId and
        /// Preferences.PinEnabled. The touch and PIN settings therefore have two differently named
        /// strings each.
        /// </summary>
        public class SettingsValues
        {
            public const string TouchIdSetting = "TouchIdSetting";
            public const string PinNumberChangeSetting = "PinNumberChangeSetting";
        }

        /// <summary>
        /// The storefront event names are lowercase and may contain spaces, for example mission
        /// storefront. They are used as whole strings, not split into parts.
        /// </summary>
        public class Storefronts
        {
            public const string MenuEventName = "menu";
            public const string MissionEventName = "mission storefront";
            public const string SubCategoryEventName = "subcategory storefront";
            public const string CategoryEventName = "category storefront";
        }

        /// <summary>
        /// This group mixes a collection cell identifier, analytics event names and image asset
        /// names. FallbackImagePrefix ends with an underscore, so the key is appended directly:
        /// "nml_fallback_" + key.
        /// </summary>
        public class NewMenuLayout
        {
            public const string WhitePrimaryNavCell = "PrimaryNavCollectionViewCellWhite";
            public const string NewMenuTestEvent = "New Menu Test";
            public const string NewMenuDepartmentAction = "Department";
            public const string TabBarAccountAction = "TabBar_Account";
            public const string TabBarBookAction = "TabBar_Book";
            public const string NewMenuBrands = "New Menu Brands";
            public const string AZBrands = "A-Z Brands";
            public const string ExistingMenu = "Existing Menu";
            public const string Brands = "Brands";
            public const string FallbackImagePrefix = "nml_fallback_";
            public const string PlaceholderImage = "nml_logo";
            public const string NewInImage = "new-in-nav-icon-gel";
            public const string StorefrontIcon = "menu_storefront_icon";
        }

        /// <summary>
        /// The filter values are lowercase with spaces. A case-sensitive comparison against
        /// title-case labels such as Offer will not match.
        /// </summary>
        public class InStockFilters
        {
            public const string NewIn = "new in";
            public const string BackInStock = "back in stock";
            public const string Offer = "offer";
            public const string InStock = "in stock";
            public const string Sale = "sale";
        }

        /// <summary>
        /// Like Features, any reference to this class is flagged as obsolete with the attribute's
        /// message.
        /// </summary>
        [Obsolete("Use TotalPlatformCommon.Shared.Constants.AnalyticsConstants. If the constant you need isalready in this list, please move it to TP and update any references.")]
        public class AnalyticsAttributes
        {
            public const string SuccessfulState = "Successful";
            public const string FailedState = "Failed";
            public const string ScreenView = "ScreenView";
            public const string BagView = "Bag View";
            public const string BagAdded = "Added";
            public const string BagRemoved = "Removed";
            public const string BagQuantityChangeIncrease = "BagQuantityIncrease";
            public const string BagQuantityChangeDecrease = "BagQuantityDecrease";
            public const string Header = "Header";
            public const string NavBar = "Nav Bar";
            public const string Drawer = "Drawer";
            public const string Shop = "Shop";
            public const string Book = "Book";
            public const string Search = "Search";
            public const string StoreLocator = "Store Locator";
            public const string Bag = "Bag";
            public const string Favourites = "Favourites";
            public const string MyAccount = "My Account";
            public const string Careers = "Careers";
            public const string QuickShop = "Quick Shop";
            public const string BarcodeScanner = "Barcode Scanner";
            public const string ContactUs = "Contact Us";
            public const string Help = "Help FAQ";
            public const string PrivacyPolicy = "Privacy Policy";
            public const string HelpTermsAndConditions = "Help Terms And Conditions";
            public const string Settings = "Settings";
            public const string Rate = "Rate The App";
            public const string OrderTracking = "Order Tracking";
            /// <summary>
            /// QuickViewTray holds PLP_tray, which is different from QuickBuyTrayCategory's
            /// PLP_quick_view_tray in the outer class. The two are not interchangeable.
            /// </summary>
            public const string QuickViewTray = "PLP_tray";
            public const string GAFiltersView = "FiltersView";
            public const string UndefinedGAValue = "Blank";
            public const string RPID = "RPIDForBranch";
            public const string SecondaryNav = "Secondary Nav";
            public const string NewInHeader = "New In Header";
            public const string Impression = "Impression";
            public const string NotSupplied = "Not Supplied";
            public const string CountdownTimers = "Countdown Timers";
            public const string TimerViewed = "Timer Viewed";
            public const string TermsAndConditionsViewed = "Terms and Conditions Viewed";
            public const string PrimaryNav = "PrimaryNav";
            public const string SearchResults = "Search Results";
            public const string Filter = "Filter";
            public const string SearchTerm = "Search Term";
            public const string PageDepth = "Page Depth";
            /// <summary>
            /// Price, PriceFrom and PriceTo are lowercase, unlike most labels here.
            /// FilterOptionSelected is the string "true", not a bool.
            /// </summary>
            public const string Price = "price";
            public const string PriceFrom = "from";
            public const string PriceTo = "to";
            public const string SortBy = "Sort By";
            public const string FilterOptionSelected = "true";
            public const string View = "View";
            public const string Single = "Single";
            public const string Double = "Double";
            public const string Triple = "Triple";
            public const string ProductSelected = "Product Selected";
            public const string FilterSelected = "Filter Selected";
            public const string BackToTop = "Back To Top";
            public const string PreselectedFiltersFailed = "prepare-preselected-filters-failed";
            public const string SelectedFiltersFailed = "prepare-selected-filters-failed";
            public const string SearchAllSelected = "Search All Selected";
            public const string ProductPage = "Product Page";
            public const string ProductAddToBag = "Add to bag from Product Page";
            public const string SizingGuide = "Sizing Guide";
            public const string ShareItem = "Share Item";
            public const string Description = "Description";
            public const string CustomSizeSelector = "Custom Size Selector";
            /// <summary>
            /// AddedToBag and AddedToBagPopout hold the same value. Anything grouping events by
            /// this string cannot tell which of the two members produced it.
            /// </summary>
            public const string AddedToBag = "Added to Bag (Pop Out)";
            public const string AddedToBagCheckout = "Check Out";
            public const string AddedToBagViewBag = "View Bag";
            public const string AddedToBagPopout = "Added to Bag (Pop Out)";
            public const string ShopBag = "Shop Bag";
            public const string CheckoutCTA = "Checkout CTA";
            public const string ShoppingBagEmpty = "Shopping Bag Empty CTA";
            public const string EditBagItem = "Edit Item";
            public const string DoneBagItem = "Done";
            public const string RemoveBagItem = "Remove";
            public const string SaveForLater = "Save For Later";
            public const string SavedItem = "Saved Item";
            public const string RemoveSavedItem = "Removed Item";
            public const string SizeChanged = "Size Changed";
            public const string QuantityChanged = "Quantity Changed";
            public const string CustomerChatButtonSelected = "Customer Chat Button Selected";
            public const string CountrySelector = "Country Selector";
            /// <summary>
            /// These three hold field names that start with &amp;. GA_CustomDimensionCode and
            /// GA_CustomMetricCode carry no index digits.
            /// </summary>
            public const string ClientIdKey = "&cid";
            public const string GA_CustomDimensionCode = "&cd";
            public const string GA_CustomMetricCode = "&cm";
            public const string Filters = "Filters";
            public const string Added = "Added";
            public const string Selected = "Selected";
            public const string iPhone = "iPhone";
            public const string Error = "Error";
            public const string Cancel = "Cancel";
            public const string More = "More";
            /// <summary>
            /// Some screen names share a value with others. ShoppingBagScreenName and
            /// CheckoutScreenName are both Checkout, and MyAccountScreenName, MyAccountPage and the
            /// outer MyAccount all read My Account. CheckoutCompletePage is Order Complete, while
            /// CheckoutCompleteScreenName is Checkout Completed.
            /// </summary>
            public const string CountrySelectorScreenName = "Country Selector";
            public const string ProductPageScreenName = "Product Page";
            public const string MyAccountScreenName = "My Account";
            public const string CheckoutScreenName = "Checkout";
            public const string CheckoutCompleteScreenName = "Checkout Completed";
            public const string FavouritesPhoneScreenName = "Favourites";
            public const string FavouritesTabletScreenName = "Favourites Tablet";
            public const string HelpScreenName = "Help";
            public const string KeywordSearchScreenName = "Keyword Search Page";
            public const string QuickShopScreenName = "QuickShop";
            public const string SaleClearanceScreenName = "Sale Clearance Storefront";
            public const string SearchResultsScreenName = "Search Results";
            public const string SizingGuideScreenName = "Sizing Guide";
            public const string StoreLocatorScreenName = "Store Locator";
            public const string ClearanceScreenName = "Clearance";
            public const string SaleScreenName = "Sale";
            public const string ContingencyScreenName = "Contingency";
            public const string HomePageScreenName = "Home Page";
            public const string ShoppingBagScreenName = "Checkout";
            public const string SBCProductPageScreenName = "SBC Product Page";
            public const string SBCOptionsPageScreenName = "SBC Options";
            public const string CheckoutCompletePage = "Order Complete";
            public const string MyAccountPage = "My Account";
            public const string MonetateFeatureSwitchEnabledAction = "MonetateFeature";
            public const string MonetateFeatureSwitchLaunchedLabel = "AppLaunch";
            /// <summary>
            /// The filter-menu category pairs with the six actions that follow it.
            /// FiltersMenuLabelPrefix is lowercase and has no trailing separator, so a caller
            /// supplies one when extending it.
            /// </summary>
            public const string FilterMenuCategory = "Filter-Menu";
            public const string FilterOpenAction = "Open";
            public const string FilterRemoveAction = "Remove";
            public const string FilterAddAction = "Add";
            public const string FilterSearchAction = "Search";
            public const string FilterExpandedAction = "Expanded";
            public const string FilterAdjustedAction = "Adjusted";
            public const string FiltersMenuLabelPrefix = "filter-menu";
        }

        /// <summary>
        /// Each of the three platforms has an app id here and a secret in both AppSecretTest and
        /// AppSecretLive. Adding a platform means adding a constant to all three classes.
        /// </summary>
        public class AppCenter
        {
            public const string Android_AppID = "YOUR_ANDROID_APP_ID";
            public const string iPhone_AppID = "YOUR_IPHONE_APP_ID";
            public const string iPad_AppID = "YOUR_IPAD_APP_ID";

            public class AppSecretTest
            {
                public const string Android_AppSecret = "YOUR_ANDROID_TEST_APP_SECRET";
                public const string iPhone_AppSecret = "YOUR_IPHONE_TEST_APP_SECRET";
                public const string iPad_AppSecret = "YOUR_IPAD_TEST_APP_SECRET";
            }

            public class AppSecretLive
            {
                public const string Android_AppSecret = "YOUR_ANDROID_LIVE_APP_SECRET";
                public const string iPhone_AppSecret = "YOUR_IPHONE_LIVE_APP_SECRET";
                public const string iPad_AppSecret = "YOUR_IPAD_LIVE_APP_SECRET";
            }
        }

        public class NotificationText
        {
            public const string AnErrorOccurred = "An Error Occurred";
            public const string PleaseTryAgainLater = "Please Try Again Later";
        }

        /// <summary>
        /// These values are stored key strings, so editing one changes the key itself and not just
        /// the member.
        /// </summary>
        public class Preferences
        {
            public const string CardDetails = "CardDetails";
            public const string UseTouchId = "UseTouchId";
            public const string OnboardingShown = "OnboardingShown";
            /// <summary>
            /// The stored key is "BrariTraPinEnabled", not the member name.
            /// </summary>
            public const string PinEnabled = "BrariTraPinEnabled";
            public const string CardEnabled = "CardEnabled";
            public const string NPToolTipShown = "NPToolTipShown";
            public const string BrariTraUserSignedIn = "BrariTraUserSignedIn";
        }

        /// <summary>
        /// BrariTraSignInURL has no leading slash, unlike the paths under WebLinks. Joining it to a
        /// base address therefore needs a different separator rule.
        /// </summary>
        public class Braritra
        {
            public const string EnableCardAlertTextTitle = "Would you like to enable your card?";
            public const string EnableCardAlertTextMessage = "A shopwellpay card may also be posted to your home address if you do not already have one.";
            public const string BrariTraSignInURL = "secure/account/myaccount/braritra/signin";
            public const string CreditPageTitle = "Shopwell Credit";
            public const string AlmostThereTitle = "Almost There…";
            public const string AlmostThereSubtitle = "We will need to complete some additional security checks. Please place an order online or using the Shopwell app so that we can activate your shopwellpay card.";
            public const string AlmostThereContent = "We may contact you to confirm a few details once you have placed your order. Simply click the link below to continue.";
            public const string AlmostThereCTA = "SHOP IN APP";
            /// <summary>
            /// Both scripts hold the same jQuery expression. It reads the text of the first element
            /// with class nx-alertbody, and it needs jQuery loaded as $ on the page. If there is no
            /// such element, [0] is undefined and reading innerText throws a TypeError inside the
            /// page.
            /// </summary>
            public const string TemporaryHoldAccountJavaScript = "$('.nx-alertbody')[0].innerText";
            public const string IDIQPageJavaScript = "$('.nx-alertbody')[0].innerText";
            public const string ToolTipVariableKey = "ToolTipBlobKey";
        }

        public class CMSWebView
        {
            public const string CMSWebViewResourceURL = "http://app.shopwell.example/nxtcms";
            /// <summary>
            /// Despite the member name, the script returns document.body.scrollHeight, which is the
            /// full content height of the body, not its offsetHeight.
            /// </summary>
            public const string CMSDocumentOffsetHeightJS = "document.body.scrollHeight;";
            /// <summary>
            /// These are minimum content heights: 5500 in general and a lower 4000 for iPad.
            /// </summary>
            public const int CMSMinimumHomepageContentHeight = 5500;
            public const int CMSiPadMinimumHomepageContentHeight = 4000;
            /// <summary>
            /// For each .hp-btn-invert element, the script makes a deep copy (cloneNode(!0) passes
            /// true) and swaps it into the element's place. The markup stays the same, but
            /// listeners that were attached with addEventListener are not carried over to the copy.
            /// </summary>
            public const string CMSRemoveHoverEffectJS = "$('.hp-btn-invert').each(function(){var e=$(this)[0],n=e.cloneNode(!0);e.parentNode.replaceChild(n,e)});";
            public const string CmsUrlRelativePath = "/service/fragment/welvalin/";
            /// <summary>
            /// The parameter value is percent-encoded, so the only literal braces are those of {0},
            /// and string.Format does not throw FormatException. For example,
            /// string.Format(CmsHtmlUrlRelativePathSuffix, CmsPageId) puts root after pageId=.
            /// </summary>
            public const string CmsHtmlUrlRelativePathSuffix = "/params;view=webview;pageId={0};parameter=%7B%22displayMode%22%3A%22mobile%22%7d;";
            public const string CmsPageId = "root";
        }

        /// <summary>
        /// All these paths start with a slash and are relative, so they need a base address.
        /// BrariTra already carries a query string, so any further parameters must be joined with
        /// &amp;, not ?.
        /// </summary>
        public class WebLinks
        {
            public const string Login = "/secure/account/login";
            public const string Error = "/error";
            public const string ExperianError = "/secure/account/myaccount/braritra/experiancheckoffline";
            public const string Register = "/secure/account/register";
            public const string BrariTra = "/secure/account/myaccount/braritra?creditaccounttype=np";
        }

        /// <summary>
        /// The heights are 70 for a discrepancy notice and 130 for a regular notification, with a
        /// 10 margin. A notification plus one margin comes to 140.
        /// </summary>
        public class ShoppingBag
        {
            public const string IntelRecsTitle = "Customers Also Bought";
            public const string PersonalisedItemWarningText = "Please review your custom made item(s) as they cannot be returned unless faulty. If you would like to make any changes you will need to remove the item and reorder it from the product page.";
            public const string BagDiscrepancyMessageText = "There has been a technical issue. Please review the items in your bag before continuing to checkout.";
            public const string StaffBagDiscrepancyMessageText = "Your bag has been updated to include your staff discount. If you login before adding items to bag, your staff discount will be applied when you checkout.";
            public const string SpecialEvent = "Offer";
            public const int DiscrepancyNotificationHeight = 70;
            public const int NotificationHeight = 130;
            public const int NotificationMarginHeight = 10;
        }

        public class DebugTool
        {
            /// <summary>
            /// These colours are six-digit #RRGGBB strings with no alpha component.
            /// </summary>
            public const string GreenStatusColorHexValue = "#4CD964";
            public const string RedStatusColorHexValue = "#FF2D55";
            public const string OrangeStatusColorHexValue = "#FD963F";
        }

        /// <summary>
        /// The device names overlap: Mobile, Phone, iPhone and AndroidPhone can each name a phone.
        /// Compare against the exact string a caller expects.
        /// </summary>
        public class Devices
        {
            public const string Mobile = "Mobile";
            public const string Tablet = "Tablet";
            public const string Phone = "Phone";
            public const string iPhone = "iPhone";
            public const string AndroidPhone = "AndroidPhone";
        }

        public class OperatingSystems
        {
            public const string iOS = "iOS";
            public const string Android = "Android";
        }

        /// <summary>
        /// These event name values are the same as their member names.
        /// </summary>
        public class mPulseEventNames
        {
            public const string ProductPageLoad = "ProductPageLoad";
            public const string SearchResultsLoad = "SearchResultsLoad";
        }

        /// <summary>
        /// Image is lowercase, while the other keys are PascalCase. Positon is the class name as
        /// declared, so references must use that spelling.
        /// </summary>
        public class GoogleAdProperties
        {
            public class Keys
            {
                public const string Position = "AdPosition";
                public const string Image = "image";
                public const string DeepLink = "DeepLink";
                public const string ImpressionReportUrl = "ImpressionReportUrl";
                public const string ClickReportUrl = "ClickReportUrl";
            }

            public class Positon
            {
                public const string Top = "Top";
                public const string Bottom = "Bottom";
            }
        }

        public class DisabledFeatures
        {
            public const string FavouritesTitle = "Favourites";
            /// <summary>
            /// After the newline the text has a space, so the second line starts with a space when
            /// shown.
            /// </summary>
            public const string FavouritesOffCopy = "We've temporarily turned off the ability to favourite items.\n Don't worry, all your favourited items have been saved and will be available again shortly.";
            public const string DefaultTitle = "Feature Unavailable";
        }

        /// <summary>
        /// No-results texts end with the single ellipsis character … rather than three dots, the
        /// same as Braritra.AlmostThereTitle. A comparison against "..." does not match.
        /// </summary>
        public class TabbedFilters
        {
            public class Search
            {
                public const string SearchPlaceholder = "Search Brands";
            }

            public class NoResults
            {
                public const string Brands = "No results found…";
                public const string Suggestion = "Did you mean…";
                public const string Options = "This option isn't available with your current selection(s)";
            }
        }
    }
}
