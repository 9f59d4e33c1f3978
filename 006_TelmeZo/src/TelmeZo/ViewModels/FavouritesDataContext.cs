/*
 * Keeps the visitor's favourites list in memory and mirrors adds and removes to the tracking
 * service through the ShoppingListViewModel base class. Changes are optimistic: the local list
 * changes first, and for product-page toggles the UI flag changes too. The server call follows,
 * and on failure both are rolled back and failure and error-alert messages are published.
 * Favourites is filled by the base GetShoppingList through SetShoppingList. The lookup methods
 * compare item numbers after RemoveDashesInItemCode to mark search results, product options and
 * colours as favourites, and the class also resyncs on login changes, records notify-me requests
 * and adds favourites to the bag.
 */
using System;
using System.Threading.Tasks;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Messages.Favourites;
using System.Collections.Generic;
using System.Linq;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Models;
using TelmeZo.Models.ShoppingList;
using TinyIoC;
using TinyMessenger;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Messages.Favourites;

namespace TelmeZo.ViewModels
{
    public class FavouritesDataContext : ShoppingListViewModel
    {
        #region Private Fields

        /// <summary>
        /// Set once the sign-in/register alert has been shown, and while it stays true
        /// CheckSignInRegisterAlert does not show it again.
        /// </summary>
        public bool hasShownSaveFavouritesAlertView;
        public bool hasSentFavouritesExceededNotificationGA;

        /// <summary>
        /// Token of the login-state subscription made in the constructor; it stays null when the
        /// Favourites feature is off.
        /// </summary>
        private TinyMessageSubscriptionToken LoginstateChangedMessage;
        #endregion

        #region Public Properties

        /// <summary>
        /// The loaded favourites list, null until a fetch succeeds; most methods here return early,
        /// return false or 0, or do nothing while it is null.
        /// </summary>
        public ShoppingListResult Favourites { get; set; }

        #endregion

        #region Private Properties

        /// <summary>
        /// Item and option pairs the visitor has asked to be notified about for this instance;
        /// AddToNotifiedList keeps it free of duplicates.
        /// </summary>
        private List<KeyValuePair<string, string>> NotifiedItems { get; set; }

        #endregion

        #region Abstract / Overridden Methods

        /// <summary>
        /// Tells the base class which list type to use in its fetch, add and remove calls.
        /// </summary>
        protected override ShoppingListType ShoppingListType => ShoppingListType.Favourites;

        #endregion

        #region Deep Links

        public bool IsFromBranch;

        #endregion

        #region Ctor

