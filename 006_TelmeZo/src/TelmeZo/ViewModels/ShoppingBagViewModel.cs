/*
 * Keeps the shopping bag screen's state in step with the server bag stored on the client session
 * and runs the bag operations: add, update, remove, save for later and refresh. Most operations
 * set BagUpdateInProgress, call CheckBagValidity, send a request through the order or tracking
 * service and, on success, assign the result to SessionBag. The SessionBag setter recomputes the
 * counts, rebuilds the item view models and the flat cell list, raises notifications and starts
 * recommendation and banner loads. The invalidBag flag is shared by these paths: failed checks or
 * operations set it, and the next SessionBag assignment clears it and raises "RebuildBag" instead
 * of "SessionBag". Add-to-bag and banner-reload messages arrive through the message hub, and
 * Dispose(true) removes those subscriptions.
 */
#region Usings
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Models;
using TelmeZo.Models.Monetate;
using TelmeZo.Models.PixelSearch;
using TelmeZo.Services;
using TelmeZo.Services.Interfaces;
using TelmeZo.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TinyMessenger;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Models;
using TelmeZo.Models.Personalisation;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Shared.Services.Interfaces;
using TotalPlatformCommon.Shared.ViewModels;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;
#endregion

namespace TelmeZo.ViewModels
{
    public class ShoppingBagViewModel : BaseViewModel, IShoppingBagViewModel
    {
        #region Constructor
        public ShoppingBagViewModel(IAnalyticsService analyticsProvider, IClientSession clientSession, IFirebaseStrings firebaseStrings)
        {
            // The cast needs the concrete ClientSession; any other IClientSession implementation
            // throws InvalidCastException here.
            this.clientSession = (ClientSession)clientSession;
            this.analyticsProvider = analyticsProvider;
            _firebaseStrings = firebaseStrings;
            ScreenName = "Checkout";

            // The four services come from the container rather than the constructor arguments, so
            // the container must have them registered before this view model is built.
            _catService = IoCContainer.Current.Resolve<ICatalogueService>();
            _orderService = IoCContainer.Current.Resolve<IOrderService>();
            _trackingService = IoCContainer.Current.Resolve<ITrackingService>();
            _internationalService = IoCContainer.Current.Resolve<IInternationalService>();
            // SubscribeToMessages runs while subscribed is still false, so it registers the
            // add-to-bag and session handlers. Setting the flag afterwards makes a later
            // SubcribeToAddToBag call skip them until UnsubscribeFromMessages clears it.
            SubscribeToMessages();
            subscribed = true;
        }
        #endregion

        #region Events
        /// <summary>
        /// Signature of the parameterless callback held in UpdateFailiureCallback.
        /// </summary>
        public delegate void UpdateFailiure();
        #endregion

        #region Properties
        /// <summary>
        /// Set by CheckBagValidity when the cookies ask for a rebuild or the check fails, by a
        /// failed remove or save-for-later, and by RefreshSessionBag when the item count changes.
        /// While it is set, the add methods and RemoveFromSavedForLater send no request, and the
        /// next non-null SessionBag assignment clears it.
        /// </summary>
        public bool invalidBag = false;
        /// <summary>
        /// Guards the add-to-bag subscription and the session PropertyChanged handler against being
        /// registered twice. UnsubscribeFromMessages resets it.
        /// </summary>
        public bool subscribed = false;
        /// <summary>
        /// BuildTableViewItems reads both discrepancy flags to add notification cells and Firebase
        /// error events, and ResetBagReconciledFlags clears them at the start of each user-driven
        /// bag change.
        /// </summary>
        public bool isStaffDescrepancy { get; set; } = false;
        public bool isRegularDescrepancy { get; set; } = false;
        public bool IsFromBranchLink { get; set; }
        private int itemCount;
        private int itemQtyCount;
        private bool hasMultibuyDiscount;
        private Navigation navigation;
        /// <summary>
        /// Starts as an empty list, so BagItems is non-null before the first SessionBag assignment.
        /// </summary>
        private List<IShoppingBagItemViewModel> bagItems = new List<IShoppingBagItemViewModel>();
        private List<AppSavedItem> savedItems;
        private TinyMessageSubscriptionToken addItemToBagMessageToken;
        private TinyMessageSubscriptionToken monetateBannerReloadMessageToken;
        private ICatalogueService _catService;
        private IInternationalService _internationalService;
        private ITrackingService _trackingService;
        private IOrderService _orderService;
        private bool isBagFull = false;
        private List<BagCellItem> bagTableViewItems;
        /// <summary>
        /// Guards the BagItems and SavedItems setters and the whole of BuildTableViewItems, so the
        /// cell list is never built while either list is being swapped.
        /// </summary>
        private object primarySynclock = new object();
        private object secondarySyncLock = new object();
        private readonly IAnalyticsService analyticsProvider;
        private readonly IFirebaseStrings _firebaseStrings;
        private readonly ClientSession clientSession;
        private MobileShoppingBagItem scrollItem;
        public bool ShowRecs;
        private List<IRecommendedItem> intelRecsItems;
        private MonetateBannerContentData bannerContent;
        /// <summary>
        /// Derived from ItemCount, whose setter raises the change for this property as well.
        /// </summary>
        public bool IsBagEmpty => ItemCount == 0;
        public bool IsBagFull
        {
            get => isBagFull;
            set => RaiseAndUpdate(ref isBagFull, value);
        }
        public UpdateFailiure UpdateFailiureCallback { get; set; }
        public List<BagCellItem> BagTableViewItems
        {
            get => bagTableViewItems;
            set => RaiseAndUpdate(ref bagTableViewItems, value);
        }
        /// <summary>
        /// The first three counters are reported by AddLocalyticsWhenViewDisappears. The code shown
        /// here only reads them and never increments them.
        /// </summary>
        public int AnalyticsSizesUpdatedCount { get; set; } = 0;
        public int AnalyticsQuantityUpdatedCount { get; set; } = 0;
        public int AnalyticsRemovedCount { get; set; } = 0;
        public int AnalyticsStatus { get; set; } = 0;
        public bool GoogleAdLoaded { get; set; } = false;
        /// <summary>
        /// Builds a new two-entry list on each read.
        /// </summary>
        public override List<string> SupportedAdPositions 
            => new List<string>() { "top", "bottom" };

        /// <summary>
        /// Number of lines items in the Shopping Bag
        /// </summary>
        public int ItemCount
        {
            get => itemCount;
            // IsBagEmpty has no backing field, so its change is raised by hand each time the count
            // changes.
            set { RaiseAndUpdate(ref itemCount, value); Raise(nameof(IsBagEmpty)); }
        }

        /// <summary>
        /// Total count of items in Shopping Bag (ignoring sold out items)
        /// </summary>
        public int ItemQtyCount
        {
            get => itemQtyCount;
            set => RaiseAndUpdate(ref itemQtyCount, value);
        }

