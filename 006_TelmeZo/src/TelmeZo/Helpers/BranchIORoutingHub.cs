using BranchXamarinSDK;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Models;
using TelmeZo.Services.CmsUrl;
using TelmeZo.Services.NavigationUrlParser;
using System;
using System.Collections.Generic;
using System.Linq;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Messages.Favourites;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TelmeZo.Enumerations;

namespace TelmeZo.Helpers
{
    /// <summary>
    /// Static routing state for deep links; every field is shared process-wide, so routing is not
    /// reentrant and assumes calls come one at a time.
    /// </summary>
    public static class BranchIORoutingHub
    {
        /// <summary>
        /// Journeys that may be replayed by RedirectAfterApplicationCookiesChange once login
        /// completes; values must match the lower-case SendAppMessage categories.
        /// </summary>
        public static List<string> RedirectionAfterLogInFeatures = new List<string>()
        {
            "bag",
            "favourites"
        };

        #region Static Variables
        /// <summary>
        /// Guards PerformLaunchDeepLinking so a second launch callback is ignored while one link is
        /// being parsed; ParseDeepLink clears it when done.
        /// </summary>
        public static bool HasDeepLinkBeenClicked = false;
        public static bool ShouldRecheckForBranchLink = false;
        public static bool AppOpen = false;
        public static bool DeepLinkIncomplete = false;

        /// <summary>
        /// This value indicates the expected destination to proceed, as required based on login state.
        /// </summary>
        public static string ExpectedBranchJourney { get; set; }
        /// <summary>
        /// This is where the Branch URL payload/parameters which is not processed will be cached. Use the payload and parameters to determine the intended redirection
        /// </summary>
        public static BranchUniversalObject CapturedBUO { get; set; }

        /// <summary>
        /// Invoked once a deep link journey has been routed to its destination.
        /// </summary>
        public static Action BranchCompleteJourney { get; set; }

        /// <summary>
        /// Set to true whenever user redirects to a Branch Link. 
        /// </summary>
        public static bool IsFromBranchDeeplink{ get; set; }
        #endregion

        #region Branch Hub

        /// <summary>
        /// Relays the parameters of the BranchUniversalObject (buo)
        /// </summary>
        /// <param name="buo"></param>
        public static void SetCapturedBUO(BranchUniversalObject buo)
        {
            // A null object is ignored so the last captured payload survives; routes reset it by
            // passing a new empty object, not null.
            if (buo != null)
                CapturedBUO = buo;
        }

        /// <summary>
        /// Method to perform the redirections to the correct destination based on what is captured on the BranchIO Deeplink
        /// 
        /// A lot of logic here to account for each possible use case:
        /// Landing into a page
        /// Landing into a Channel/Redemption Offer, which is manual
        /// Landing into call on the main web
        /// 
        /// Essentially, this method verifies the URL, determines the Controller and Method to fire to, and go ahead to process it. If it is a login issue, then parameters will be cached so as to retrieve and process once it is verified.
        /// </summary>
        /// <param name="buo"></param>
        public static void PerformLaunchDeepLinking(BranchUniversalObject buo)
        {
            IAnalyticsService analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
            try
            {
                // Marked before the guard, so a launch counts as an open even when the link is
                // skipped as a duplicate.
                AppOpen = true;

                // The flag is set before parsing so any reentrant call during routing is skipped.
                if (!HasDeepLinkBeenClicked)
                {
                    HasDeepLinkBeenClicked = true;
                    ParseDeepLink(buo);
                }
            }
            catch (BranchException)
            {
                // not presenting branch error as its not helping
                // user know what to do if error occurs.
                HasDeepLinkBeenClicked = false;
            }
        }

