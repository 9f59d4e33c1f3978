/*
 * Top-level tablet view model that owns the spreads and spread-carousel view models and routes
 * message-hub traffic to delegates supplied by the view. The view first passes its popup show and
 * hide delegates to SetupViewActions, which also forwards the spread, banner and carousel
 * delegates to SpreadsViewModel. The view then calls DoMessageSubscriptions, so
 * TabletNavigationMessage content is dispatched to those stored delegates, and later calls
 * DisposeMessageSubscriptions to release the tokens. The constructor watches InitialDataLoaded and
 * builds carousel items for each department that is neither sale nor clearance. InitAsync
 * initialises the client session and then the spreads view model inside a busy scope.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TinyMessenger;
using TelmeZo;
using TelmeZo.Messages;
using TotalPlatformCommon.Shared.Messages;
using TelmeZo.Models;
using TelmeZo.Infrastructure;
using NGraphics;
using TelmeZo.Enumerations;
using System.Collections.Generic;
using TelmeZo.Helpers;


namespace TelmeZo.ViewModels
{
    public class TabletAppViewModel : AppViewModelBase
    {        
        #region View Actions
        /// <summary>
        /// These popup delegates stay null until SetupViewActions assigns them, and
        /// TabletNavigationMessageReceived calls them with no null check. A navigation message that
        /// arrives before setup therefore throws a NullReferenceException.
        /// </summary>
        Action _viewAction_closeAllPopups;
        Action _viewAction_showQuickshopPopup;
        Action _viewAction_showStoreLocatorPopup;
        Action _viewAction_showSearchResultsPopup;
        Action _viewAction_showProductPagePopup;
        Action _viewAction_showHelpPopup;

        Action _viewAction_hideQuickshopPopup;
        Action _viewAction_hideStoreLocatorPopup;
        Action _viewAction_hideSearchResultsPopup;
        Action _viewAction_hideProductPagePopup;
        Action _viewAction_hideHelpPopup;


        #endregion

        /// <summary>
        /// The constructor creates SpreadsViewModel and SpreadCarouselViewModel, and the rest of
        /// the class dereferences them without checks. FavouriteViewModel is not assigned anywhere
        /// in this class.
        /// </summary>
        public SpreadsViewModel SpreadsViewModel { get; set; }        
        public SpreadCarouselViewModel SpreadCarouselViewModel { get; set; }
        public FavoritesTabletViewModel FavouriteViewModel { get; set; }

        /// <summary>
        /// Turns the current page's department index into that department's Url and asks the
        /// carousel to refresh for it. A negative index gives a null URL; for example, the initial
        /// page's -2 gives null, while an index of 3 reads Departments[3].Url. Any non-negative
        /// index must be below the Departments count, or the indexer throws.
        /// </summary>
        void UpdateSpreadCarouselItems()
        {
            var selectedDeptUrl = (SpreadsViewModel.CurrentPage.DepartmentIndex > -1)
                ? SpreadsViewModel.Navigation.Departments[SpreadsViewModel.CurrentPage.DepartmentIndex].Url
                : null;

            SpreadCarouselViewModel.UpdateCarouselItemsForSelectedDepartment(selectedDeptUrl);
        }
        
        /// <summary>
        /// Keeps the eleven popup delegates for TabletNavigationMessageReceived and forwards the
        /// other delegates to SpreadsViewModel. Only the popup delegates are held in fields here.
        /// </summary>
        public void SetupViewActions(Action closeAllPopups,
                                     Action showQuickshopPopup,
                                     Action showStoreLocatorPopup,
                                     Action showSearchResultsPopup,
                                     Action showProductPagePopup,
                                     Action showHelpPopup,

                                     Action hideQuickshopPopup,
                                     Action hideStoreLocatorPopup,
                                     Action hideSearchResultsPopup,
                                     Action hideProductPagePopup,
                                     Action hideHelpPopup,

                                     Action<string> spreadImagePreloadCompleted,
                                     Action<Action> showDeliveryBanner,
                                     Action<Action> hideDeliveryBanner,
                                     Action<Action> showSpreadCarousel,
                                     Action<Action> hideSpreadCarousel,
                                     Action turnToWelvalinPage,
                                     Action turnToPreviousPage,
                                     Action onSelectedDeptUrlChanged)
        {
            _viewAction_closeAllPopups = closeAllPopups;
            _viewAction_showQuickshopPopup = showQuickshopPopup;
            _viewAction_showStoreLocatorPopup = showStoreLocatorPopup;
            _viewAction_showSearchResultsPopup = showSearchResultsPopup;
            _viewAction_showProductPagePopup = showProductPagePopup;
            _viewAction_showHelpPopup = showHelpPopup;

            _viewAction_hideQuickshopPopup = hideQuickshopPopup;
            _viewAction_hideStoreLocatorPopup = hideStoreLocatorPopup;
            _viewAction_hideSearchResultsPopup = hideSearchResultsPopup;
            _viewAction_hideProductPagePopup = hideProductPagePopup;
            _viewAction_hideHelpPopup = hideHelpPopup;

            // SpreadsViewModel.SetupViewActions takes these arguments by position. This class adds
            // its own UpdateSpreadCarouselItems between turnToPreviousPage and
            // onSelectedDeptUrlChanged, so the two lists must stay in the same order.
            SpreadsViewModel.SetupViewActions(spreadImagePreloadCompleted, 
                                              showDeliveryBanner, 
                                              hideDeliveryBanner, 
                                              showSpreadCarousel, 
                                              hideSpreadCarousel,
                                              turnToWelvalinPage,
                                              turnToPreviousPage,
                                              UpdateSpreadCarouselItems, //Callback to update carousel items to reflect new selected dept
                                              onSelectedDeptUrlChanged); //Callback to view so if dept changed, to update area below app bar to reflect it
        }

        #region Message Subscriptions



        /// <summary>
        /// Subscribes this class's navigation handler and each view-supplied handler on
        /// MessageHub.Current, and stores every token so DisposeMessageSubscriptions can release
        /// it. If this is called again without disposing first, the earlier tokens are overwritten
        /// and can no longer be disposed through this class.
        /// </summary>
        public void DoMessageSubscriptions(Action<ShoppingBagMessage> OnShoppingBagMessageReceived, 
                                           Action<MyAccountMessage> OnMyAccountMessageReceived,
                                           Action<CategorySelectedMessage> OnCategorySelectedMessageReceived,
                                           Action<PerformKeywordSearchMessage> OnPerformKeywordSearchMessageReceived,
                                           Action<ProductSelectedMessage> OnProductSelectedMessageReceived,
                                           Action<ProductReviewsMessage> OnProductReviewsMessageReceived,
                                           Action<CheckoutMessage> OnCheckoutMessageReceived,
                                           Action<SpreadMessage> OnSpreadMessageReceived,
                                           Action<FavouriteSelectedMessage> OnFavouriteSelectedMessageReceived,
                                           Action<ConnectionChangedMessage> OnConnectionChangedMessageReceived,
                                           Action<SizingGuideSelectedMessage> OnSizingGuideSelectedMessageReceived,
                                           Action<LaunchExternalUrlMessage> OnLaunchExternalUrlMessageReceived,
                                           Action<SaleClearanceStoreFrontMessage> OnSaleClearanceStoreFrontMessageReceived,
                                           Action<RateAppMessage> OnRateAppMessageReceived
                                          )
        {
            //Popup show/hide subscription
            tabletNavigationMessageToken = MessageHub.Current.Subscribe<GenericTinyMessage<TabletNavigationMessage>>(TabletNavigationMessageReceived);

            // Each view handler is subscribed with its message type inferred from the Action's
            // type parameter, so every handler only receives its own message type.
            shoppingBagMessageToken = MessageHub.Current.Subscribe(OnShoppingBagMessageReceived);
            myAccountMessageToken = MessageHub.Current.Subscribe(OnMyAccountMessageReceived);
            categorySelectedMessageToken = MessageHub.Current.Subscribe(OnCategorySelectedMessageReceived);
            performKeywordSearchMessageToken = MessageHub.Current.Subscribe(OnPerformKeywordSearchMessageReceived);
            productSelectedMessageToken = MessageHub.Current.Subscribe(OnProductSelectedMessageReceived);
            productReviewsMessageToken = MessageHub.Current.Subscribe(OnProductReviewsMessageReceived);
            checkoutMessageToken = MessageHub.Current.Subscribe(OnCheckoutMessageReceived);
            spreadMessageToken = MessageHub.Current.Subscribe(OnSpreadMessageReceived);
            favouriteClickMessageToken = MessageHub.Current.Subscribe(OnFavouriteSelectedMessageReceived);
            connectionChangedToken = MessageHub.Current.Subscribe(OnConnectionChangedMessageReceived);
            sizingGuideSelectedMessageToken = MessageHub.Current.Subscribe(OnSizingGuideSelectedMessageReceived);
            launchExternalUrlMessageToken = MessageHub.Current.Subscribe(OnLaunchExternalUrlMessageReceived);
            saleClearanceStoreFrontMessageToken = MessageHub.Current.Subscribe(OnSaleClearanceStoreFrontMessageReceived);

            rateAppMessageToken = MessageHub.Current.Subscribe(OnRateAppMessageReceived);
        }

        /// <summary>
        /// Switches on the enum carried in the message and calls the matching stored delegate. All
        /// eleven enum values have a case. An integer cast to the enum outside those values matches
        /// no case and is ignored.
        /// </summary>
        protected void TabletNavigationMessageReceived(GenericTinyMessage<TabletNavigationMessage> message)
        {
            switch (message.Content)
            {
                case TabletNavigationMessage.CloseAllPopups:
                   _viewAction_closeAllPopups();
                    break;

                case TabletNavigationMessage.ShowQuickshopPopup:
                    _viewAction_showQuickshopPopup();
                    break;

                case TabletNavigationMessage.ShowStoreLocatorPopup:
                    _viewAction_showStoreLocatorPopup();
                    break;

                case TabletNavigationMessage.ShowSearchResultsPopup:
                    _viewAction_showSearchResultsPopup();
                    break;

                case TabletNavigationMessage.ShowProductPagePopup:
                    _viewAction_showProductPagePopup();
                    break;

                case TabletNavigationMessage.ShowHelpPopup:
                    _viewAction_showHelpPopup();
                    break;

                case TabletNavigationMessage.HideQuickshopPopup:
                     _viewAction_hideQuickshopPopup();
                    break;

                case TabletNavigationMessage.HideStoreLocatorPopup:
                     _viewAction_hideStoreLocatorPopup();
                    break;

                case TabletNavigationMessage.HideSearchResultsPopup:
                    _viewAction_hideSearchResultsPopup();
                    break;

                case TabletNavigationMessage.HideProductPagePopup:
                    _viewAction_hideProductPagePopup();
                    break;

                case TabletNavigationMessage.HideHelpPopup:
                    _viewAction_hideHelpPopup();
                    break;
            }

        }

        /// <summary>
        /// One token per subscription. A token is null before DoMessageSubscriptions assigns it and
        /// again after DisposeMessageSubscriptions.
        /// </summary>
        TinyMessageSubscriptionToken tabletNavigationMessageToken;             
        TinyMessageSubscriptionToken shoppingBagMessageToken;
        TinyMessageSubscriptionToken myAccountMessageToken;        
        TinyMessageSubscriptionToken categorySelectedMessageToken;        
        TinyMessageSubscriptionToken performKeywordSearchMessageToken;        
        TinyMessageSubscriptionToken productPageMessageToken;
        TinyMessageSubscriptionToken productSelectedMessageToken;
        TinyMessageSubscriptionToken productReviewsMessageToken;
        TinyMessageSubscriptionToken checkoutMessageToken;
        TinyMessageSubscriptionToken saleClearanceMessageToken;
        TinyMessageSubscriptionToken spreadMessageToken;
        TinyMessageSubscriptionToken favouriteClickMessageToken;
        TinyMessageSubscriptionToken connectionChangedToken;
        TinyMessageSubscriptionToken saleClearanceKeywordSearchMessageToken;
        TinyMessageSubscriptionToken sizingGuideSelectedMessageToken;
        TinyMessageSubscriptionToken launchExternalUrlMessageToken;
        TinyMessageSubscriptionToken saleClearanceStoreFrontMessageToken;
        TinyMessageSubscriptionToken rateAppMessageToken;

        /// <summary>
        /// Disposes each listed token that is not null, then sets the field to null. Because of the
        /// null-conditional calls, a second call or a call before subscribing does nothing.
        /// </summary>
        public void DisposeMessageSubscriptions()
        {
            tabletNavigationMessageToken?.Dispose();
            tabletNavigationMessageToken = null;

            shoppingBagMessageToken?.Dispose();
            shoppingBagMessageToken = null;

            myAccountMessageToken?.Dispose();
            myAccountMessageToken = null;

            categorySelectedMessageToken?.Dispose();
            categorySelectedMessageToken = null;

            performKeywordSearchMessageToken?.Dispose();
            performKeywordSearchMessageToken = null;

            productPageMessageToken?.Dispose();
            productPageMessageToken = null;

            productSelectedMessageToken?.Dispose();
            productSelectedMessageToken = null;

            checkoutMessageToken?.Dispose();
            checkoutMessageToken = null;

            saleClearanceMessageToken?.Dispose();
            saleClearanceMessageToken = null;

            spreadMessageToken?.Dispose();
            spreadMessageToken = null;

            favouriteClickMessageToken?.Dispose();
            favouriteClickMessageToken = null;

            connectionChangedToken?.Dispose();
            connectionChangedToken = null;

            sizingGuideSelectedMessageToken?.Dispose();
            sizingGuideSelectedMessageToken = null;

            launchExternalUrlMessageToken?.Dispose();
            launchExternalUrlMessageToken = null;

            saleClearanceStoreFrontMessageToken?.Dispose();
            saleClearanceStoreFrontMessageToken = null;

            productReviewsMessageToken?.Dispose();
            productReviewsMessageToken = null;

            rateAppMessageToken?.Dispose();
            rateAppMessageToken = null;
        }

        #endregion


        /// <summary>
        /// Sent as the content of GenericTinyMessage, and the only content type
        /// TabletNavigationMessageReceived handles. Each value maps to exactly one stored popup
        /// delegate.
        /// </summary>
        public enum TabletNavigationMessage
        {
            CloseAllPopups,            
            ShowQuickshopPopup,
            ShowStoreLocatorPopup,
            ShowSearchResultsPopup,            
            ShowProductPagePopup,
            ShowHelpPopup,
            HideQuickshopPopup,
            HideStoreLocatorPopup,
            HideSearchResultsPopup,
            HideProductPagePopup,
            HideHelpPopup,            
        }

        #region Class variables

        /// <summary>
        /// The field is static, so the first getter call on any instance loads the 16 by 9 SVG, and
        /// every later instance reuses that image.
        /// </summary>
        static IImage imgChevronDownIcon;
        public IImage ImgChevronDownIcon
        {
            get
            {
                if (imgChevronDownIcon == null)
                {
                    imgChevronDownIcon = ResourceHelper.GetSvgImage("ChevronDownIcon", 16, 9);
                }

                return imgChevronDownIcon;
            }
        }

        /// <summary>
        /// Static lazy cache like the chevron icon; the 50 by 50 SVG is loaded once on first access
        /// and then shared by all instances.
        /// </summary>
        static IImage imgBackIcon;
        public IImage ImgBackIcon
        {
            get
            {
                if (imgBackIcon == null)
                {
                    imgBackIcon = ResourceHelper.GetSvgImage("BackIconBlack", 50, 50);
                }

                return imgBackIcon;
            }
        }

        /// <summary>
        /// The setter goes through RaiseAndUpdate. The InitialDataLoaded watcher in the constructor
        /// writes the backing field directly, so those assignments skip RaiseAndUpdate.
        /// </summary>
        SaleClearanceType saleClearanceMode;
        public SaleClearanceType SaleClearanceMode       
        {
            get
            {
                return saleClearanceMode;
            }
            set
            {
                RaiseAndUpdate(ref saleClearanceMode, value);
            }
                
        }

        /// <summary>
        /// Plain auto-properties with no loading logic; nothing in this class assigns them, so they
        /// keep whatever a caller sets.
        /// </summary>
        public IImage ImgDeptTabFavouritesIcon { get; set; }
        public IImage ImgDeptTabFavouritesEmptyIcon { get; set; }
        public IImage ImgDeptFavouritesBadgeIcon { get; set; }
        public IImage ImgDeptTabCloseIcon { get; set; }
        public IImage ImgDeptTabGridIcon { get; set; }
        public IImage ImgDeptTabListIcon { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Main Constructor for TabletAppViewModel
        /// </summary>
        public TabletAppViewModel()
        {
            // Both children must exist before the property watcher and SetInitialPage below, since
            // both use SpreadsViewModel.
            SpreadsViewModel = new SpreadsViewModel();
            SpreadCarouselViewModel = new SpreadCarouselViewModel(null);


            // Bridge whether or not the initial data has been loaded to SpreadCarousel's image urls being loaded
            SpreadsViewModel.WatchProperty(nameof(SpreadsViewModel.InitialDataLoaded), () =>
            {
                // Walks every department by position so that i can be passed along as the
                // department index of its carousel items. Sale and clearance departments only set
                // the mode and get no carousel items. If both exist, the one later in the list
                // decides the mode. Example: with departments Women, Sale and Men, items are built
                // for indices 0 and 2, and the mode becomes Sale.
                for (int i = 0; i < SpreadsViewModel.Navigation.Departments.Count; i++)
                {
                    var dept = SpreadsViewModel.Navigation.Departments[i];

                    if (dept.IsSaleDepartment())
                    {
                        saleClearanceMode = SaleClearanceType.Sale;
                    }
                    else if (dept.IsClearanceDepartment())
                    {
                        saleClearanceMode = SaleClearanceType.Clearance;
                    }
                    else
                    {
                        // The two URL getters from SpreadsViewModel are passed as method groups,
                        // so the carousel works out landing-page and spread image URLs itself. The
                        // literal 85 and false are passed through unchanged.
                        SpreadCarouselViewModel.BuildCarouselItems(dept,
                                                                   i,
                                                                   85,
                                                                   SpreadsViewModel.GetDeptLandingPageImageUrl,
                                                                   SpreadsViewModel.GetSpreadImageUrl,
                                                                   false);
                    }
                }
            });


            // Every index starts at -2. UpdateSpreadCarouselItems treats any negative department
            // index as no selected department and passes a null URL to the carousel.
            SpreadsViewModel.SetInitialPage(new NavigationPage
            {
                DepartmentIndex = -2,
                CollectionIndex = -2,
                StoryIndex = -2,
                SpreadIndex = -2
            });
        }

        /// <summary>
        /// Has an empty body and changes no state.
        /// </summary>
        public void Testing()
        {
        }

        /// <summary>
        /// Builds a new dictionary on every get, keyed by display title. Six entries point at
        /// UrlHelper URLs, while "Rate This App" maps to the literal "RateThisApp", so a consumer
        /// cannot treat every value as a link.
        /// </summary>
        public Dictionary<string, string> HelpMenuItems
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { "Getting Started", UrlHelper.HelpGettingStartedUrl },
                    { "Customer Services", UrlHelper.HelpCustomerServicesUrl },
                    { "FAQs", UrlHelper.HelpFAQUrl },
                    { "Terms & Conditions", UrlHelper.HelpTermsUrl },
                    { "Cookies & Privacy Policy", UrlHelper.HelpSecurityUrl },
                    { "Contact Us", UrlHelper.HelpContactUsUrl },
                    { "Rate This App", "RateThisApp" }
                };
            }
        }
        #endregion

        #region Initialisation

        /// <summary>
        /// Awaits the client session first and only then the spreads view model, so the spreads
        /// start with the session already initialised. The Busy instance is disposed when the using
        /// block ends, including when either await throws.
        /// </summary>
        public override async Task InitAsync()
        {
            using (new Busy(this))
            {
                await ClientSession.Current.InitAsync();

                await SpreadsViewModel.InitAsync();
            }
        }
        #endregion

    }
}