        /// <summary>
        /// Indicates if the shopping bag has a multi-buy or Sale Event discount
        /// </summary>
        public bool HasMultibuyDiscount
        {
            get => hasMultibuyDiscount;
            set => RaiseAndUpdate(ref hasMultibuyDiscount, value);
        }

        /// <summary>
        /// The complete navigation list of departments, collections and products in the shopping bag.
        /// </summary>
        public Navigation Navigation
        {
            get => navigation;
            private set => RaiseAndUpdate(ref navigation, value);
        }

        /// <summary>
        /// The view models of items in the shopping bag. Same order as the bag itself.
        /// </summary>
        public List<IShoppingBagItemViewModel> BagItems
        {
            get => bagItems;
            // Takes the same lock as BuildTableViewItems, so a new list is never swapped in while
            // the cell list is being built from the old one.
            private set
            {
                lock (primarySynclock)
                {
                    RaiseAndUpdate(ref bagItems, value);
                }
            }
        }

        /// <summary>
        /// List of added 'to save for later' items
        /// </summary>
        public List<AppSavedItem> SavedItems
        {
            get => savedItems;
            set
            {
                lock (primarySynclock)
                {
                    RaiseAndUpdate(ref savedItems, value);
                }
            }
        }

        /// <summary>
        /// A plain field with no change notification.
        /// </summary>
        public MobileShoppingBagItem ScrollItem
        {
            get => scrollItem;
            set => scrollItem = value;
        }

        /// <summary>
        /// Intel rec items
        /// </summary>
        public List<IRecommendedItem> IntelRecsItems
        {
            get => intelRecsItems;
            set
            {
                intelRecsItems = value;
                RaiseAndUpdate(ref intelRecsItems, value);
            }
        }

        public MonetateBannerContentData BannerContent
        {
            get => bannerContent;
            set
            {
                bannerContent = value;
                RaiseAndUpdate(ref bannerContent, value);
            }
        }

        /// <summary>
        /// The session bag message received from the server
        /// </summary>
        public SessionBag SessionBag
        {
            get
            {
                // Reads straight from the session, so this is null whenever there is no current
                // session.
                return clientSession.CurrentSession?.Bag;
            }
            set
            {
                try
                {
                    // A null assignment is ignored entirely: the previous bag, counts and cells
                    // stay as they were.
                    if (value != null)
                    {
                        // update current session in clientSession
                        if (clientSession?.CurrentSession != null)
                        {
                            clientSession.CurrentSession.Bag = value;
                        }

                        // Each server item becomes a view model that holds the same item object.
                        // AvailableQuantities runs from 1 to MaxQuantity: a MaxQuantity of 4 gives
                        // [1,2,3,4], and 0 or null gives an empty array. If the bag has no Items
                        // list, BagItems becomes null.
                        BagItems = value?.Items?.Select(i => new ShoppingBagItemViewModel
                        {
                            BagItem = i,
                            Editing = false,
                            SelectedOptionNumber = i?.OptionNo,
                            SelectedQuantity = i?.Quantity ?? 0,
                            AvailableQuantities = Enumerable.Range(1, i?.MaxQuantity ?? 0).ToArray(),
                            AvailableOptions = null,
                            Currency = clientSession?.ContentConfig?.Currency?.Symbol
                        }).ToList<IShoppingBagItemViewModel>();

                        // Any multibuy discount above zero turns the flag on.
                        HasMultibuyDiscount = value.MultiBuyDiscount > 0;
                        // Sold-out lines are left out of the quantity total, with the status
                        // compared case-insensitively. Example: quantities 2 (in stock), 1
                        // ("SoldOut") and 3 give ItemQtyCount 5 and ItemCount 3.
                        ItemQtyCount = value.Items?.Where(bi => bi.StockStatus?.ToLower() != "soldout")?.Sum(bi => bi.Quantity) ?? 0;
                        ItemCount = value.Items?.Count ?? 0;
                        IsBagFull = value.IsShoppingBagFull;
                        // Runs after ItemCount is set, because the ad cell condition reads
                        // IsBagEmpty.
                        BuildTableViewItems();

                        // invalidBag is consumed here, so each flagged bag produces exactly one
                        // "RebuildBag" notification in place of the normal SessionBag one.
                        if (invalidBag)
                        {
                            invalidBag = false;
                            Raise("RebuildBag");
                        }
                        else
                        {
                            Raise(nameof(SessionBag));

                            // When UseValidity is true, recommendations load only on the valid-bag
                            // path.
                            if (ShowRecs && UseValidity)
                            {
                                _ = GetIntelRecs().ConfigureAwait(false);
                            }
                        }

                        // When UseValidity is false, recommendations load on every assignment
                        // whatever the value of invalidBag. Both calls are fire-and-forget.
                        if (!UseValidity && ShowRecs)
                        {
                            _ = GetIntelRecs().ConfigureAwait(false);
                        }

                        // The banner reloads on every non-null assignment, without being awaited.
                        _ = LoadMonetateBanner().ConfigureAwait(false);
                    }
                }
                catch (NullReferenceException ex)
                {
                    // Frame 1 is the code that assigned the bag, so the log names the caller whose
                    // bag data produced the null reference before the exception is rethrown.
                    var callingMethod = new System.Diagnostics.StackTrace()?.GetFrame(1)?.GetMethod();
                    var className = callingMethod?.ReflectedType?.Name;
                    AppCenterLoggingHelper.Instance.TrackEvent(nameof(ShoppingBagViewModel), ex.Message, null, $"{className}: {callingMethod?.Name}");
                    throw ex;
                }
            }
        }

        #endregion

        #region bag display logic
        /// <summary>
        /// Returns false for international sessions, for a null item, and when IsDiscount is not
        /// true.
        /// </summary>
        public bool IsBrandedMarkdownEventItem(AppSavedItem savedItem)
        {
            return !_internationalService.IsInternational
                && savedItem?.IsDiscount == true;
        }

        /// <summary>
        /// Fetches recommendations only when the feature is enabled and the bag has items, so
        /// SessionBag and its Items must be non-null whenever the feature is on.
        /// </summary>
        public async Task GetIntelRecs()
        {
            if (clientSession.FeatureEnabled("IntelligentRecommendation") && SessionBag.Items.Count != 0)
            {
                List<MonetateProductFeed> monetateRecommendationFeedList = await
                    TaskRunner.RunSafe(IoCContainer.Current.Resolve<IMonetateService>().GetIntelRecs(MonetatePageType.shoppingBag));

                // A null feed, for example from a failed call absorbed by RunSafe, becomes an
                // empty list rather than null.
                IntelRecsItems = monetateRecommendationFeedList?.Select(monetateProductFeed => (IRecommendedItem)monetateProductFeed)?.ToList() ?? new List<IRecommendedItem>();
            }

            // Guarantees a non-null list even when the feature is off or the bag is empty, while
            // keeping any list already loaded.
            IntelRecsItems = IntelRecsItems ?? new List<IRecommendedItem>();
        }