        /// <summary>
        /// Helper to parse the URL and determine which controller shld be called. Uses the structured SEO-friendly links to navigate to the correct page.
        /// 
        /// The Control aims to catch all types of URLS
        /// Example Formats
        /// 1) https://www.shop.example/product/10023456
        /// - Pass to the ProductController - to have the ItemCode as a path parameter, and navigate to the Product Page
        /// </summary>
        /// <param name="buo"></param>
        private static void ParseDeepLink(BranchUniversalObject buo)
        {
            IAnalyticsService analytics = IoCContainer.Current.Resolve<IAnalyticsService>();

            // A null object, or one without a canonical URL, routes nowhere and only clears the
            // click guard.
            if (!string.IsNullOrEmpty(buo?.canonicalUrl))
            {
                // Lower-cased once so every Contains check and extracted segment below is
                // case-insensitive, including the item code passed on.
                string url = buo.canonicalUrl.ToLower();

                // check url is valid
                if (url.Contains("http"))
                {
                    // Set as soon as the URL looks like a web link, even if no branch below ends
                    // up routing it.
                    IsFromBranchDeeplink = true;

                    NavigationUrlType navigationUrlType = IoCContainer.Current.Resolve<INavigationUrlParserService>().GetNavigationUrlType(url);
                    switch (navigationUrlType)
                    {
                        case NavigationUrlType.Category:
                            analytics.SendEventToFirebase("branch_deep_link", "deep_link_journey", "product_list_page_category");
                            SendAppMessage("shop", IoCContainer.Current.Resolve<ICmsUrlProvider>().GetCMSCategoryUrl(url, SearchType.Category));
                            break;
                        case NavigationUrlType.StorefrontPage:
                            string pageId = IoCContainer.Current.Resolve<ICmsUrlProvider>().GetCMSStorefront(url);
                            analytics.SendEventToFirebase("branch_deep_link", "deep_link_journey", "storefront");
                            SendAppMessage("cmsstorefront", pageId);
                            break;
                        case NavigationUrlType.Search:
                            analytics.SendEventToFirebase("branch_deep_link", "deep_link_journey", "product_list_page_keyword");
                            SendAppMessage("search", IoCContainer.Current.Resolve<ICmsUrlProvider>().GetCMSCategoryUrl(url, SearchType.Keyword));
                            break;
                        case NavigationUrlType.Product:
                            analytics.SendEventToFirebase("branch_deep_link", "deep_link_journey", "product_page");
                            string defaultItemCode = url?.Substring(url.Length - 6) ?? string.Empty;
                            SendAppMessage("product", IoCContainer.Current.Resolve<IItemCodeFormatProvider>().AddDashesInItemCode(defaultItemCode));
                            break;
                        case NavigationUrlType.None:
                        default:
                            #region Magento Frontends routings
                            // Order matters: the first substring match wins, so a URL containing
                            // both "bag" and "store" routes to the bag.
                            if (url.Contains("quickshop"))
                            {
                                analytics.SendEventToFirebase("branch_deep_link", "deep_link_journey", "quickshop");
                                SendAppMessage("quickshop", null);
                            }
                            else if (url.Contains("favourites"))
                            {
                                analytics.SendEventToFirebase("branch_deep_link", "deep_link_journey", "favourites");
                                SendAppMessage("favourites", string.Empty);
                            }
                            else if (url.Contains("bag"))
                            {
                                analytics.SendEventToFirebase("branch_deep_link", "deep_link_journey", "shopping_bag");
                                SendAppMessage("bag", string.Empty);
                            }
                            else if (url.Contains("style"))
                            {
                                analytics.SendEventToFirebase("branch_deep_link", "deep_link_journey", "product_page");
                                // Item code is the first six characters after the last slash; when
                                // fewer than six remain nothing is sent.
                                int index = url.LastIndexOf("/") + 1;
                                if (url.Count() - index >= 6)
                                {
                                    string itemCode = url.Substring(index, 6);
                                    SendAppMessage("product", IoCContainer.Current.Resolve<IItemCodeFormatProvider>().AddDashesInItemCode(itemCode));
                                }
                            }
                            else if (url.Contains("store"))
                            {
                                analytics.SendEventToFirebase("branch_deep_link", "deep_link_journey", "store_locator");
                                SendAppMessage("store", null);
                            }
                            else if (url.Contains("settings"))
                            {
                                analytics.SendEventToFirebase("branch_deep_link", "deep_link_journey", "settings");
                                SendAppMessage("settings", null);
                            }
                            else if (url.Contains("barcodescanner"))
                            {
                                analytics.SendEventToFirebase("branch_deep_link", "deep_link_journey", "barcode_scanner");
                                SendAppMessage("barcodescanner", null);
                            }
                            #endregion
                            break;
                    }
                }
            }
            // Cleared on every normal exit so the welvalin link can be processed.
            HasDeepLinkBeenClicked = false;
        }

