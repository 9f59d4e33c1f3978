/*
 * Keeps the list of products a shopper enters by item code on the quick shop screen and turns it
 * into one add-to-bag request. Each code is looked up through the catalogue service, first for
 * content and then for its options. A match lands in MatchingItemOptionInfo, and callers then
 * insert it into AllItemOptions at a position or at either end. Rows with item number "-1" stand
 * for empty or unknown entries and are kept apart from found items in the counts. InitAsync must
 * run before the other members, since it creates the Quickshop object and the notified list and
 * subscribes to retry and bag-full messages; Dispose drops those subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NGraphics;
using Newtonsoft.Json;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Messages.Quickshop;
using TelmeZo.Models;
using TelmeZo.Services.Interfaces;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using TinyMessenger;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TelmeZo.Enumerations;

namespace TelmeZo.ViewModels
{
    public class QuickshopViewModel : BaseViewModel
    {
        #region VARIABLES
        public const string PersonalisedItemText = "Sorry, custom made items cannot be purchased through quickshop. Please navigate to the product page, to customise your item and add to bag.";
        /// <summary>
        /// Keys are the item number followed by the option number, added by RequestNotifyMe and
        /// checked by CheckNotified; for example "123456" and "01" give "12345601". The list is
        /// null until InitAsync runs.
        /// </summary>
        public List<string> NotifiedItemNumbers;

        /// <summary>
        /// Created in InitAsync; holds the current match and the currency of the last successful
        /// option lookup.
        /// </summary>
        private Quickshop quickshop;
        private TinyMessageSubscriptionToken tryAgainMessageSubscriptionToken;
        private TinyMessageSubscriptionToken shoppingBagFullMessageToken;
        private bool findingProduct;
        private IAnalyticsService _analytics;
        /// <summary>
        /// Local fallback address, kept from the last RequestNotifyMe call and returned when the
        /// session has no usable address.
        /// </summary>
        private string notificationEmailAddress;
        private bool isPersonalisedItem;

        /// <summary>
        /// These fields are static, so every instance shares one image per icon, loaded on first
        /// use.
        /// </summary>
        private static IImage closeIconGreyImage;
        private static IImage closeIconImage;
        private static IImage closeIconWhiteImage;
        private static IImage searchIconGreyImage;
        private static IImage searchIconBlackImage;
        private static IImage tooltipArrowUpIconImage;

        #endregion

        #region PROPERTIES
        public int TotalItemCount => AllItemOptions.Count;

        /// <summary>
        /// Every row whose item number isn't "-1" counts as found, whether or not a size is chosen.
        /// With rows "123", "-1" and "456", this gives 2, UnknownItemCount gives 1 and
        /// TotalItemCount gives 3.
        /// </summary>
        public int FoundItemCount => AllItemOptions.Count(i => i.ItemNumber != ErrorProductCode);

        public int UnknownItemCount => AllItemOptions.Count(i => i.ItemNumber == ErrorProductCode);

        public bool HasEmptyItem => AllItemOptions.Count(i => i.ItemNumber == ErrorProductCode) > 0;

        public bool HasItems => AllItemOptions.Count > 0;

        /// <summary>
        /// The two tests are separate, so the found row and the row that isn't coming soon can be
        /// different rows.
        /// </summary>
        public bool HasFoundItems => FoundItemCount > 0 && (AllItemOptions?.Any(i => !i.IsComingSoon) == true);

        /// <summary>
        /// Only found rows count toward the limit. With MaxItems at 10, ten found rows plus one
        /// "-1" placeholder still reads as reached.
        /// </summary>
        public bool MaximumReached => FoundItemCount == MaxItems;

        /// <summary>
        /// Placeholder rows are skipped, so this is true only when a found row has no size chosen.
        /// </summary>
        public bool HasItemsWithoutSelectedSize => AllItemOptions.Any(o => o.ItemNumber != ErrorProductCode && o.SelectedOption == null);

        public bool ShoppingBagFull { get; private set; }

        public string ErrorProductCode { get; } = "-1";

        public int MaxItems { get; set; } = 10;

        /// <summary>
        /// Gives the index of the first found row with no size, or -1 when no such row exists.
        /// </summary>
        public int FirstItemWithoutSelectedSize => AllItemOptions.IndexOf(AllItemOptions.Where(o => o.ItemNumber != ErrorProductCode && o.SelectedOption == null).FirstOrDefault());

        /// <summary>
        /// Set from a RetryItemMessage; it stays empty until one arrives.
        /// </summary>
        public string RetryItemCode { get; private set; } = string.Empty;

        public ObservableCollection<ItemOptionInfo> AllItemOptions { get; } = new ObservableCollection<ItemOptionInfo>();

        public string NotificationEmailAddress
        {
            get
            {
                var clientSession = IoCContainer.Current.Resolve<IClientSession>();

                // The session address is used only when the session cookies carry a first name and
                // the address itself is non-empty. In every other case, for example a session with
                // an address but no first name, the locally stored value from the setter is
                // returned.
                if (string.IsNullOrEmpty(string.IsNullOrEmpty(clientSession.AppCookies.FirstName) ? null : clientSession.NotificationEmailAddress))
                {
                    return notificationEmailAddress;
                }

                return clientSession.NotificationEmailAddress;
            }

            set => notificationEmailAddress = value;
        }

        public bool IsPersonalisedItem
        {
            get => isPersonalisedItem;
            set
            {
                // The check skips RaiseAndUpdate when the value is unchanged.
                if (IsPersonalisedItem != value)
                {
                    RaiseAndUpdate(ref isPersonalisedItem, value, nameof(IsPersonalisedItem));
                }
            }
        }

        public ItemOptionInfo MatchingItemOptionInfo
        {
            // Stored on the Quickshop object, so QuickShop must have been set by InitAsync before
            // this is read or written.
            get => QuickShop.MatchingItemOptionInfo;
            set
            {
                QuickShop.MatchingItemOptionInfo = value;
                Raise(nameof(MatchingItemOptionInfo));
            }
        }

        public bool FindingProduct
        {
            get => findingProduct;
            set => RaiseAndUpdate(ref findingProduct, value, nameof(FindingProduct));
        }

        public Quickshop QuickShop
        {
            get => quickshop;
            private set => RaiseAndUpdate(ref quickshop, value, nameof(QuickShop));
        }

        [JsonIgnore]
        public IImage CloseIconGrey => CloseIconGreyImage();

        [JsonIgnore]
        public IImage CloseIconImage => CloseIconImageImage();

        [JsonIgnore]
        public IImage CloseIconWhite => CloseIconWhiteImage();

        [JsonIgnore]
        public IImage SearchIconGrey => SearchIconGreyImage();

        [JsonIgnore]
        public IImage SearchIconBlackImage => SearchIconBlackImageImage();

        [JsonIgnore]
        public IImage TooltipArrowUp => TooltipArrowUpIconImage();

        #endregion

        /// <summary>
        /// Sets the screen names used for tracking, and resolves the analytics service once for the
        /// Firebase removal events.
        /// </summary>
        public QuickshopViewModel()
        {
            ScreenName = "QuickShop";
            PixelScreenName = "quickshop";
            _analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
        }

        /// <summary>
        /// Each call builds a fresh Quickshop and notified list. Subscriptions are made only when
        /// no token is held, so calling this again doesn't subscribe twice.
        /// </summary>
        public override Task InitAsync()
        {
            QuickShop = new Quickshop();
            SubscribeToMessages();
            NotifiedItemNumbers = new List<string>();
            return base.InitAsync();
        }

        /// <summary>
        /// Gets content from the itemCode and sets the MatchingItemOptionInfo.
        /// </summary>
        /// <param name="itemCode">Item code.</param>
        public async Task GetContentFromItemCodeAsync(string itemCode)
        {
            // Dashes are stripped and null becomes empty, so "123-456" is looked up as "123456".
            itemCode = itemCode?.Replace("-", string.Empty) ?? string.Empty;

            // No lookup is made once ten found items are listed; the match is cleared and the
            // MaximumReached change notification is raised, so the view can react.
            if (MaximumReached)
            {
                // Writing through QuickShop skips the MatchingItemOptionInfo change notification
                // that the property setter raises.
                QuickShop.MatchingItemOptionInfo = null;
                Raise("MaximumReached");
                return;
            }

            using (new Busy(this))
            {
                FindingProduct = true;
                Content itemContent = default(Content);
                var catalogueService = IoCContainer.Current.Resolve<ICatalogueService>();

                var itemLookUpTask = catalogueService.GetContentFromItemCodeAsync(itemCode);
                // The task's own state is checked after RunSafe, so a faulted or cancelled lookup
                // leaves itemContent null and takes the failed branch instead of reading Result.
                await TaskRunner.RunSafe(itemLookUpTask);
                if (itemLookUpTask.IsCompleted && !itemLookUpTask.IsFaulted && !itemLookUpTask.IsCanceled)
                {
                    itemContent = itemLookUpTask.Result;
                }

                // Content found but not marked "Y" goes on to the option lookup; content marked
                // "Y" (custom made) is refused below and clears MatchingItemOptionInfo.
                if (itemContent != null && itemContent.Style?.Personalisation != "Y")
                {
                    var itemTask = catalogueService.GetItemOptionsFromItemCodeAsync(itemCode);
                    await TaskRunner.RunSafe(itemTask);
                    if (itemTask.IsCompleted && !itemTask.IsFaulted && !itemTask.IsCanceled)
                    {
                        // A completed task with a null result still clears the match and the
                        // currency and is tracked as a success.
                        MatchingItemOptionInfo = itemTask.Result?.ItemOptionInfo;
                        QuickShop.Currency = itemTask.Result?.Currency;
                        Analytics.TrackEvent("Quickshop", "Item Lookup", "quickshop-product-lookup-successful");
                    }
                    else
                    {
                        MatchingItemOptionInfo = null;
                        Analytics.TrackEvent("Quickshop", "Item Lookup", "quickshop-product-lookup-failed");

                    }
                }
                else if (itemContent?.Style?.Personalisation == "Y")
                {
                    // Flags the refusal for the view. The match is cleared through QuickShop, so
                    // no MatchingItemOptionInfo change is raised here.
                    IsPersonalisedItem = true;
                    QuickShop.MatchingItemOptionInfo = null;
                    Analytics.TrackEvent("Quickshop", "Item Lookup", "quickshop-product-lookup-personalised-item");
                }
                else
                {
                    MatchingItemOptionInfo = null;
                    Analytics.TrackEvent("Quickshop", "Item Lookup", "quickshop-product-lookup-failed");
                }

                FindingProduct = false;
            }
        }

        /// <summary>
        /// Returns false only when a real code yields no match, and then the list is left
        /// unchanged. The "-1" code inserts a placeholder without any lookup. After an insert at
        /// position, which must be between 0 and Count or Insert throws, a new placeholder is added
        /// if needed and the counts are raised.
        /// </summary>
        public async Task<bool> FindAndUpdateContentAt(int position, string itemCode)
        {
            if (itemCode != ErrorProductCode)
            {
                await GetContentFromItemCodeAsync(itemCode);
                // MatchingItemOptionInfo is null when the lookup failed, was refused or the limit
                // was reached, so nothing is inserted then.
                if (MatchingItemOptionInfo != null)
                {
                    AllItemOptions.Insert(position, MatchingItemOptionInfo);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // The literal is the same value as ErrorProductCode.
                AllItemOptions.Insert(position, new ItemOptionInfo { ItemNumber = "-1" });
            }
            AddNewEmptyItemOptionWithChecks();
            RaiseCountProperties();

            return true;
        }

        /// <summary>
        /// Adds a placeholder only when none exists and found rows are under the limit, so repeated
        /// calls leave a single empty row.
        /// </summary>
        public void AddNewEmptyItemOptionWithChecks()
        {
            if (!HasEmptyItem && !MaximumReached)
            {
                AddNewEmptyItemOption();
            }
        }

        /// <summary>
        /// The limit is checked against found rows only. With 10 found and MaxItems at 10, this
        /// returns false and the list is unchanged, even for a placeholder. addInReverseOrder puts
        /// the new row at the top instead of the bottom.
        /// </summary>
        public bool AddItemOption(ItemOptionInfo itemOptionInfo, bool addInReverseOrder = false)
        {
            if (FoundItemCount >= MaxItems)
            {
                return false;
            }

            if (addInReverseOrder)
            {
                AllItemOptions.Insert(0, itemOptionInfo);
            }
            else
            {
                AllItemOptions.Add(itemOptionInfo);
            }
            RaiseCountProperties();
            return true;
        }

        public void AddNewEmptyItemOption()
        {
            var emptyItemOptionInfo = new ItemOptionInfo { ItemNumber = ErrorProductCode };
            AddItemOption(emptyItemOptionInfo);
        }

        /// <summary>
        /// An out-of-range position gives null instead of throwing.
        /// </summary>
        public ItemOptionInfo GetItemAtPosition(int position)
        {
            return AllItemOptions.ElementAtOrDefault(position);
        }

        public void UpdateItemOptionSelectedOption(int position, ItemInfoOption updatedOption)
        {
            // Unlike GetItemAtPosition, an out-of-range position throws here.
            AllItemOptions[position].SelectedOption = updatedOption;
        }

        public void RemoveFromItemOptionsAt(int position, bool isTabletSource = false)
        {
            // Read before RemoveAt so the removed item's number can go into the Firebase event;
            // RemoveAt still throws for a bad position.
            var removedItem = AllItemOptions.ElementAtOrDefault(position);
            AllItemOptions.RemoveAt(position);
            _analytics.SendEventToFirebase("quick_shop", "quick_shop_remove", removedItem?.ItemNumber);
            // On a tablet, a placeholder is put back when none remains and the limit isn't
            // reached.
            if (isTabletSource && !HasEmptyItem && !MaximumReached)
            {
                AddNewEmptyItemOption();
            }
            RaiseCountProperties();
        }

        /// <summary>
        /// Builds one BagItem with quantity 1 for each found row that isn't coming soon, and
        /// publishes them in a single AddToBagMessage. It returns false without publishing when
        /// nothing qualifies. The rows themselves are not removed here.
        /// </summary>
        public bool AddItemsToShoppingBagTask()
        {
            var isTablet = DeviceDetail.Current.Client.AppMode == AppMode.Tablet;
            using (new Busy(this))
            {
                // Add all valid items to list
                var bagItems = AllItemOptions
                                    .Where(o => o.ItemNumber != ErrorProductCode && !o.SelectedOption.Stock.Status.Contains("ComingSoon"))
                                    .Select(o => new BagItem
                                    {
                                        ItemNumber = o.ItemNumber,
                                        OptionNumber = o.SelectedOption.OptionNumber,
                                        Quantity = 1
                                    })
                                    .ToList();

                // Copies bagItems into new BagItem objects with the same item and option numbers
                // and quantity 1; these copies are what gets published.
                var validItems = bagItems.Where(o => o.ItemNumber != ErrorProductCode)
                                    .Select(o => new BagItem
                                    {
                                        ItemNumber = o.ItemNumber,
                                        OptionNumber = o.OptionNumber,
                                        Quantity = 1
                                    })
                                    .ToList();

                // Any empty list ends the method before publishing, and the using block still
                // disposes Busy on this early return.
                if (AllItemOptions.Count == 0 || validItems.Count == 0 || bagItems.Count == 0)
                {
                    return false;
                }

                // Fire and forget
                MessageHub.Current.PublishAsync(new AddToBagMessage(validItems, true, SourceContextType.QuickShop));
            }
            // In tablet mode, an empty list gets a placeholder row back.
            if (isTablet && AllItemOptions.Count == 0)
            {
                AddNewEmptyItemOptionWithChecks();
            }

            return AllItemOptions.Count == 0 || (isTablet && AllItemOptions.Count >= 1);
        }

        /// <summary>
        /// Adds the current match, or when there is none, a "-1" row that keeps the typed code as
        /// its StyleName. The result of AddItemOption is dropped, so at the limit nothing is added
        /// and the caller isn't told.
        /// </summary>
        public void UpdateMatchingItemOptionInfo(string itemCode, bool addInReverseOrder = false)
        {
            var itemOptionInfo = MatchingItemOptionInfo;
            if (itemOptionInfo == null) //Invalid item check
            {
                 itemOptionInfo = new ItemOptionInfo
                {
                    StyleName = itemCode,
                    ItemNumber = ErrorProductCode
                };
            }
            AddItemOption(itemOptionInfo, addInReverseOrder);
        }

        public void RemoveInvalidProductItem()
        {

            // Removes only the first "-1" row; when there is none, Remove is given null and
            // removes nothing. No count notifications are raised here.
            if (AllItemOptions != null)
            {
                var invalidItemOption = AllItemOptions.Where(x => x.ItemNumber == ErrorProductCode).FirstOrDefault();
                AllItemOptions.Remove(invalidItemOption);
            }


        }

        /// <summary>
        /// The key is recorded before publishing, so CheckNotified reports it straight away. The
        /// address passed in becomes the local fallback, but the request reads it back through the
        /// getter, which prefers the session address when the cookies carry a first name.
        /// </summary>
        public void RequestNotifyMe(string emailAddress, string itemNumber, string optionNumber)
        {
            NotifiedItemNumbers.Add(itemNumber + optionNumber);
            NotificationEmailAddress = emailAddress;

            var addNotificationRequest = new AddNotificationRequest
            {
                ItemNumber = itemNumber,
                OptionNumber = optionNumber,
                EmailAddress = NotificationEmailAddress
            };

            MessageHub.Current.PublishAsync(new AddNotificationMessage(addNotificationRequest));
        }

        public bool CheckNotified(string identifier) => NotifiedItemNumbers.Contains(identifier);

        private void SubscribeToMessages()
        {
            // The null-coalescing assignment keeps an existing token, so a second call doesn't
            // register a second handler.
            tryAgainMessageSubscriptionToken = tryAgainMessageSubscriptionToken ?? MessageHub.Current.Subscribe<RetryItemMessage>(TryAgainMessageReceived);
            shoppingBagFullMessageToken = shoppingBagFullMessageToken ?? MessageHub.Current.Subscribe<ShoppingBagFullMessage>(ShoppingBagFullMessageReceived);
        }

        private void UnsubscribeFromMessages()
        {
            // The tokens are nulled after disposal so a later InitAsync can subscribe again.
            tryAgainMessageSubscriptionToken?.Dispose();
            tryAgainMessageSubscriptionToken = null;

            shoppingBagFullMessageToken?.Dispose();
            shoppingBagFullMessageToken = null;
        }

        private void TryAgainMessageReceived(RetryItemMessage message)
        {
            RetryItemCode = message.ItemCode;
            Raise("RetryItemCode");
        }

        private void ShoppingBagFullMessageReceived(ShoppingBagFullMessage message)
        {
            // When the bag is not full, all rows are dropped, a tablet gets a fresh placeholder,
            // and the counts are raised. When it is full, only ShoppingBagFull is raised and the
            // rows stay.
            ShoppingBagFull = message.IsBagFull;
            if (!ShoppingBagFull)
            {
                AllItemOptions.Clear();
                if (DeviceDetail.Current.Client.AppMode == AppMode.Tablet)
                {
                    AddNewEmptyItemOptionWithChecks();
                }

                RaiseCountProperties();
            }
            else
            {
                Raise("ShoppingBagFull");
            }
        }

        /// <summary>
        /// HasEmptyItem and HasItemsWithoutSelectedSize are not raised here, even though they
        /// depend on the same list.
        /// </summary>
        private void RaiseCountProperties()
        {
            Raise("TotalItemCount");
            Raise("FoundItemCount");
            Raise("UnknownItemCount");
            Raise("HasItems");
            Raise("HasFoundItems");
            Raise("MaximumReached");
        }

        public void Dispose()
        {
            UnsubscribeFromMessages();
        }

        /// <summary>
        /// Resolves the SVG provider and loads a 14 by 14 dp image on the first call, then returns
        /// the cached image.
        /// </summary>
        private static IImage CloseIconGreyImage()
        {
            if (closeIconGreyImage == null)
            {
                closeIconGreyImage = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("CloseIconGrey", 14, 14, UnitType.Dp);
            }
            return closeIconGreyImage;
        }

        private static IImage CloseIconImageImage()
        {
            if (closeIconImage == null)
            {
                closeIconImage = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("CloseIcon", 14, 14, UnitType.Dp);
            }
            return closeIconImage;
        }

        private static IImage CloseIconWhiteImage()
        {
            if (closeIconWhiteImage == null)
            {
                // The white close icon is 18 by 18 dp, larger than the two other close icons at 14
                // by 14.
                closeIconWhiteImage = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("CloseIconWhite", 18, 18, UnitType.Dp);
            }
            return closeIconWhiteImage;
        }

        private static IImage SearchIconGreyImage()
        {
            if (searchIconGreyImage == null)
            {
                // Loaded at 18 by 18 dp on the first call, then cached in the static field.
                searchIconGreyImage = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("SearchIconGrey", 18, 18, UnitType.Dp);
            }
            return searchIconGreyImage;
        }

        private static IImage SearchIconBlackImageImage()
        {
            if (searchIconBlackImage == null)
            {
                searchIconBlackImage = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("SearchIconBlack", 18, 18, UnitType.Dp);
            }
            return searchIconBlackImage;
        }

        private static IImage TooltipArrowUpIconImage()
        {
            if (tooltipArrowUpIconImage == null)
            {
                // At 30 by 32 dp, this is the only icon here that isn't square.
                tooltipArrowUpIconImage = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("TooltipArrowUpIcon", 30, 32, UnitType.Dp);
            }
            return tooltipArrowUpIconImage;
        }
    }
}