        /// <summary>
        /// Requests the banner for the shopping bag page. A faulted request yields a null response
        /// instead of an exception.
        /// </summary>
        public async Task LoadMonetateBanner()
        {
            IMonetateService monetateService = IoCContainer.Current.Resolve<IMonetateService>();
            Task<MonetateBannerContentData> responseTask = monetateService.GetBannerContent(MonetatePageType.shoppingBag);
            await TaskRunner.RunSafe(responseTask);

            MonetateBannerContentData response = responseTask.IsCompleted && !responseTask.IsFaulted ? responseTask.Result : null;
            // The banner is replaced when the new response has an image URL, or when the current
            // banner had one. Example: the old banner has an image and the new response is null,
            // so BannerContent becomes null. With no old image and no new image, it stays
            // unchanged.
            if (response?.imageURL?.IsNullOrEmpty() == false || BannerContent?.imageURL != null)
            {
                BannerContent = response;
            }
        }

        /// <summary>
        /// Stored on the session rather than in this object, so any other code that reads the
        /// session sees the same flag. Without a current session the getter returns false and the
        /// setter does nothing and raises nothing.
        /// </summary>
        public bool BagUpdateInProgress
        {
            get => clientSession?.CurrentSession?.BagUpdateInProgress == true;
            set
            {
                if (clientSession?.CurrentSession != null)
                {
                    clientSession.CurrentSession.BagUpdateInProgress = value;
                    Raise(nameof(BagUpdateInProgress));
                }
            }
        }
        #endregion

        #region Public Method(s)
        /// <summary>
        /// The add-to-bag and session handlers depend on the subscribed flag, while the banner
        /// subscription depends only on its own token being null. Each can therefore be restored
        /// separately after UnsubscribeFromMessages.
        /// </summary>
        private void SubscribeToMessages()
        {
            if (!subscribed)
            {
                addItemToBagMessageToken = MessageHub.Current.Subscribe<AddToBagMessage>(AddItemToBagMessageReceived);
                clientSession.PropertyChanged += CurrentSession_PropertyChanged;
            }

            if (monetateBannerReloadMessageToken == null)
            {
                monetateBannerReloadMessageToken = MessageHub.Current.Subscribe<TelmeZo.Messages.ReloadBannerMessage>(ReloadBannerMessageReceived);
            }
        }

        /// <summary>
        /// Clearing each token to null lets a later SubscribeToMessages register again.
        /// </summary>
        private void UnsubscribeFromMessages()
        {
            if (addItemToBagMessageToken != null)
            {
                MessageHub.Current?.Unsubscribe<AddToBagMessage>(addItemToBagMessageToken);
                subscribed = false;
                addItemToBagMessageToken?.Dispose();
                addItemToBagMessageToken = null;
                clientSession.PropertyChanged -= CurrentSession_PropertyChanged;
            }

            if (monetateBannerReloadMessageToken != null)
            {
                MessageHub.Current?.Unsubscribe<FeaturesChangedMessage>(monetateBannerReloadMessageToken);
                monetateBannerReloadMessageToken?.Dispose();
                monetateBannerReloadMessageToken = null;
            }
        }

        public void SubcribeToAddToBag()
        {
            SubscribeToMessages();
        }