        /// <summary>
        /// Takes in a category and an associated (optional) parameter, to route to their respective functionalities in the application, if the user has the rights to it.
        /// </summary>
        /// <param name="messageCategory"></param>
        /// <param name="parameter"></param>
        private static void SendAppMessage(string messageCategory, string parameter)
        {
            // Null categories fall to default and do nothing; feature flags gate some routes, and
            // a disabled feature silently drops the link without completing the journey.
            switch (messageCategory?.ToLower())
            {
                case "shop":
                    PrepareCategorySearchMessage(parameter);
                    break;
                case "search":
                    PrepareKeywordSearchMessage(parameter);
                    break;
                case "favourites":
                    if (IoCContainer.Current.Resolve<IClientSession>().FeatureEnabled("Favourites"))
                        PrepareFavouritesMessage(CapturedBUO);
                    break;
                case "bag":
                    if (IoCContainer.Current.Resolve<IClientSession>().FeatureIncluded("CheckOut"))
                        PrepareShoppingBagMessage(CapturedBUO);
                    break;
                case "store":
                    if (IoCContainer.Current.Resolve<IClientSession>().FeatureIncluded("StoreLocator"))
                        PrepareStoreLocatorMessage();
                    break;
                case "product":
                    PrepareProductPageMessage(parameter);
                    break;
                case "quickshop":
                    PrepareQuickshopMessage();
                    break;
                case "settings":
                    PrepareSettingsMessage();
                    break;
                case "barcodescanner":
                    if (IoCContainer.Current.Resolve<IClientSession>().FeatureIncluded("BarcodeScanner"))
                        PrepareBarcodeScannerMessage();
                    break;
                case "cmsstorefront":
                    if (IoCContainer.Current.Resolve<IClientSession>().FeatureIncluded("CMSStorefronts"))
                        PrepareStorefrontMessage(parameter);
                    break;
                default:
                    break;
            }
        }

        private static void PrepareCategorySearchMessage(string canonicalUrl)
        {
            if (!string.IsNullOrEmpty(canonicalUrl))
            {
                CategorySelectedMessage categorySelectedMessage = new CategorySelectedMessage(canonicalUrl, null, SearchType.Category, true);
                MessageHub.Current.PublishAsync(categorySelectedMessage);
                // Resets the cached payload to an empty object so it is not replayed, then signals
                // completion.
                SetCapturedBUO(new BranchUniversalObject());
                BranchCompleteJourney?.Invoke();
            }
        }

        private static void PrepareKeywordSearchMessage(string keyword)
        {
            if (!string.IsNullOrEmpty(keyword))
            {
                PerformKeywordSearchMessage performKeywordSearchMessage = new PerformKeywordSearchMessage(keyword, null, SearchType.Keyword, false);
                MessageHub.Current.PublishAsync(performKeywordSearchMessage);
                SetCapturedBUO(new BranchUniversalObject());
                BranchCompleteJourney?.Invoke();
            }
        }

        /// The welvalin few lines will be to trigger the events base on the branch link
        /// after the app internally fire the event based on the destination
        public static bool IsDeepLinkUserLoggedIn()
        {
            // we have to determine whether the app is in the right login state
            if (string.IsNullOrEmpty(IoCContainer.Current.Resolve<IClientSession>()?.AppCookies?.FirstName)
                 && !(IoCContainer.Current.Resolve<IClientSession>()?.IsLoggedIn ?? false)
                 && !IoCContainer.Current.Resolve<IClientSession>().IsSoftLoggedIn)
            {
                // None of the session signals show a user, so the separately stored Branch login
                // state decides.
                return ClientSession.BranchLoggedInState;
            }
            return true;
        }

        /// <summary>
        /// ExpectedBranchJourney is set when the user has clicked on a deeplink. This will determine the login state, and hence set it to true.
        /// If it is false, this method would trigger the login journey. 
        /// 
        /// However, after the login journey is complete - this method will be triggered due to the plugin counting this as a new launch.
        /// 
        /// The checks will be here to verify the intended journey.
        /// </summary> 
        public static void RedirectAfterApplicationCookiesChange()
        {
            // Only journeys listed in RedirectionAfterLogInFeatures are replayed, with a null
            // parameter; empty means no pending journey.
            if (!ExpectedBranchJourney.IsNullOrEmpty() && IsDeepLinkUserLoggedIn() && RedirectionAfterLogInFeatures.Contains(ExpectedBranchJourney))
            {
                SendAppMessage(ExpectedBranchJourney.ToLower(), null);
            }
        }

        /// <summary>
        /// Message to route to the Store Locator page
        /// </summary>
        private static void PrepareStoreLocatorMessage()
        {
            MessageHub.Current.PublishAsync(new StoreLocatorMessage(null));
            SetCapturedBUO(new BranchUniversalObject());
            BranchCompleteJourney?.Invoke();
        }

