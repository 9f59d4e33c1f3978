/*
 * An abstract RecyclerView adapter that shows the bag items of a shopping bag view model and holds
 * callback delegates for derived adapters. The constructor stores each callback and then watches
 * the view model's BagItems property. Any change to BagItems triggers NotifyDataSetChanged on the
 * UI thread. ItemCount reads the live BagItems count. OnBindViewHolder casts each holder to
 * ShoppingBagBaseViewHolder and hands it the item at that position. This class does not override
 * OnCreateViewHolder, so derived adapters must create the holders. Those holders must be
 * ShoppingBagBaseViewHolder instances, or the cast in binding fails.
 */
using System.Linq;
using TotalPlatformCommon.Android.Views;
using TotalPlatformCommon.Shared.ViewModels;
using TelmeZo.ViewModels;
using AndroidX.RecyclerView.Widget;

namespace NorviVio.Adapters.Common
{
    public abstract class ShoppingBagItemAdapterBase : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        private ShoppingBagViewModel _shoppingBagViewModel;

        /// <summary>
        /// A null view model or a null BagItems collection counts as zero rows instead of throwing.
        /// </summary>
        public override int ItemCount => _shoppingBagViewModel?.BagItems?.Count ?? 0;

        protected ShoppingBagItemAdapterBase(ShoppingBagViewModel shoppingBagViewModel, System.Func<TelmeZo.ViewModels.ShoppingBagItemViewModel, System.Threading.Tasks.Task> viewHolderAction_removeFromBag, System.Func<TelmeZo.ViewModels.ShoppingBagItemViewModel, int?, string, System.Threading.Tasks.Task> viewHolderAction_updateItem, System.Action<TelmeZo.ViewModels.ShoppingBagItemViewModel> viewHolderAction_navigateToProductPage, System.Action<int> viewHolderAction_itemEditClicked, System.Func<TelmeZo.ViewModels.ShoppingBagItemViewModel, int?, System.Threading.Tasks.Task> viewHolderAction_SaveForLaterClicked, System.Func<TelmeZo.Models.AppSavedItem, int?, System.Threading.Tasks.Task> viewHolderAction_MoveToBagClicked, System.Func<TelmeZo.Models.AppSavedItem, int?, System.Threading.Tasks.Task> viewHolderAction_RemoveSaveForLaterClicked, System.Action<TelmeZo.Models.AppSavedItem> viewHolderAction_SavedItemProductImageClicked)
        {
            this.ViewHolderAction_RemoveFromBag = viewHolderAction_removeFromBag;
            this.ViewHolderAction_UpdateItem  = viewHolderAction_updateItem;
            this.ViewHolderAction_NavigateToProductPage = viewHolderAction_navigateToProductPage;
            this.ViewHolderAction_ItemEditClicked = viewHolderAction_itemEditClicked;
            this.ViewHolderAction_SaveForLaterClicked = viewHolderAction_SaveForLaterClicked;
            this.ViewHolderAction_MoveToBagClicked = viewHolderAction_MoveToBagClicked;
            this.ViewHolderAction_RemoveSaveForLaterClicked = viewHolderAction_RemoveSaveForLaterClicked;
            this.ViewHolderAction_SavedItemProductImageClicked = viewHolderAction_SavedItemProductImageClicked;

            // The view model must be non-null, because the next line dereferences it to register
            // the watch.
            _shoppingBagViewModel = shoppingBagViewModel;
            // Any BagItems change rebinds the whole list. The refresh goes through the view
            // model's RunOnUIThread, so the adapter is notified on the UI thread whichever thread
            // changes the collection.
            _shoppingBagViewModel.WatchProperty("BagItems", () =>
            {
                _shoppingBagViewModel.RunOnUIThread(NotifyDataSetChanged);
            });
        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            // Skips positions outside 0 to ItemCount-1. For example, position 3 is skipped when
            // the bag now holds three items, and that holder keeps whatever it showed last.
            if (position < 0 || position >= ItemCount) return;
                
            var viewHolder = (ShoppingBagBaseViewHolder) holder;
            // ElementAtOrDefault and the as cast give null instead of throwing when the element is
            // missing or is another type, so InitViewHolder may receive null.
            var shoppingBagItemViewModel = _shoppingBagViewModel.BagItems.ElementAtOrDefault(position) as TelmeZo.ViewModels.ShoppingBagItemViewModel;

            viewHolder.InitViewHolder(shoppingBagItemViewModel);
        }

        /// <summary>
        /// These callbacks are only stored here and nothing in this class calls them. They are
        /// protected so derived adapters can reach them.
        /// </summary>
        protected System.Func<TelmeZo.ViewModels.ShoppingBagItemViewModel, System.Threading.Tasks.Task> ViewHolderAction_RemoveFromBag;
        protected System.Func<TelmeZo.ViewModels.ShoppingBagItemViewModel, int?, string, System.Threading.Tasks.Task> ViewHolderAction_UpdateItem;
        protected System.Action<TelmeZo.ViewModels.ShoppingBagItemViewModel> ViewHolderAction_NavigateToProductPage;
        /// <summary>
        /// Unlike the other callbacks, the edit callback receives an int instead of an item view
        /// model.
        /// </summary>
        protected System.Action<int> ViewHolderAction_ItemEditClicked;
        protected System.Func<TelmeZo.ViewModels.ShoppingBagItemViewModel, int?, System.Threading.Tasks.Task> ViewHolderAction_SaveForLaterClicked;
        /// <summary>
        /// The saved-item callbacks take an AppSavedItem instead of a bag item view model, plus an
        /// optional int.
        /// </summary>
        protected System.Func<TelmeZo.Models.AppSavedItem, int?, System.Threading.Tasks.Task> ViewHolderAction_MoveToBagClicked;
        protected System.Func<TelmeZo.Models.AppSavedItem, int?, System.Threading.Tasks.Task> ViewHolderAction_RemoveSaveForLaterClicked;
        protected System.Action<TelmeZo.Models.AppSavedItem> ViewHolderAction_SavedItemProductImageClicked;
    }
}
