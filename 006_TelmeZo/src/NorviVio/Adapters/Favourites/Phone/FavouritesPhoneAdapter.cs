/*
 * Drives a RecyclerView of favourites from the page view model's FavouritesCellViewItems list,
 * which it reads on every count, view-type and bind call. Each row's cell type also serves as its
 * view type. The four notification types get a notification holder built from one shared layout.
 * Content rows get a phone holder that carries the add-to-bag, remove and hide-keyboard callbacks.
 * Click listeners on phone holders are added when a holder is attached to the window and removed
 * when it is detached or recycled, which ties them to the time the row is on screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Java.Lang;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Models.ShoppingLists;
using TelmeZo.ViewModels.ShoppingListViewModels;
using TotalPlatformCommon.Shared;
using TelmeZo.ViewModels;
using Object = Java.Lang.Object;

namespace NorviVio.Adapters.Favourites.Phone
{
    public class FavouritesPhoneAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Callbacks stored for each content-row holder that OnCreateViewHolder builds; the adapter
        /// never calls them itself.
        /// </summary>
        private Action<TelmeZo.Models.ShoppingList.ShoppingListItem, int> AddToBagFromFavourites;
        private Action<TelmeZo.Models.ShoppingList.ShoppingListItem, int> RemoveFromFavourites; 
        private Action HideKeyBoardAction;

        private List<FavouriteCellItem> FavouritesCellViewItems;
        private FavouritesPageViewModel FavouritesPageViewModel;

        /// <summary>
        /// Resolved from the IoC container while the adapter is being constructed, before the
        /// constructor body runs.
        /// </summary>
        private FavouritesDataContext favouritesViewModel = IoCContainer.Current.Resolve<FavouritesDataContext>();

        public FavouritesPhoneAdapter(Action<TelmeZo.Models.ShoppingList.ShoppingListItem, int> addToBagFromFavourites,
            Action<TelmeZo.Models.ShoppingList.ShoppingListItem, int> removeFromFavourites, FavouritesPageViewModel favouritesPageViewModel,
            Action hideKeyBoardAction)
        {
            AddToBagFromFavourites = addToBagFromFavourites;
            RemoveFromFavourites = removeFromFavourites;
            FavouritesPageViewModel = favouritesPageViewModel;
            HideKeyBoardAction = hideKeyBoardAction;
        }
        
        /// <summary>
        /// A null view model or a null list gives zero rows, so an adapter created before its data
        /// arrives shows an empty list instead of throwing.
        /// </summary>
        public override int ItemCount => FavouritesPageViewModel?.FavouritesCellViewItems?.Count ?? 0;        
        public override int GetItemViewType(int position)
        {
            // The cell type is the view type, so a holder is only reused for a row of the same cell type.
            var cellType = FavouritesPageViewModel?.FavouritesCellViewItems?.ElementAtOrDefault(position)?.CellType;
            // A position with no item yields -1, for example position 5 in a three-item list,
            // where ElementAtOrDefault returns null.
            return cellType.HasValue ? (int)cellType.Value : -1;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType here is a cell type, because GetItemViewType returns the cell type.
            FavouritesNotificationType? favouritesNotificationType = System.Enum.IsDefined(typeof(FavouritesNotificationType), viewType)
                ? (FavouritesNotificationType)viewType : (FavouritesNotificationType?)null;

            // A view type that is not a defined FavouritesNotificationType, such as the -1 from
            // GetItemViewType, skips the switch and reaches the fallback below.
            if (favouritesNotificationType != null)
            {
                switch (favouritesNotificationType)
                {
                    case FavouritesNotificationType.EmptyFavouritesNotification:
                    case FavouritesNotificationType.RemoveItemNotification:
                    case FavouritesNotificationType.ExceededNotification:
                    case FavouritesNotificationType.SignInNotification:
                        // The holder receives the page view model as well as the inflated
                        // notification layout.
                        return new FavouritesNotificationViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.Favourites_Notification_CellLayout, parent, false), FavouritesPageViewModel);
                    case FavouritesNotificationType.FavouritesContent:
                        // Only content holders created here receive the three callbacks.
                        return new FavouritesPhoneViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.Favourites_PhoneItemLayout, parent, false), AddToBagFromFavourites,
                            RemoveFromFavourites, HideKeyBoardAction);
                }
            }

            // Fallback holder for undefined view types: it uses the content layout but has no
            // callbacks, and OnBindViewHolder finds no item for such a position.
            return new FavouritesPhoneViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.Favourites_PhoneItemLayout, parent, false), null, null, null);
        }

        /// <summary>
        /// Stripping listeners on detach pairs with re-adding them in OnViewAttachedToWindow.
        /// </summary>
        public override void OnViewDetachedFromWindow(Object holder)
        {
            if (holder is FavouritesPhoneViewHolder holderView)
            {
                holderView.RemoveOnClickListeners();
            }

            base.OnViewDetachedFromWindow(holder);
        }

        /// <summary>
        /// Listeners are re-added on every attach, because both detach and recycle remove them.
        /// </summary>
        public override void OnViewAttachedToWindow(Object holder)
        {

            if (holder is FavouritesPhoneViewHolder holderView)
            {
                holderView.AddOnClickListeners();
            }

            base.OnViewAttachedToWindow(holder);
        }

        /// <summary>
        /// Listeners are removed again before the holder returns to the pool, so a pooled holder
        /// does not keep the listeners it had for its last row.
        /// </summary>
        public override void OnViewRecycled(Object holder)
        {

            if (holder is FavouritesPhoneViewHolder holderView)
            {
                holderView.RemoveOnClickListeners();
            }

            base.OnViewRecycled(holder);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Reads the same list that ItemCount uses; if no item exists at this position, the
            // holder is left as it was.
            var item = FavouritesPageViewModel?.FavouritesCellViewItems?.ElementAtOrDefault(position);

            if (item?.CellType != null)
            {
                switch (item.CellType)
                {
                    case FavouritesNotificationType.FavouritesContent:
                        // The type checks mean a holder whose class does not match the item's cell
                        // type is not bound and keeps its previous content.
                        if (holder is FavouritesPhoneViewHolder contentHolderView)
                        {
                            contentHolderView.FavouritesInitView(item.ShoppingListItem, position, FavouritesPageViewModel);
                        }

                        break;
                    case FavouritesNotificationType.EmptyFavouritesNotification:
                    case FavouritesNotificationType.RemoveItemNotification:
                    case FavouritesNotificationType.ExceededNotification:
                    case FavouritesNotificationType.SignInNotification:
                        if (holder is FavouritesNotificationViewHolder notificationHolderView)
                        {
                            // The notification holder receives only the cell type.
                            notificationHolderView.NotificationInitViewHolder(item.CellType);
                        }

                        break;
                }
            }
        }
    }
}