        /// <summary>
        /// Message to route to the Barcode Scanner
        /// </summary>
        private static void PrepareBarcodeScannerMessage()
        {
            MessageHub.Current.PublishAsync(new BarcodeScannerMessage());
            SetCapturedBUO(new BranchUniversalObject());
            BranchCompleteJourney?.Invoke();
        }

        /// <summary>
        /// Message to route to the Quickshop
        /// </summary>
        private static void PrepareQuickshopMessage()
        {
            MessageHub.Current.PublishAsync(new QuickshopMessage());
            SetCapturedBUO(new BranchUniversalObject());
            BranchCompleteJourney?.Invoke();
        }

        /// <summary>
        /// Message to route to the Favourites Listing page
        /// </summary>
        private static void PrepareFavouritesMessage(BranchUniversalObject buo)
        {
            // Logged in: clears the pending journey. Otherwise remembers "favourites" and opens My
            // Account so the journey resumes after login.
            if (IsDeepLinkUserLoggedIn())
            {
                ExpectedBranchJourney = "";
                DeepLinkIncomplete = false;

                MessageHub.Current.PublishAsync(new FavouritesMessage(true));
                BranchCompleteJourney?.Invoke();
            }
            else
            {
                // CapturedBUO is kept here, unlike other routes, since the journey is still
                // pending.
                ExpectedBranchJourney = "favourites";
                DeepLinkIncomplete = true;
                MessageHub.Current.PublishAsync(new MyAccountMessage(MyAccountMessageInstruction.Default));
                BranchCompleteJourney?.Invoke();
            }
        }

        /// <summary>
        /// Message to route to the Shopping Bag
        /// </summary>
        private static void PrepareShoppingBagMessage(BranchUniversalObject buo)
        {
            if (IsDeepLinkUserLoggedIn())
            {
                ExpectedBranchJourney = "";
                DeepLinkIncomplete = false;

                MessageHub.Current.PublishAsync(new ViewShoppingBagMessage(true));
                BranchCompleteJourney?.Invoke();
            }
            else
            {
                // Same deferral as favourites: the value must stay in
                // RedirectionAfterLogInFeatures to be resumed.
                ExpectedBranchJourney = "bag";
                DeepLinkIncomplete = true;
                MessageHub.Current.PublishAsync(new MyAccountMessage(MyAccountMessageInstruction.Default));
                BranchCompleteJourney?.Invoke();
            }
        }

        /// <summary>
        /// Message to route to the Settings Page
        /// </summary>
        private static void PrepareSettingsMessage()
        {
            // Published synchronously, unlike the other routes which use PublishAsync.
            MessageHub.Current.Publish(new OpenSettingsPageMessage());
            SetCapturedBUO(new BranchUniversalObject());
            BranchCompleteJourney?.Invoke();
        }

        /// <summary>
        /// Message to route to the Product Page
        /// </summary>
        private static void PrepareProductPageMessage(string itemNumber)
        {
            // Empty item codes are dropped without completing the journey.
            if (!itemNumber.IsNullOrEmpty())
            {
                ProductSelectedMessage productSelectedMessage = new ProductSelectedMessage(null, itemNumber, null, null, null, null, null, null, SourceContextType.External, SearchType.Category, false);
                MessageHub.Current.PublishAsync(productSelectedMessage);
                SetCapturedBUO(new BranchUniversalObject());
                BranchCompleteJourney?.Invoke();
            }
        }

        /// <summary>
        /// Message to route to the CMS Storefront Page
        /// </summary>
        private static void PrepareStorefrontMessage(string url)
        {
            MessageHub.Current.PublishAsync(new CMSStorefrontSelectedMessage() { PageId = url });
            SetCapturedBUO(new BranchUniversalObject());
            BranchCompleteJourney?.Invoke();
        }
        #endregion

        /// <summary>
        /// Copies dictionary entries onto same-named public properties of type; values must already
        /// match the property type or SetValue throws.
        /// </summary>
        private static void ApplyProperties(Dictionary<string, object> sessionParams, object target, Type type)
        {
            // get properties of this type - simple properties only
            var properties = type.GetProperties();

            // find the property by name
            foreach (var property in properties)
            {
                if (sessionParams.ContainsKey(property.Name))
                {
                    // set the value of the property
                    object val = null;
                    sessionParams.TryGetValue(property.Name, out val);
                    property.SetValue(target, val, null);
                }
            }
        }
    }
}