        public FavouritesDataContext()
        {
            // Login changes trigger a resync only when the Favourites feature is on; a null
            // session counts as off because null == true is false.
            if (ClientSession.Current?.FeatureEnabled("Favourites") == true)
                LoginstateChangedMessage = MessageHub.Current.Subscribe<LoginStateChangeMessage>(LoginStateChange);

            NotifiedItems = new List<KeyValuePair<string, string>>();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Lifted nullable comparison: with 50 items and a limit of 50 it returns true, and when
        /// Favourites or its items are null it returns false, so a missing list never blocks an
        /// add.
        /// </summary>
        public bool CheckFavouritesHasExceeded()
        {
            return Favourites?.ShoppingListItems?.Count >= Favourites?.MaximumLimit;
        }

        /// <summary>
        /// revertAddAction undoes the caller's UI change and runs when no list is loaded or the
        /// server call fails; if Favourites.AddToShoppingList returns false, nothing is sent and
        /// nothing is reverted.
        /// </summary>
        public async Task AddFavourite(ShoppingListItem item, SourceContextType sourceContextType, Action revertAddAction)
        {
            // May publish the sign-in/register alert for anonymous visitors; the add carries on
            // either way.
            CheckSignInRegisterAlert(sourceContextType);

            // Loads the list only while ActiveShoppingList is 0, so the item gets a real list id
            // on the welvalin line.
            await InitialiseShoppingList();

            item.ListId = ActiveShoppingList;
            // The item number is normalised before it is stored locally and sent, matching how the
            // lookups in this class compare numbers.
            item.ItemNumber = item.ItemNumber.RemoveDashesInItemCode();

            // Still null after InitialiseShoppingList means no list could be loaded, so only the
            // caller's UI change is undone.
            if (Favourites == null)
            {
                revertAddAction?.Invoke();
                return;
            }

            // The local add comes first, and its result decides whether the server is called at
            // all.
            if (Favourites.AddToShoppingList(item))
            {
                // Counts as success only when the base call completes without fault and the result
                // reports IsSuccessful.
                if (await AddToShoppingList(item.ItemNumber, item.OptionCode, ActiveShoppingList))
                {
                    var dictionary1 = new Dictionary<string, string>
                    {
                        { "ItemNumber", item?.ItemNumber ?? "" },
                        { "ItemDesc", item?.ItemDescription ?? "" }
                    };

                    Analytics.TagEvent("Favourites", "Add To Favourites", dictionary1);

                    var analyticsDict = new Dictionary<string, string>
                    {
                        { "ItemNumber", GetItemNumberForLocalyticsEvent(item) },
                        { "BrandName", GetBrandNameForLocalyticsEvent()},
                        { "Category", GetCategoryForLocalyticsEvent() },
                        { "SubCategory", GetSubCategoryForLocalytics() },
                        { "FavouritesCount", GetCurrentFavouritesCount(Favourites)}
                    };

                    // A second analytics event goes through the IAnalytics instance resolved from
                    // TinyIoC, and its count is taken after the local add.
                    TinyIoCContainer.Current.Resolve<IAnalytics>()
                                    .TagEvent("Favourites", "Added To Favourites", analyticsDict);

                    // The count already includes the new item, so a list of 4 is published as 5.
                    var shoppingListUpdatedMessage = new ShoppingListUpdatedMessage(Favourites.ShoppingListItems.Count, sourceContextType);
                    MessageHub.Current.PublishAsync(shoppingListUpdatedMessage);

                    Analytics.TrackEvent("Favourites", "Add To Favourites", sourceContextType.ToString());
                    Analytics.AddCustomerProfile("Add To Favourites", item?.ItemNumber);
                    Analytics.AddCustomerProfile("Favourites Count", Favourites?.ShoppingListItems?.Count ?? 0);
                }
                else
                {
                    // Rolls back the optimistic local add with the same normalised item number and
                    // list id.
                    Favourites.RemoveToShoppingList(item.ItemNumber, item.OptionCode, ActiveShoppingList);
                    revertAddAction?.Invoke();

                    var failureMessage = new UpdatingFavouritesFailedMessage(item.ItemNumber, item.OptionCode, UpdatingFavouritesFailedMessage.UpdateFavourtiesType.AddToFavourites);
                    MessageHub.Current.PublishAsync(failureMessage);
                    MessageHub.Current.PublishAsync(new DisplayAlertMessage
                    {
                        AlertType = AlertType.Error,
                    });

                    Analytics.TrackEvent("Favourites", "Error Adding To Favourites", sourceContextType.ToString());
                }
            }
        }

        /// <summary>
        /// Returns BlankValue when the item exists but its number is null or empty, otherwise the
        /// item number as it is, which is null when item is null.
        /// </summary>
        public string GetItemNumberForLocalyticsEvent(ShoppingListItem item)
        {
            return  item != null && item.ItemNumber.IsNullOrEmpty() ? WelvalinGenConstants.BlankValue : item?.ItemNumber;
        }

        /// <summary>
        /// Brand, category and sub-category fields always get the literal "Blank"; nothing is
        /// looked up.
        /// </summary>
        public string GetBrandNameForLocalyticsEvent()
        {
            return "Blank";
        }

        public string GetCategoryForLocalyticsEvent()
        {
            return "Blank";
        }

        public string GetSubCategoryForLocalytics()
        {
            return "Blank";
        }

        /// <summary>
        /// Returns BlankValue for a missing or empty list, otherwise the count as text, so 3 items
        /// give "3".
        /// </summary>
        public string GetCurrentFavouritesCount(ShoppingListResult favourites)
        {
            if(favourites == null || favourites.ShoppingListItems == null ||  favourites.ShoppingListItems.Count == 0)
                return WelvalinGenConstants.BlankValue;

            return favourites?.ShoppingListItems?.Count.ToString();
        }

        /// <summary>
        /// Works like AddFavourite in reverse: it removes locally, then on the server, and re-adds
        /// locally and calls revertRemoveAction if the server fails. A loading spinner is shown for
        /// the whole call and hidden on each return path.
        /// </summary>
        public async Task RemoveFavourite(string itemNumber, string optionCode, SourceContextType sourceContextType = SourceContextType.FavouritesPage, Action revertRemoveAction = null)
        {
            CheckSignInRegisterAlert(sourceContextType);

            await InitialiseShoppingList();

            MessageHub.Current.PublishAsync(new DisplayLoadingSpinnerMessage(true));

            // The local removal uses the normalised number, while the failure message carries
            // itemNumber as it was passed in.
            var itemNumberWithoutDashes = itemNumber.RemoveDashesInItemCode();

            if (Favourites == null || Favourites.ShoppingListItems == null)
            {
                MessageHub.Current.PublishAsync(new DisplayLoadingSpinnerMessage(false));
                return;
            }

            List<ShoppingListItem> valid = null;
            List<ShoppingListItem> invalid = null;

            Favourites.SeparateOutInvalidItems(ActiveShoppingList, out valid, out invalid);

            invalid.FindIndex(i => i.ItemNumber.Equals(itemNumber, StringComparison.OrdinalIgnoreCase) && i.OptionCode == optionCode);

            // Returns the removed item, or null when nothing matched; in that case no server call
            // is made.
            var removedItem = Favourites.RemoveToShoppingList(itemNumberWithoutDashes, optionCode, ActiveShoppingList);
            if (removedItem == null)
            {
                MessageHub.Current.PublishAsync(new DisplayLoadingSpinnerMessage(false));
                return;
            }
            // Sends the removed item's own ItemNumber with optionCode and the active list id.
            if (await RemoveFromShoppingList(removedItem, optionCode, ActiveShoppingList))
            {
                var shoppingListUpdatedMessage = new ShoppingListUpdatedMessage(Favourites.ShoppingListItems.Count, sourceContextType);
                MessageHub.Current.PublishAsync(shoppingListUpdatedMessage);

                // Only removals made from the favourites page also publish
                // RemovedFromShoppingListMessage.
                if (sourceContextType == SourceContextType.FavouritesPage)
                    ItemRemovedFromFavouritesLandingPage(removedItem);

                Analytics.TrackEvent("Favourites", "Removed From Favourites", sourceContextType.ToString());

                var dictionary1 = new Dictionary<string, string>
                    {
                        { "ItemNumber", GetItemNumberForLocalyticsEvent(removedItem) },
                        { "BrandName", GetBrandNameForLocalyticsEvent()},
                        { "Category", GetCategoryForLocalyticsEvent() },
                        { "SubCategory", GetSubCategoryForLocalytics() },
                        { "FavouritesCount", GetCurrentFavouritesCount(Favourites)}
                    };

                TinyIoCContainer.Current.Resolve<IAnalytics>().TagEvent("Favourites", "Error Removing From Favourites", dictionary1);

                Analytics.TrackEvent("Favourites", "Remove from Favourites", sourceContextType.ToString());
                Analytics.AddCustomerProfile("Remove from Favourites", GetItemNumberForLocalyticsEvent(removedItem));
                Analytics.AddCustomerProfile("Favourites Count", Favourites?.ShoppingListItems?.Count ?? 0);
            }
            else
            {
                // Undoes the optimistic local removal.
                if (removedItem != null)
                    Favourites.AddToShoppingList(removedItem);

                revertRemoveAction?.Invoke();

                var failureMessage = new UpdatingFavouritesFailedMessage(itemNumber, optionCode, UpdatingFavouritesFailedMessage.UpdateFavourtiesType.RemoveFromFavourites);
                MessageHub.Current.PublishAsync(failureMessage);

                MessageHub.Current.PublishAsync(new DisplayAlertMessage
                {
                    AlertType = AlertType.Error
                });

                Analytics.TrackEvent("Favourites", "Error Removing From Favourites", sourceContextType.ToString());
            }

            // Hides the spinner after both the success and the failure branch.
            MessageHub.Current.PublishAsync(new DisplayLoadingSpinnerMessage(false));
        }

        private void ItemRemovedFromFavouritesLandingPage(ShoppingListItem item)
        {
            MessageHub.Current.PublishAsync(new RemovedFromShoppingListMessage(item));
        }

        /// <summary>
        /// Prompts only anonymous visitors, only outside the favourites page, and only until the
        /// alert has been shown once.
        /// </summary>
        private void CheckSignInRegisterAlert(SourceContextType sourceContextType)
        {
            if (sourceContextType != SourceContextType.FavouritesPage && hasShownSaveFavouritesAlertView == false && ClientSession.Current.IsAnonymous)
                DisplaySignInRegisterAlert(sourceContextType);
        }

        /// <summary>
        /// Publishes the alert, tracks it and sets the flag that stops further prompts.
        /// </summary>
        private void DisplaySignInRegisterAlert(SourceContextType sourceContextType)
        {
            MessageHub.Current.PublishAsync(new DisplayAlertMessage
            {
                AlertType = AlertType.SignInRegister
            });

            Analytics.TrackEvent("Favourites", "Sign In Alert Shown", sourceContextType.ToString());
            hasShownSaveFavouritesAlertView = true;
        }

        /// <summary>
        /// Called by the base GetShoppingList after a fetch that did not fault; a null result
        /// clears Favourites.
        /// </summary>
        protected override void SetShoppingList(ShoppingListResult shoppingListResult)
        {
            Favourites = shoppingListResult;
            // The first list is the active one; with no lists this is 0, which makes
            // InitialiseShoppingList fetch again welvalin time.
            ActiveShoppingList = Favourites?.ShoppingLists?.FirstOrDefault()?.ListId ?? 0;
        }

        /// <summary>
        /// Does nothing when no list is loaded, so existing flags on the results stay as they were.
        /// </summary>
        public void UpdateFavouritePropertyForPLP(SearchPaginationModel model)
        {
            if (this.Favourites != null && this.Favourites.ShoppingListItems != null)
            {
                foreach (SearchItem item in model.items)
                {
                    UpdateItemsFavouritePropertyForPLP(item);
                }
            }
        }

        /// <summary>
        /// Matches on the normalised item number only and ignores option codes: an item is a
        /// favourite if any favourite shares its number. Flags are reset to false first, so
        /// favourites that were removed get cleared.
        /// </summary>
        public void UpdateItemsFavouritePropertyForPLP(SearchItem item)
        {
            if (this.Favourites != null && this.Favourites.ShoppingListItems != null)
            {
                item.IsFavourite = false;

                var itemNumber = item.ItemNumber.RemoveDashesInItemCode();
                foreach (ShoppingListItem shoppingListItem in this.Favourites.ShoppingListItems)
                {
                    if (itemNumber == shoppingListItem.ItemNumber.RemoveDashesInItemCode())
                    {
                        item.IsFavourite = true;
                        break;
                    }
                }

                // Each colour variant is checked the same way, apart from its parent's result.
                foreach (SearchItem searchItem in item.Colours)
                {
                    searchItem.IsFavourite = false;

                    var colourItemNumber = searchItem.ItemNumber.RemoveDashesInItemCode();
                    foreach (ShoppingListItem shoppingListItem in this.Favourites.ShoppingListItems)
                    {
                        if (colourItemNumber == shoppingListItem.ItemNumber.RemoveDashesInItemCode())
                        {
                            searchItem.IsFavourite = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the search-result check, this needs both the normalised item number and the exact
        /// option code to match.
        /// </summary>
        public bool DoesExistInFavourites(string itemNumber, string optionCode)
        {
            if (this.Favourites != null && this.Favourites.ShoppingListItems != null)
            {
                var itemNumberWithoutDashes = itemNumber.RemoveDashesInItemCode();

                foreach (var item in this.Favourites.ShoppingListItems)
                {
                    var currentItemNumberWithoutDashes = item.ItemNumber.RemoveDashesInItemCode();

                    if (itemNumberWithoutDashes == currentItemNumberWithoutDashes && optionCode == item.OptionCode)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets IsFavourite on the options in each item-size group whose key matches a favourite's
        /// item number, using each matching favourite's option code to choose the options.
        /// </summary>
        public void UpdateFavouritePropertyForPDP(ProductPageDetailsViewModel model)
        {
            if (Favourites == null || Favourites.ShoppingListItems == null) return;

            // need to iterate over the dictionary here because the item number could have been searched for by a color item number rather than
            // the lead style item number, so we can't get it directly from the dictionary using a string.
            foreach (KeyValuePair<string, List<ItemInfoOption>> keyValuePair in model.ItemSizes)
            {
                List<ItemInfoOption> itemOptions;
                model.ItemSizes.TryGetValue(keyValuePair.Key, out itemOptions);

                if (itemOptions.IsNullOrEmpty())
                {
                    // couldn't match any option code, so don't bother searching further
                    return;
                }

                // Reset first so that options no longer in favourites are cleared.
                foreach (ItemInfoOption item in itemOptions)
                {
                    item.IsFavourite = false;
                }

                var itemNumberWithoutDashes = keyValuePair.Key.RemoveDashesInItemCode();
                // Several favourites can share an item number with different option codes, so the
                // loop checks all of them instead of stopping at the first.
                foreach (ShoppingListItem shoppingListItem in this.Favourites.ShoppingListItems)
                {
                    var currentItemNumberWithoutDashes = shoppingListItem.ItemNumber.RemoveDashesInItemCode();
                    if (currentItemNumberWithoutDashes == itemNumberWithoutDashes)
                    {
                        FindAndUpdateOptionCode(shoppingListItem.OptionCode, itemOptions);
                    }
                }
            }
        }

        /// <summary>
        /// Returns 0 when no list is loaded.
        /// </summary>
        public int MaximumLimit()
        {
            return this.Favourites?.MaximumLimit ?? 0;
        }

        /// <summary>
        /// Option code "-1" marks a favourite saved without an option, which is the code
        /// ToggleFavouriteWithNoCustomOptions sends.
        /// </summary>
        public void UpdateFavouritePropertyWhenNoOption(CustomColor color)
        {
            if (color == null || Favourites == null || Favourites.ShoppingListItems == null) return;

            color.IsFavouriteNoOption = false;

            foreach (ShoppingListItem shoppingListItem in Favourites.ShoppingListItems)
            {
                var itemNumberWithoutDashes = color.ItemNumber.RemoveDashesInItemCode();
                if (shoppingListItem.ItemNumber.RemoveDashesInItemCode() == itemNumberWithoutDashes 
                    && shoppingListItem.OptionCode == "-1")
                {
                    color.IsFavouriteNoOption = true;
                    return;
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Marks every option whose number equals optionCode by exact string comparison.
        /// </summary>
        private void FindAndUpdateOptionCode(string optionCode, List<ItemInfoOption> itemOptions)
        {
            foreach (ItemInfoOption option in itemOptions)
            {
                if (option.OptionNumber == optionCode)
                {
                    option.IsFavourite = true;
                }
            }
        }

        /// <summary>
        /// Adds one unit through AddToBagMessage unless the bag is full; the tracking event is sent
        /// even when the bag is full.
        /// </summary>
        public void AddToBag(string itemNumber, string optionCode, string originalOptionCode)
        {
            Analytics.TrackEvent("Favourites", "Favourite Screen", "Add to Bag");

            var shoppingBagViewModel = TinyIoCContainer.Current.Resolve<ShoppingBagViewModel>();
            if (shoppingBagViewModel.IsBagFull)
                return;

            var bagItem = new BagItem
            {
                ItemNumber = itemNumber,
                OptionNumber = optionCode,
                Quantity = 1
            };

            MessageHub.Current.PublishAsync(new AddToBagMessage(bagItem, false, SourceContextType.FavouritesPage, null));
        }

        /// <summary>
        /// With no list loaded it always fetches; otherwise it checks server metadata and fetches
        /// again only when the list is out of sync.
        /// </summary>
        public async Task SynchroniseShoppingLists()
        {
            if (Favourites == null)
            {
                await GetShoppingList();
            }
            else
            {
                await CheckAndUpdateShoppingListUsingMetaData();
            }
        }

        /// <summary>
        /// A null metadata result from a failed call keeps the current list instead of fetching
        /// again.
        /// </summary>
        private async Task CheckAndUpdateShoppingListUsingMetaData()
        {
            var listsMetaData = await RetrieveShoppingListMetaData();

            if (listsMetaData != null && Favourites.IsShoppingListOutOfSync(listsMetaData, ShoppingListType.Favourites))
                await GetShoppingList();
        }

        /// <summary>
        /// Resyncs the list whenever the login state changes.
        /// </summary>
        private async void LoginStateChange(LoginStateChangeMessage obj)
        {
            await SynchroniseShoppingLists();
        }

        #endregion

        #region Notify Product

        /// <summary>
        /// Ignores the request if any argument is null or empty; the pair is recorded before the
        /// request is published, so IsItemNotified reports true from then on.
        /// </summary>
        public void SendNotifyMeNotification(string email, string itemNumber, string optionNumber)
        {
            if (string.IsNullOrEmpty(itemNumber) || string.IsNullOrEmpty(optionNumber) || string.IsNullOrEmpty(email))
            {
                return;
            }

            this.AddToNotifiedList(itemNumber, optionNumber);

            // The request carries only the item number and the email; the option number is kept in
            // NotifiedItems alone.
            var notifyMeEntry = new AddNotificationRequest
            {
                ItemNumber = itemNumber,
                EmailAddress = email
            };

            MessageHub.Current.PublishAsync(new AddNotificationMessage(notifyMeEntry));
        }

        private void AddToNotifiedList(string itemNumber, string optionCode)
        {
            if (!this.IsItemNotified(itemNumber, optionCode))
            {
                this.NotifiedItems.Add(new KeyValuePair<string, string>(itemNumber, optionCode));
            }
        }

        /// <summary>
        /// KeyValuePair equality compares both strings by value, so the check is exact and
        /// case-sensitive.
        /// </summary>
        public bool IsItemNotified(string itemNumber, string optionCode)
        {
            return this.NotifiedItems.Contains(new KeyValuePair<string, string>(itemNumber, optionCode));
        }

        #endregion

        #region Toggle Favourite

        /// <summary>
        /// A product with an active option toggles that option; otherwise the active colour is
        /// toggled as a favourite with no option.
        /// </summary>
        public void ToggleFavourites(ProductPageDetailsViewModel ViewModel, 
            string selectedOption, string imageUrlForFavourites, string selectedOptionName)
        {
            if (ViewModel.ActiveOption != null)
            {
                ToggleFavouriteWithCustomOptions(ViewModel, selectedOption, imageUrlForFavourites, selectedOptionName);
            }
            else
            {
                ToggleFavouriteWithNoCustomOptions(ViewModel, imageUrlForFavourites, selectedOptionName);
            }
        }

        private void ToggleFavouriteWithCustomOptions(ProductPageDetailsViewModel ViewModel,
            string selectedOption, string imageUrlForFavourites, string selectedOptionName)
        {
            // The UI flag flips before any server call, and the lambda flips it back when the add
            // or remove fails.
            ViewModel.ActiveOption.IsFavourite = !ViewModel.ActiveOption.IsFavourite;

            this.GenericToggle(ViewModel, ViewModel.ActiveOption.IsFavourite, selectedOption,
                ViewModel.ActiveOption.FormattedPrice, imageUrlForFavourites, selectedOptionName,
                () => { ViewModel.ActiveOption.IsFavourite = !ViewModel.ActiveOption.IsFavourite;});
        }

        private void ToggleFavouriteWithNoCustomOptions(ProductPageDetailsViewModel ViewModel, 
            string imageUrlForFavourites, string selectedOptionName)
        {
            // With neither an active option nor an active colour, nothing is toggled.
            if (ViewModel.ActiveCustomColor != null)
            {
                ViewModel.ActiveCustomColor.IsFavouriteNoOption = !ViewModel.ActiveCustomColor.IsFavouriteNoOption;

                // The cost falls back to the lead style's cost when the colour has none.
                var activeItemCost = ViewModel.ActiveCustomColor?.FormattedCost ?? ViewModel?.LeadStyle?.FormattedCost;

                this.GenericToggle(ViewModel, ViewModel.ActiveCustomColor.IsFavouriteNoOption, "-1",
                    activeItemCost, imageUrlForFavourites, selectedOptionName,
                    ()=>{ ViewModel.ActiveCustomColor.IsFavouriteNoOption = !ViewModel.ActiveCustomColor.IsFavouriteNoOption; });
            }
        }

        /// <summary>
        /// isFavourite is the flag's new value: true means the user has just favourited, so the
        /// item is added; false means it is removed.
        /// </summary>
        private void GenericToggle(ProductPageDetailsViewModel ViewModel, bool isFavourite, string optionNumber, 
            string formattedCost, string imageUrlForFavourites, string selectedOptionName, Action revertDelegate)
        {
            if (isFavourite)
            {
                // At or over the limit, the full alert is shown and the flag flipped back, with no
                // server call.
                if (CheckFavouritesHasExceeded())
                {
                    MessageHub.Current.PublishAsync(new DisplayAlertMessage() {AlertType = AlertType.FavouritesFull});
                    revertDelegate();
                }
                else
                {
                    var item = CreateShoppingListItem(ViewModel, optionNumber, formattedCost, selectedOptionName);

                    // Not awaited, so the toggle returns at once; AddFavourite itself runs
                    // revertDelegate if the add fails.
                    AddFavourite(item, SourceContextType.ProductPage, revertDelegate).ConfigureAwait(false);
                }
            }
            else
            {
                // The removal uses the active colour's item number with the given option code and
                // is also not awaited.
                RemoveFavourite(ViewModel.ActiveCustomColor.ItemNumber, optionNumber, SourceContextType.ProductPage, revertDelegate).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The item number comes from the active colour first, then the page's own number, and
        /// every null field becomes an empty string.
        /// </summary>
        private ShoppingListItem CreateShoppingListItem(ProductPageDetailsViewModel viewModel, string optionNumber, string formattedCost, string selectedOptionName)
        {
            return new ShoppingListItem(viewModel?.ActiveCustomColor?.ItemNumber ?? viewModel?.ItemNumber ?? string.Empty,
                                        optionNumber ?? string.Empty, viewModel?.DynamicTitle ?? string.Empty,
                                        viewModel?.SpreadImageUrl ?? string.Empty,
                                        formattedCost ?? string.Empty, selectedOptionName ?? string.Empty);
        }

        #endregion
    }
}
