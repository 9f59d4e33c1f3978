/*
 * Builds the favourites screen list: notification rows first, then one row for each valid
 * favourite item from the resolved FavouritesDataContext. BuildFavouriteTableViewItems runs the
 * whole rebuild. It unsubscribes the registered cell view models, recomputes the valid items and
 * notification rows, and then fills FavouritesCellViewItems. The remove methods edit that built
 * list and FavouriteItems in place, so one row can disappear without a rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeZo.Enumerations;
using TelmeZo.Models.ShoppingLists;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TelmeZo.Models.ShoppingList;
using TotalPlatformCommon.Shared.Providers;

namespace TelmeZo.ViewModels.ShoppingListViewModels
{
    public class FavouritesPageViewModel : BaseViewModel
    {
        private List<ShoppingListItem> favouriteItems;
        public List<FavouritesNotificationType> NotificationCells;
        private List<FavouritesCellViewModel> CellViewModels { get; set; }
        public List<FavouriteCellItem> FavouritesCellViewItems;
        /// <summary>
        /// Count of invalid items found by the last SetInvalidItems call.
        /// </summary>
        public int NumberOfInvalidItems { get; set; }

        public List<ShoppingListItem> FavouriteItems
        {
            get => favouriteItems;
            set
            {
                favouriteItems = value;

                RaiseAndUpdate(ref favouriteItems, value);
            }
        }

        /// <summary>
        /// Guards the build of FavouritesCellViewItems.
        /// </summary>
        private readonly object LockObject = new object();

        /// <summary>
        /// Resolved once when the page view model is created and used by every method here.
        /// </summary>
        public FavouritesDataContext favouritesViewModel = TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<TelmeZo.ViewModels.FavouritesDataContext>();

        public FavouritesPageViewModel()
        {
            ScreenName = "Favourites";
            PixelScreenName = "favourites";
            CellViewModels = new List<FavouritesCellViewModel>();
            NotificationCells = new List<FavouritesNotificationType>();
        }

        public void SetNotificationCells()
        {

            // Must run first, because it refreshes FavouriteItems and NumberOfInvalidItems, which
            // every check below reads.
            SetInvalidItems();

            NotificationCells = new List<FavouritesNotificationType>();

            if (NumberOfInvalidItems > 0)
            {
                NotificationCells.Add(FavouritesNotificationType
                 .RemoveItemNotification);
                // The purge is started but not awaited, so the rows are built before it completes.
                favouritesViewModel.PurgeShoppingList(ShoppingListType.Favourites, favouritesViewModel.ActiveShoppingList).ConfigureAwait(false);
            }
            var favouritesListCount = FavouriteItems?.Count ?? 0;

            if (favouritesListCount == 0)
            {
                NotificationCells.Add(FavouritesNotificationType.EmptyFavouritesNotification);
            }

            // The sign-in row and its analytics event are added on every call while the user is
            // anonymous and has items.
            if (favouritesListCount > 0 && IoCContainer.Current.Resolve<IClientSession>().IsAnonymous)
            {
                NotificationCells.Add(FavouritesNotificationType.SignInNotification);
                Analytics.TrackEvent("Favourites", "Favourite Screen", "Sign In Notification Shown");
            }

            // The exceeded row appears on every call, but its analytics event is sent only once,
            // guarded by a flag on the data context.
            if (favouritesViewModel.CheckFavouritesHasExceeded() && (favouritesListCount >= favouritesViewModel.MaximumLimit()))
            {
                NotificationCells.Add(FavouritesNotificationType.ExceededNotification);
                if (!favouritesViewModel.hasSentFavouritesExceededNotificationGA)
                {
                    Analytics.TrackEvent("Favourites", "Favourite Screen", "Exceeded Max Items Notification Shown");
                    favouritesViewModel.hasSentFavouritesExceededNotificationGA = true;
                }
            }
        }
        /// <summary>
        /// Registered cells are the ones RemoveAllCellModel unsubscribes at the next rebuild.
        /// </summary>
        public void RegisterCellViewModel(FavouritesCellViewModel cellMode)
        {
            CellViewModels.Add(cellMode); 
        }

        public void RemoveAllCellModel()
        {
            foreach (var cellModel in CellViewModels)
            {
                cellModel.UnSubscribe();
            }
            // A fresh list, so cells registered after this start from empty.
            CellViewModels = new List<FavouritesCellViewModel>();
        }

        public void BuildFavouriteTableViewItems()
        {
            RemoveAllCellModel();

            SetNotificationCells();

            if (LockObject != null)
            {
                lock (LockObject)
                {
                    // With no favourites on the data context, FavouritesCellViewItems keeps its
                    // previous value.
                    if (favouritesViewModel.Favourites != null)
                    {
                        var cellItems = new List<FavouriteCellItem>();

                        // Content rows come only from items, so the content type is filtered out
                        // of the notification rows.
                        cellItems.AddRange(NotificationCells?.Select(notificationCellType => new FavouriteCellItem(null, notificationCellType)).Where(cell => cell.CellType != FavouritesNotificationType.FavouritesContent)
                        );


                        cellItems.AddRange(
                        FavouriteItems?.Select(
                            shoppingListItem => new FavouriteCellItem(shoppingListItem,
                                FavouritesNotificationType.FavouritesContent))
                        );

                        FavouritesCellViewItems = cellItems;
                    }
                }
            }
        }

        public void SetInvalidItems()
        {
            List<ShoppingListItem> invalidItems = null;
            List<ShoppingListItem> validItems = null;
            // When Favourites is null, both lists stay null, giving zero invalid items and a null
            // FavouriteItems.
            favouritesViewModel.Favourites?.SeparateOutInvalidItems(favouritesViewModel.ActiveShoppingList,
                out invalidItems, out validItems);
            NumberOfInvalidItems = invalidItems?.Count ?? 0;
            
            // Replaced only when the contents differ, so an equal list keeps its instance;
            // example: 2 invalid and 5 valid items give NumberOfInvalidItems 2 and five favourite
            // rows.
            if (FavouriteItems == null || validItems == null || !FavouriteItems.SequenceEqual(validItems))
            {
                FavouriteItems = validItems;
            }

        }

        public int ShoppingListItemIndex(ShoppingListItem item)
        {
            if (FavouritesCellViewItems != null)
            {
                // Index in the combined list, so notification rows shift it: with two notification
                // rows the first item is at 2, and -1 means no row matches both item number and
                // option code.
                return FavouritesCellViewItems.FindIndex(cellItem =>
                    cellItem?.ShoppingListItem?.ItemNumber == item.ItemNumber && cellItem?.ShoppingListItem?.OptionCode == item.OptionCode);
            }

            return FavouriteItems.FindIndex(cellItem =>
                cellItem.ItemNumber == item.ItemNumber && cellItem.OptionCode == item.OptionCode);
        }

        public void RemoveNotificationCell(FavouritesNotificationType notifcationType)
        {
            // Only the first matching notification and the first matching row are removed.
            NotificationCells.Remove(notifcationType);
            if (FavouritesCellViewItems != null)
            {
                var cellItem = FavouritesCellViewItems.Where(cell => cell?.CellType == notifcationType).FirstOrDefault();
                if (cellItem != null)
                {
                    FavouritesCellViewItems.Remove(cellItem);
                }
            }
        }

        public void RemoveShoppingListItem(ShoppingListItem item)
        {
            // Here item number and option code match ignoring case, while the row lookup below
            // compares them exactly.
            var shopppingListItem = FavouriteItems.Where(cellItem =>
                   cellItem.ItemNumber.Equals(item.ItemNumber, StringComparison.InvariantCultureIgnoreCase) && cellItem.OptionCode.Equals(item.OptionCode, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
            if (shopppingListItem != null)
            {
                FavouriteItems.Remove(shopppingListItem);
            }

            if (FavouritesCellViewItems != null)
            {
                var cellItem = FavouritesCellViewItems.Where(cell => cell?.ShoppingListItem?.ItemNumber == item.ItemNumber && cell?.ShoppingListItem?.OptionCode == item.OptionCode).FirstOrDefault();
                if (cellItem != null)
                {
                    FavouritesCellViewItems.Remove(cellItem);
                }
            }
        }
    }
}