        /// <summary>
        /// Subscriptions are removed only when disposing is true.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnsubscribeFromMessages();
            }
        }
        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the body runs either when AppCookies changed
        /// with the rebuild flag set and a non-empty RPId, or for any property change at all while
        /// invalidBag is true.
        /// </summary>
        public async void CurrentSession_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            //When an appcookie has been rebuilt, and rpid is set, save the items and rebuild the bag for default token
            if (e.PropertyName == "AppCookies" && clientSession.AppCookies != null && clientSession.AppCookies.RebuildShoppingBag && !string.IsNullOrEmpty(clientSession.AppCookies.RPId) || invalidBag)
            {
                BagUpdateInProgress = true;
                // save the current items in local bag?
                List<AppSavedItem> savedItemsResult = await _trackingService.GetSavedItems();

                //rebuild bag incase the rpid or default token has changed through user login.
                SessionBag mergedSessionBagResult = await _orderService.MergeItemsToBagAsync(clientSession.AppCookies.PreviousShoppingBagId);

                // The rebuild flag is reset only after the merge returns, so a failure before this
                // point leaves it set and the welvalin cookie change merges again.
                await _trackingService?.ResetRebuildFlag();
                clientSession.AppCookies.RebuildShoppingBag = false;

                // SavedItems is assigned before SessionBag, so the table rebuild inside the
                // SessionBag setter already includes the refreshed saved items.
                SavedItems = savedItemsResult;
                SessionBag = mergedSessionBagResult;

                // Cleared only after the merged bag is in place, so gestures stay blocked for the
                // whole merge.
                BagUpdateInProgress = false;
            }
        }

        /// <summary>
        /// Loads the navigation used by the empty-bag department links; other app modes skip the
        /// request.
        /// </summary>
        public override async Task InitAsync()
        {
            if (DeviceDetail.Current.Client.AppMode == AppMode.NORMAL)
            {
                // Don't bother to get navigation for guest -- they never get here
                using (var busy = new Busy(this))
                {
                    var task = _catService.GetPrimaryNavigationAsync();
                    // RunSafe absorbs failures; a faulted request leaves the previous Navigation
                    // in place.
                    await TaskRunner.RunSafe(task);
                    if (task.IsCompleted && !task.IsFaulted)
                        Navigation = task.Result;
                }
            }
        }

        /// <summary>
        /// Sends no server request: the bag already built for the add-to-bag message is taken as
        /// the new SessionBag. A null or empty bag does nothing.
        /// </summary>
        public async Task AddPersonalisedItemToBag(SessionBag sessionBag, string department, string collection, SourceContextType source = SourceContextType.Other, IDictionary<string, string> localyticsAttributes = null, Action onComplete = null)
        {
            if (sessionBag?.Items?.Any() == true)
            {
                using (new Busy(this))
                {
                    BagUpdateInProgress = true;

                    // Update session bag immediately with the one from add to bag message
                    SessionBag = sessionBag;
                    if (SessionBag?.Items?.LastOrDefault()?.Description != null)
                    {
                        Analytics.AddCustomerProfile("Last Item Added To Bag", SessionBag.Items.Last().Description);
                        if (!string.IsNullOrEmpty(department) && !string.IsNullOrEmpty(collection))
                        {
                            Analytics.AddCustomerProfile("Last Department Added To Bag", department);
                            Analytics.AddCustomerProfile("Last Collection Added To Bag", collection);
                        }

                        // onComplete runs only when the last bag item has a description; otherwise
                        // the caller's callback is skipped.
                        onComplete?.Invoke();
                        foreach (var bagItem in sessionBag.Items)
                        {
                            Analytics.TrackEvent("Added To Bag Success", $"From {source.ToString()}", SessionBag.Items.LastOrDefault()?.ItemNumber ?? string.Empty);

                            // A caller-supplied dictionary is reused and emptied at the end of
                            // each pass, so the Add calls never meet keys from the previous pass.
                            // A dictionary that already holds one of these keys makes Add throw.
                            if (localyticsAttributes.IsNullOrEmpty())
                            {
                                localyticsAttributes = new Dictionary<string, string>();
                            }
                            localyticsAttributes.Add("Product ID", SessionBag.Items.LastOrDefault()?.ItemNumber);
                            localyticsAttributes.Add("Quantity", SessionBag.Items.LastOrDefault()?.Quantity.ToString());
                            localyticsAttributes.Add("Source", SessionBag.Items.LastOrDefault()?.ToString());
                            localyticsAttributes.Add("BrandName", "Blank");
                            localyticsAttributes.Add("Category", SessionBag.Items.LastOrDefault()?.ItemCategory ?? "Blank");
                            localyticsAttributes.Add("SubCategory", "Blank");

                            analyticsProvider.TagEvent(_firebaseStrings.AddToCart, "add_to_bag_gift", localyticsAttributes);
                            Analytics.TagEvent("pdp", "add_to_bag", localyticsAttributes);
                            Analytics.AddCustomerProfile("add_to_bag_gift", SessionBag.Items.LastOrDefault()?.ItemNumber?.RemoveDashesInItemCode() ?? "Blank");
                            localyticsAttributes.Clear();
                        }
                    }
                    BagUpdateInProgress = false;
                }
            }
        }

        /// <summary>
        /// Resets the discrepancy flags even when the list is null or empty, in which case nothing
        /// else happens.
        /// </summary>
        public async Task AddItemsToBag(IEnumerable<BagItem> bagItems, string department, string collection, SourceContextType source = SourceContextType.Other, IDictionary<string, string> localyticsAttributes = null, Action onComplete = null)
        {
            // Discrepancy flags are cleared on every user change, so the notification cells
            // disappear at the welvalin table build.
            ResetBagReconciledFlags();
            if (bagItems != null && bagItems.Count() > 0)
            {
                using (new Busy(this))
                {
                    BagUpdateInProgress = true;
                    // Validity is checked before the add. When the bag needs a rebuild, no add
                    // request is sent, and invalidBag stays set for the welvalin SessionBag
                    // assignment.
                    await CheckBagValidity();

                    if (!invalidBag)
                    {
                        // Sends the whole list in one request; the bag returned by the server
                        // replaces the local one.
                        SessionBag bagResult = await _orderService.AddItemsToBagAsync(bagItems.ToList());

                        // Only an explicit BagUpdateFailed of false counts as success. A null
                        // result goes to the cookie refresh path.
                        if (bagResult?.BagUpdateFailed == false)
                        {
                            SessionBag = bagResult;
                            // Finds the first bag line whose item number, with dashes removed,
                            // matches any added item. That line supplies the description and
                            // category used for every added item below.
                            var session_bagItem = SessionBag?.Items?.Where(sbi => bagItems.Any(bi => bi.ItemNumber.RemoveDashesInItemCode() == sbi.ItemNumber.RemoveDashesInItemCode())).FirstOrDefault();

                            if (session_bagItem?.Description != null)
                            {
                                Analytics.AddCustomerProfile("Last Item Added To Bag", session_bagItem.Description);
                                if (!string.IsNullOrEmpty(department) && !string.IsNullOrEmpty(collection))
                                {
                                    Analytics.AddCustomerProfile("Last Department Added To Bag", department);
                                    Analytics.AddCustomerProfile("Last Collection Added To Bag", collection);
                                }

                                foreach (BagItem bagItem in bagItems)
                                {
                                    Analytics.TrackEvent("Added To Bag Success", $"From {source.ToString()}", bagItem?.ItemNumber?.RemoveDashesInItemCode() ?? string.Empty);
                                    Analytics.SendBagItemAdditionToGA(bagItem, source.ToString());

                                    if (localyticsAttributes.IsNullOrEmpty())
                                    {
                                        localyticsAttributes = new Dictionary<string, string>();
                                    }

                                    // Upsell adds are left out of pixel tracking. The SKU joins
                                    // item number and option number with nothing between them, so
                                    // item "123" with option "07" gives "12307".
                                    if (source != SourceContextType.UpSell)
                                    {
                                        Analytics.PixelSearchTrack(new PixelTrackData(PixelTrackType.AddToCartEvent)
                                        {
                                            EventType = "click-add",
                                            GroupType = "cart",
                                            ProductID = bagItem?.ItemNumber ?? string.Empty,
                                            ProductSKU = $"{bagItem?.ItemNumber}{bagItem?.OptionNumber}",
                                            ProductName = session_bagItem?.Description ?? string.Empty
                                        });
                                    }
                                    localyticsAttributes.Add("Product ID", bagItem.ItemNumber.RemoveDashesInItemCode());
                                    localyticsAttributes.Add("Quantity", bagItem.Quantity.ToString());
                                    localyticsAttributes.Add("BrandName", "Blank");
                                    localyticsAttributes.Add("Category", session_bagItem?.ItemCategory ?? "Blank");
                                    localyticsAttributes.Add("SubCategory", "Blank");
                                    localyticsAttributes.Add("Source", source.ToString());

                                    Analytics.TagEvent("add_to_bag", "add_to_bag", localyticsAttributes);
                                    Analytics.TagEvent("product_page_category", "add_to_bag", localyticsAttributes);
                                    Analytics.AddCustomerProfile("add_to_bag", bagItem?.ItemNumber?.RemoveDashesInItemCode() ?? "Blank");
                                    localyticsAttributes.Clear();
                                }
                            }

                            // Runs on every successful add, even when no matching line with a
                            // description was found.
                            onComplete?.Invoke();
                        }
                        else
                        {
                            // On failure the application cookies are refreshed, and the bag is not
                            // reassigned.
                            await clientSession.UpdateApplicationCookies(echoIdentity: false);
                        }
                    }

                    BagUpdateInProgress = false;
                }
            }
        }

        public async Task AddCustomItemToBag(CustomItemModel customItemModel, string department, string collection, SourceContextType source = SourceContextType.Other, IDictionary<string, string> localyticsAttributes = null, Action onComplete = null)
        {
            ResetBagReconciledFlags();
            if (customItemModel != null)
            {
                using (new Busy(this))
                {
                    BagUpdateInProgress = true; // i.e no gestures on list (BagTableView)
                    await CheckBagValidity();

                    if (!invalidBag)
                    {
                        // The add result is discarded: the bag is fetched again, and the success
                        // check and the new SessionBag both come from that fetch.
                        SessionBag bagResult = await _orderService.AddCustomItemToBagAsync(customItemModel);
                        bagResult = await _orderService.GetBagAsync();

                        if (bagResult?.BagUpdateFailed == false)
                        {
                            SessionBag = bagResult;

                            if (SessionBag?.Items?.LastOrDefault()?.Description != null)
                            {
                                Analytics.AddCustomerProfile("Last Item Added To Bag", SessionBag.Items.Last().Description);
                                if (!string.IsNullOrEmpty(department) && !string.IsNullOrEmpty(collection))
                                {
                                    Analytics.AddCustomerProfile("Last Department Added To Bag", department);
                                    Analytics.AddCustomerProfile("Last Collection Added To Bag", collection);
                                }

                                // The callback runs only when the last bag item has a description.
                                onComplete?.Invoke();
                            }
                        }
                        else
                        {
                            await clientSession.UpdateApplicationCookies(echoIdentity: false);
                        }
                    }

                    // This loop runs whatever the outcome of the add, including when invalidBag
                    // skipped it. It tags every item in the current bag, not only the custom item.
                    if (SessionBag?.Items?.Any() == true)
                    {
                        foreach (var bagItem in SessionBag.Items)
                        {
                            Analytics.TrackEvent("Added To Bag Success", $"From {source.ToString()}", bagItem?.ItemNumber ?? string.Empty);

                            if (localyticsAttributes.IsNullOrEmpty())
                            {
                                localyticsAttributes = new Dictionary<string, string>();
                            }
                            localyticsAttributes.Add("Product ID", bagItem.ItemNumber.RemoveDashesInItemCode());
                            localyticsAttributes.Add("Quantity", bagItem.Quantity.ToString());
                            localyticsAttributes.Add("BrandName", "Blank");
                            localyticsAttributes.Add("Category", bagItem?.ItemCategory ?? "Blank");
                            localyticsAttributes.Add("SubCategory", "Blank");
                            localyticsAttributes.Add("Source", source.ToString());

                            Analytics.TagEvent("add_to_bag_custom_item", "add_to_bag_custom_item", localyticsAttributes);
                            Analytics.TagEvent("product_page_category", "add_to_bag", localyticsAttributes);
                            Analytics.AddCustomerProfile("add_to_bag_custom_item", bagItem?.ItemNumber?.RemoveDashesInItemCode() ?? "Blank");
                            localyticsAttributes.Clear();
                        }
                    }

                    BagUpdateInProgress = false; // enable gestures etc
                }
            }
        }

        /// <summary>
        /// Sends the size of the change as a positive number with a flag for its direction.
        /// Example: 2 to 5 sends 3 with true, and 5 to 2 sends 3 with false. An unchanged quantity
        /// sends 0 with false, and a null quantity sends nothing.
        /// </summary>
        private void SendQuantityChangeToGA(MobileShoppingBagItem bagItem, int? newvalue)
        {
            if (newvalue > bagItem.Quantity && newvalue != null)
            {
                Analytics.SendBagQuantityChangeToGA(bagItem, (int)(newvalue - bagItem.Quantity), true);
            }
            else if (newvalue != null)
            {
                Analytics.SendBagQuantityChangeToGA(bagItem, (int)(bagItem.Quantity - newvalue), false);
            }
        }

        public async Task UpdateItem(MobileShoppingBagItem bagItem, string option, int? quantity)
        {
            ResetBagReconciledFlags();
            using (new Busy(this))
            {
                BagUpdateInProgress = true;
                // The check only sets invalidBag for the following SessionBag assignment; the
                // update request is sent either way.
                await CheckBagValidity();

                SessionBag bagResult = await _orderService.UpdateBagItemAsync(bagItem.ItemID, quantity, option);

                if (bagResult?.BagUpdateFailed == false)
                {
                    // Both analytics calls compare against bagItem before SessionBag is replaced,
                    // so the old quantity is still the one on the passed item.
                    SendFirebaseEditItemEvents(bagItem, quantity, option);
                    SendQuantityChangeToGA(bagItem, quantity);
                    SessionBag = bagResult;
                }
                else
                {
                    // Cleared before RefreshSessionBag because that method fetches nothing while
                    // BagUpdateInProgress is true.
                    BagUpdateInProgress = false;
                    await RefreshSessionBag();
                }
                BagUpdateInProgress = false;
            }
        }

        /// <summary>
        /// Only quantity edits produce an event; nothing is sent when quantity is null, whatever
        /// option is given.
        /// </summary>
        public void SendFirebaseEditItemEvents(MobileShoppingBagItem bagItem, int? quantity, string option)
        {
            // If Quantity is available
            if (quantity.HasValue)
            {
                var eventParams = new Dictionary<object, object>();
                eventParams.Add("item_quantity_edit", quantity.ToString());
                eventParams.Add(_firebaseStrings.ItemId, bagItem.ItemNumber);
                eventParams.Add(_firebaseStrings.ItemName, bagItem.Description);
                analyticsProvider.SendEventToFirebase("shoppingbag", eventParams);
            }
        }

        public async Task RemoveItemFromBag(int lineItemId, SourceContextType source = SourceContextType.Other)
        {
            ResetBagReconciledFlags();
            using (new Busy(this))
            {
                BagUpdateInProgress = true;
                await CheckBagValidity();
                // save the current items in local bag, message is origin item and item num
                SavedItems = await _trackingService.GetSavedItems();

                // The view model is captured before the delete, so the analytics and the
                // notification can still name the item after the bag is replaced.
                var itemToDelete = BagItems.FirstOrDefault(bi => bi.BagItem.ItemID == lineItemId);
                SessionBag bagResult = await _orderService.DeleteBagItemNumberAsync(lineItemId);

                if (bagResult?.BagUpdateFailed == false)
                {
                    SessionBag = bagResult;

                    // Removal analytics are not sent for the MoveFromSave source.
                    if (source != SourceContextType.MoveFromSave)
                    {
                        var bagAttributes = new Dictionary<string, string>
                        {
                            { "Item ID", itemToDelete?.BagItem?.ItemNumber  }
                        };
                        Analytics.TagEvent("Remove From Bag", "Remove From Bag", bagAttributes);
                        Analytics.SendBagItemRemovalToGA(itemToDelete?.BagItem);
                    }

                    BagUpdateInProgress = false;

                    analyticsProvider.SendEventToFirebase(_firebaseStrings.RemoveFromCart, itemToDelete, null);
                    // The alert prefers the alternative description and falls back to the plain
                    // one.
                    MessageHub.Current.PublishAsync<NotificationAlertBoxMessage>(new NotificationAlertBoxMessage(NotificationMessagePosition.Position_Top, itemToDelete?.BagItem?.AlternativeDescription ?? itemToDelete?.BagItem?.Description, NotificationMessageAction.RemovedFromBag));
                }
                else
                {
                    BagUpdateInProgress = false;
                    // Marking the bag invalid makes the welvalin SessionBag assignment raise
                    // "RebuildBag".
                    invalidBag = true;
                    //message = lineItemId, no point in saving rp lookup
                    await clientSession.UpdateApplicationCookies(echoIdentity: false);
                }
            }
        }

        /// <summary>
        /// Runs without Busy or BagUpdateInProgress, and saves the item whether or not the validity
        /// check flagged the bag.
        /// </summary>
        public async Task AddToSavedForLater(MobileShoppingBagItem item)
        {
            ResetBagReconciledFlags();
            await CheckBagValidity();

            //2. update the response(local bag), this whould add the new properties onto the bag
            AppSavedItem savedItem = new AppSavedItem(item, clientSession);
            await _trackingService.UpsertItemEntry(savedItem);

            //3. and we can re-draw the page!
            List<AppSavedItem> resultingLocalSavedItems = await _trackingService.GetSavedItems();

            // Success means the returned list has an item number that was not in the previous
            // SavedItems. Example: before [A,B], after [A,B,C] counts as success. Saving an item
            // that is already saved gives [A,B] again and takes the failure path.
            if (resultingLocalSavedItems?.Select(r => r.ItemNumber).Except(SavedItems?.Select(si => si.ItemNumber) ?? Enumerable.Empty<string>()).Any() == true)
            {
                SavedItems = resultingLocalSavedItems;
                // Assigning the bag to itself reruns the setter, which rebuilds the cells with the
                // new saved list and clears any pending invalidBag.
                SessionBag = SessionBag;

                var bagAttributes = new Dictionary<string, string>
                {
                    { "Item ID", item.ItemID.ToString()  },
                    { "Option No", item.OptionNo }
                };
                Analytics.TagEvent("Added To Save For Later", "Added To Save For Later", bagAttributes);
                Analytics.TrackEvent("Shop Bag", "Save For Later", "Saved Item");
                MessageHub.Current.PublishAsync<NotificationAlertBoxMessage>(new NotificationAlertBoxMessage(NotificationMessagePosition.Position_Top, item?.AlternativeDescription ?? item.Description, NotificationMessageAction.SavedForLater));
            }
            else
            {
                // Flags the bag so that the next SessionBag assignment raises "RebuildBag" after
                // the cookies are refreshed.
                invalidBag = true;
                //message = lineItemId, no point in saving rp lookup
                await clientSession.UpdateApplicationCookies(echoIdentity: false);
            }
        }

        public async Task RemoveFromSavedForLater(AppSavedItem appSavedItem, NotificationMessageAction actionType = NotificationMessageAction.Removed)
        {
            ResetBagReconciledFlags();
            await CheckBagValidity();

            // Nothing is removed while the bag is flagged; only the cookies are refreshed.
            if (!invalidBag)
            {
                await _trackingService.RemoveItemEntry(new int[] { appSavedItem.ItemId });

                MessageHub.Current.PublishAsync<NotificationAlertBoxMessage>(new NotificationAlertBoxMessage(NotificationMessagePosition.Position_Top, appSavedItem.ItemDescription, actionType));

                SavedItems = await _trackingService.GetSavedItems();
                // The table is rebuilt directly because SessionBag is not reassigned on this path.
                BuildTableViewItems();

                var bagAttributes = new Dictionary<string, string>
                {
                    { "Item ID", appSavedItem.ItemNumber.ToString()  },
                    { "Option No", appSavedItem.OptionCode}
                };
                // Any action other than Removed is tagged as "Add to Bag".
                var removalMessage = actionType == NotificationMessageAction.Removed ? "Removed From Save For Later" : "Add to Bag";
                Analytics.TagEvent(removalMessage, removalMessage, bagAttributes);
                Analytics.TrackEvent("Shop Bag", "Save For Later", "Removed Item");
            }
            else
            {
                //message = lineItemId, no point in saving rp lookup
                await clientSession.UpdateApplicationCookies(echoIdentity: false);
            }
        }

        /// <summary>
        /// Does not add the item itself: it publishes an add-to-bag message with quantity 1 and the
        /// MoveFromSave source, which AddItemToBagMessageReceived handles while it is subscribed.
        /// </summary>
        public void MoveSavedItemToBag(AppSavedItem appSavedItem)
        {
            ResetBagReconciledFlags();
            //Send message to recheck bag contents
            MessageHub.Current.PublishAsync<AddToBagMessage>(new AddToBagMessage(appSavedItem.ItemNumber, appSavedItem.OptionCode, true, 1, appSavedItem.LinkedItemNo, appSavedItem.LinkedOptionNo, SourceContextType.MoveFromSave, null, appSavedItem.ItemUrl));
        }

        /// <summary>
        /// Asks the tracking service for the application cookies and sets invalidBag from their
        /// rebuild flag. A null result leaves the bag valid.
        /// </summary>
        private async Task CheckBagValidity()
        {
            var checkValidityTask = _trackingService.GetApplicationsCookies();
            await TaskRunner.RunSafe(checkValidityTask);
            // if something goes wrong at the validity stage, assume that the bag has a descrepancy and trigger a rebuild

            if (checkValidityTask.IsCompleted && !checkValidityTask.IsFaulted)
                invalidBag = checkValidityTask.Result?.RebuildShoppingBag ?? false;
            else
                invalidBag = true;
        }

        public void NavigateToDepartmentLandingPage(int itemPosition)
        {
            string navigationUrl = GetNavigationUrlAt(itemPosition);
            // The URL always contains a slash because AbsolutePath starts with one, and the
            // substring keeps that slash. Example: "/shop/women" gives
            // "bag-drawer-empty-bag-/women-selected".
            Analytics.TrackEvent("Shopping Bag", "Select", "bag-drawer-empty-bag-" + navigationUrl.Substring(navigationUrl.LastIndexOf('/')) + "-selected");
            MessageHub.Current.PublishAsync<CategorySelectedMessage>(new CategorySelectedMessage(navigationUrl, null));
        }

        /// <summary>
        /// Navigation must already be loaded by InitAsync, and itemPosition must be a valid
        /// department index. Otherwise the indexing throws.
        /// </summary>
        public string GetNavigationUrlAt(int itemPosition)
        {
            string baseUri = _catService.BaseAddress.AbsolutePath;
            string url = Navigation.Departments[itemPosition]?.Url;

            return baseUri + url;
        }

        /// <summary>
        /// The position indexes the cell list, which can start with notification cells. Positions
        /// of cells that are not bag items resolve to null and do nothing.
        /// </summary>
        public void NavigateToProductPage(int itemPosition)
        {
            var bagItem = BagTableViewItems?.ElementAtOrDefault(itemPosition)?.BagItemViewModel?.BagItem;
            if (bagItem != null)
            {
                NavigateToProductPage(bagItem);
            }
        }

        public void NavigateToProductPage(AppSavedItem savedItem)
        {
            if (!string.IsNullOrEmpty(savedItem?.ItemNumber))
            {
                // Configurable product pages open by URL; all others open by item number. Both are
                // tagged with the SaveForLater source.
                if (clientSession.AppConfig.IsConfigurablePDP(savedItem.ItemUrl))
                {
                    MessageHub.Current.PublishAsync<ProductSelectedMessage>(new ProductSelectedMessage(savedItem.ItemUrl, SourceContextType.SaveForLater));
                }
                else
                {
                    ProductSelectedMessage productSelectedMessage = new ProductSelectedMessage(null, savedItem.ItemNumber, null, null, null, null, null, null, SourceContextType.SaveForLater);
                    MessageHub.Current.PublishAsync<ProductSelectedMessage>(productSelectedMessage);
                }
            }
        }

        public void NavigateToProductPage(MobileShoppingBagItem bagItem)
        {
            if (!string.IsNullOrEmpty(bagItem?.ItemNumber))
            {
                // Looks up the special-event flag by exact item number among the bag view models.
                // No match gives false.
                bool isSpecialEventItem = BagItems.FirstOrDefault(item => item.BagItem.ItemNumber.Equals(bagItem.ItemNumber))?.IsSpecialEventItem ?? false;

                if (clientSession.AppConfig.IsConfigurablePDP(bagItem.Url))
                {
                    // The URL branch does not pass the special-event flag on.
                    MessageHub.Current.PublishAsync<ProductSelectedMessage>(new ProductSelectedMessage(bagItem.Url, SourceContextType.SaveForLater));
                }
                else
                {
                    if (isSpecialEventItem)
                    {
                        // Go to the product page
                        MessageHub.Current.PublishAsync<ProductSelectedMessage>(new ProductSelectedMessage(null, bagItem.ItemNumber, null, null, null, null, null, null, SourceContextType.SaveForLater, isDiscountedItem: isSpecialEventItem));
                    }
                    else
                    {
                        ProductSelectedMessage productSelectedMessage = new ProductSelectedMessage(null, bagItem.ItemNumber, null, null, null, null, null, null, SourceContextType.SaveForLater);
                        MessageHub.Current.PublishAsync<ProductSelectedMessage>(productSelectedMessage);
                    }
                }
            }
        }
        /// <summary>
        /// - Returns a MobileShoppingBag item based on an the position paramter.
        /// - Returns null if the bagItems or bagItems count or position is out of index
        /// </summary>
        /// <param name="position">Index for a given IShoppingBagItemViewModel</param>
        /// <returns></returns>
        public MobileShoppingBagItem GetBagItemAtPosition(int position)
        {
            // Bounds are checked against BagItems but the item is read from SessionBag.Items. Both
            // are in the same order because BagItems is built from those items. A null BagItems
            // makes the comparison false and returns null.
            if (position >= 0 && position < BagItems?.Count())
            {
                return SessionBag?.Items?.ElementAtOrDefault(position);
            }

            return null;
        }

        /// <summary>
        /// Returns true, without fetching, when an update is already in progress or when the merge
        /// path runs. It returns false only after a plain fetch.
        /// </summary>
        public async Task<bool> RefreshSessionBag()
        {
            var cookiesSetSession = true;

            int itemsBeforeRefresh = SessionBag?.Items?.Count ?? 0;
            bool originalCall = false;
            // This guard stops nested refreshes: only a call that finds the flag clear does the
            // work and clears the flag again.
            if (!BagUpdateInProgress)
            {
                BagUpdateInProgress = true;
                originalCall = true;
                Task<List<AppSavedItem>> getShoppingItems = _trackingService?.GetSavedItems();
                SavedItems = await getShoppingItems;

                ApplicationCookies applicationCookies = await _trackingService?.GetApplicationsCookies();
                // Merges only when the server cookies ask for a rebuild and the session holds a
                // previous bag id. A null merge result becomes an empty bag.
                if ((applicationCookies?.RebuildShoppingBag ?? false) &&
                    !(clientSession?.AppCookies?.PreviousShoppingBagId.IsNullOrEmpty() ?? true))
                {
                    Task<SessionBag> fetchMergedBagResult = _orderService?.MergeItemsToBagAsync(ClientSession.Current.AppCookies.PreviousShoppingBagId);
                    SessionBag previousBag = await fetchMergedBagResult;
                    SessionBag = previousBag ?? new SessionBag();
                }
                else
                {
                    Task<SessionBag> getBagResult = _orderService?.GetBagAsync();
                    SessionBag bagResult = await getBagResult;
                    // A change in item count flags the bag. Example: 3 items before and 2 fetched
                    // sets invalidBag, so the assignment below raises "RebuildBag" and clears the
                    // flag again.
                    invalidBag = (bagResult?.Items?.Count ?? 0) != itemsBeforeRefresh;
                    // SavedItems is made non-null before the bag assignment so the table rebuild
                    // can list it.
                    SavedItems = SavedItems ?? new List<AppSavedItem>();
                    SessionBag = bagResult ?? new SessionBag();
                    cookiesSetSession = false;
                }
            }
            if (originalCall)
            {
                BagUpdateInProgress = false;
                originalCall = false;
            }
            return cookiesSetSession;
        }

        #endregion

        #region reload custom item
        /// <summary>
        /// Adds the lowercased currency code into each item's own attribute collection before
        /// sending, so the message's attributes are changed by this call.
        /// </summary>
        private void SendAdditionalBagItemsToFirebase(AddToBagMessage message)
        {
            if (message.BagItems != null)
            {
                foreach (var bagItem in message.BagItems)
                {
                    var eventParams = bagItem.Attributes;
                    eventParams.Add(_firebaseStrings.Currency, clientSession.ContentConfig.Currency.Code.ToLower());
                    analyticsProvider.SendEventToFirebase(_firebaseStrings.AddToCart, eventParams);
                }
            }
        }

        /// <summary>
        /// The full-bag message is always published first. IsBagFull reflects the most recent
        /// SessionBag assignment, not the item being added.
        /// </summary>
        private void AddItemToBagMessageReceived(AddToBagMessage message)
        {
            ResetBagReconciledFlags();
            SendAdditionalBagItemsToFirebase(message);

            MessageHub.Current.PublishAsync(new ShoppingBagFullMessage(IsBagFull));
            if (!IsBagFull)
            {
                // Personalised messages carry a finished bag, custom items go to their own
                // endpoint, and everything else goes through AddItemsToBag. The tasks are started
                // without being awaited, so their exceptions are not seen here.
                if (message.IsPersonalisedItem)
                {
                    AddPersonalisedItemToBag(message.SessionBag, message.Department, message.Collection, message.Source, message.LocalyticsAttributes, () =>
                    {
                        // The bag opens only after a completed add and only when the message asked
                        // for it.
                        if (message.OpenShoppingBag)
                        {
                            MessageHub.Current.PublishAsync<ShoppingBagMessage>(new ShoppingBagMessage(message.BagItems));
                        }
                    }).ConfigureAwait(false);
                }
                else if (message.CustomItemModel != null)
                {
                    AddCustomItemToBag(message.CustomItemModel, message.Department, message.Collection, message.Source, message.LocalyticsAttributes, () =>
                    {
                        if (message.OpenShoppingBag)
                        {
                            MessageHub.Current.PublishAsync<ShoppingBagMessage>(new ShoppingBagMessage(message.BagItems));
                        }
                    }).ConfigureAwait(false);
                }
                else
                {
                    AddItemsToBag(message.BagItems, message.Department, message.Collection, message.Source, message.LocalyticsAttributes, () =>
                    {
                        if (message.OpenShoppingBag)
                        {
                            MessageHub.Current.PublishAsync<ShoppingBagMessage>(new ShoppingBagMessage(message.BagItems));
                        }
                    }).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// async void, because the hub calls a void handler; an exception from the banner load is
        /// not returned to the publisher.
        /// </summary>
        private async void ReloadBannerMessageReceived(ReloadBannerMessage message)
        {
            await LoadMonetateBanner();
        }
        #endregion

        #region Analytics
        /// <summary>
        /// Reports the session's edit counters with a fixed "Close" status.
        /// </summary>
        public void AddLocalyticsWhenViewDisappears()
        {
            var bagAttribute = new Dictionary<string, string>
            {
                { "Size Updated", AnalyticsSizesUpdatedCount.ToString()  },
                { "Quantity Updated", AnalyticsQuantityUpdatedCount.ToString() },
                { "Removed", AnalyticsRemovedCount.ToString() },
                { "Status", "Close" }
            };
            Analytics.TagEvent("Shopping Bag", "Shopping Bag", bagAttribute);
        }

        /// <summary>
        /// Needs a non-null SessionBag, because both attributes read it directly.
        /// </summary>
        public void AddLocalyticsWhenInitializingWebView()
        {
            var beginCheckoutAttribute = new Dictionary<string, string>
            {
                { "TotalValue", SessionBag.FinalOrderValue.ToString()  },
                { "ItemCount", SessionBag.ItemCount.ToString() }
            };

            Analytics.TagEvent("Begin Checkout", "Checkout-Appeared", beginCheckoutAttribute);
        }

        public void AddLocalyticsWhenWebViewShouldStartLoad()
        {
            Analytics.TrackScreenName("Checkout Completed");
        }
        #endregion    

        /// <summary>
        /// Cells are ordered as follows: personalised notification, staff discrepancy, regular
        /// discrepancy, bag lines, recommendations, ad, then saved header, saved items and footer.
        /// Example: two bag lines, one of them personalised, recommendations on, saved-for-later on
        /// with one saved item, and no ad gives 7 cells.
        /// </summary>
        public void BuildTableViewItems()
        {
            lock (primarySynclock)
            {
                List<BagCellItem> bagTableViewItems = new List<BagCellItem>();
                var analyticsService = IoCContainer.Current.Resolve<IAnalyticsService>();

                if (BagItems?.Any(bi => (bi?.BagItem?.Personalisation) == "Y") == true)
                {
                    BagCellItem bagCellItem = new BagCellItem(BagCellType.CustomItemNotification);
                    bagCellItem.NotificationType = BagNotificationType.PersonalisedGift;
                    bagTableViewItems.Add(bagCellItem);
                    // Runs under the lock, and only when a personalised line exists.
                    SanitiseBagItems();
                }

                if (isStaffDescrepancy)
                {
                    BagCellItem bagCellItem = new BagCellItem(BagCellType.CustomItemNotification);
                    bagCellItem.NotificationType = BagNotificationType.StaffDescrepancy;
                    // A Firebase error event is sent on every build while a discrepancy flag stays
                    // set, not just once.
                    analyticsService.SendEventToFirebase("app_error", "error_type", "app_staff_bag_discrepancy");
                    bagTableViewItems.Add(bagCellItem);
                }

                if(isRegularDescrepancy)
                {
                    BagCellItem bagCellItem = new BagCellItem(BagCellType.CustomItemNotification);
                    bagCellItem.NotificationType = BagNotificationType.Descrepancy;
                    analyticsService.SendEventToFirebase("app_error", "error_type", "app_bag_discrepancy");
                    bagTableViewItems.Add(bagCellItem);
                }

                // The as cast gives a null view model for any other IShoppingBagItemViewModel
                // implementation.
                bagTableViewItems.AddRange(BagItems?.Select(bi => new BagCellItem(BagCellType.BagItem) { BagItemViewModel = bi as ShoppingBagItemViewModel }) ?? new List<BagCellItem>());
                if (clientSession.FeatureEnabled("IntelligentRecommendation"))
                {
                    bagTableViewItems.Add(new BagCellItem(BagCellType.Recommendations));
                }

                // The ad cell needs the feature, a loaded ad and a non-empty bag, so an ad that
                // loads later shows only at the welvalin build.
                if (clientSession.FeatureIncluded("OnScreenAdvertising") && GoogleAdLoaded == true && IsBagEmpty == false)
                {
                    bagTableViewItems.Add(new BagCellItem(BagCellType.GoogleAd));
                }

                if (clientSession.FeatureEnabled("SavedForLater"))
                {
                    bagTableViewItems.Add(new BagCellItem(BagCellType.SaveForLaterHeader));
                    // The header and footer are added even when the saved list is null or empty.
                    bagTableViewItems.AddRange(SavedItems?.Select(si => new BagCellItem(BagCellType.SavedItem) { SavedDataItem = si }) ?? new List<BagCellItem>());
                    bagTableViewItems.Add(new BagCellItem(BagCellType.SaveForLaterFooter));
                }

                BagTableViewItems = bagTableViewItems;
            }
        }

        /// <summary>
        /// Called at the start of each user-driven bag change, so the next table build drops the
        /// discrepancy cells.
        /// </summary>
        public void ResetBagReconciledFlags()
        {
            isStaffDescrepancy = false;
            isRegularDescrepancy = false;
        }

        /// <summary>
        /// Removes the personalisation fields whose name contains "image" (case-sensitive). The
        /// view models hold the same item objects as SessionBag.Items, so the session bag loses
        /// those fields too.
        /// </summary>
        private void SanitiseBagItems() =>
            bagItems
                .Where(p => p.BagItem?.PersonalisationFields?.Count > 0)
                .ToList()
                .ForEach(p =>
                    p.BagItem?.PersonalisationFields?
                        .RemoveAll(f => f.Field.Contains("image")));

        /// <summary>
        /// Decides whether the SessionBag setter loads recommendations only for valid bags (true,
        /// the default) or on every assignment (false).
        /// </summary>
        public bool UseValidity = true;
    }
}
