/*
 * Drives the shopping bag list. Each row of the view model's BagTableViewItems picks a cell type,
 * OnCreateViewHolder builds the matching holder, and OnBindViewHolder fills it with data from the
 * same row. Holders receive the delegates passed to the constructor for the remove, update, edit,
 * save-for-later and saved-item actions. Dismissing a notification banner resets view-model flags,
 * rebuilds the rows and drops recycled holders, so every cell is created again.
 */
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using NorviVio.Adapters.IntelligentRecommendation;
using NorviVio.Adapters.PersonalisedItem;
using NorviVio.Adapters.SaveForLater;
using NorviVio.Platform.Controls;
using TelmeZo.Enumerations;
using TelmeZo.Models;
using TelmeZo.Services.Interfaces;
using TelmeZo.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using TotalPlatformCommon.Android.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Android.Views;
using TotalPlatformCommon.Android.Views.Interfaces;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.ViewModels;

namespace NorviVio.Adapters.Common
{
    public class ShoppingBagPhoneItemAdapter : ShoppingBagItemAdapterBase
    {
        /// <summary>
        /// Set when the adapter is attached. RebuildBagItems uses it to clear the recycled view
        /// pool and skips that step while it is null.
        /// </summary>
        private RecyclerView _parentRecyclerView;
        private int RecyclerPosition { get; set; }
        /// <summary>
        /// One ad view supplied by the caller; every holder of cell type 6 wraps this same
        /// instance.
        /// </summary>
        private GoogleCustomNativeAdView _adView;
        private readonly IAndroidViewProvider _androidViewProvider;
        public override int ItemCount
        {
            // The view model is read without a null check here and in GetItemViewType, so it must
            // be non-null from construction on.
            get { return ShoppingBagViewModel.BagTableViewItems.Count; }
        }
        private ShoppingBagViewModel ShoppingBagViewModel { get; set; }

        public ShoppingBagPhoneItemAdapter(ShoppingBagViewModel shoppingBagViewModel,
            Func<ShoppingBagItemViewModel, System.Threading.Tasks.Task> viewHolderAction_removeFromBag,
            Func<ShoppingBagItemViewModel, int?, string, System.Threading.Tasks.Task> viewHolderAction_updateItem,
            Action<ShoppingBagItemViewModel> viewHolderAction_navigateToProductPage,
            Action<int> viewHolderAction_itemEditClicked,
            Func<ShoppingBagItemViewModel, int?, System.Threading.Tasks.Task> viewHolderAction_SaveForLaterClicked,
            Func<AppSavedItem, int?, System.Threading.Tasks.Task> viewHolderAction_MoveToBagClicked,
            Func<AppSavedItem, int?, System.Threading.Tasks.Task> viewHolderAction_RemoveSaveForLaterClicked,
            Action<AppSavedItem> viewHolderAction_SavedItemProductImageClicked,
            GoogleCustomNativeAdView adView) :
            base(shoppingBagViewModel,
                viewHolderAction_removeFromBag,
                viewHolderAction_updateItem,
                viewHolderAction_navigateToProductPage,
                viewHolderAction_itemEditClicked,
                viewHolderAction_SaveForLaterClicked,
                viewHolderAction_MoveToBagClicked,
                viewHolderAction_RemoveSaveForLaterClicked,
                viewHolderAction_SavedItemProductImageClicked)
        {
            ShoppingBagViewModel = shoppingBagViewModel;
            _adView = adView;
            // The provider is resolved once from the shared container and builds the standard bag
            // cell.
            _androidViewProvider = IoCContainer.Current.Resolve<IAndroidViewProvider>();
        }

        /// <summary>
        /// Return the view type of the item at position for the purposes of view recycling.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            // The enum value is cast to an int, which OnCreateViewHolder matches against cases 0
            // to 6; any other value gets the default cell.
            return (int)ShoppingBagViewModel.BagTableViewItems[position].CellViewType;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            switch (viewType)
            {
                case 0: // Standard Type
                    // Standard cells come from the view provider and are cast to
                    // IBagMethodDelegate to receive the bag actions. The cast throws if the
                    // created holder does not implement it.
                    var cell = _androidViewProvider.CreateAndroidViewHolder<ShoppingBagItemViewModel>(parent.Context, parent);
                    ((IBagMethodDelegate)cell).InitFunctions(ViewHolderAction_RemoveFromBag, 
                        ViewHolderAction_UpdateItem, 
                        ViewHolderAction_NavigateToProductPage, 
                        ViewHolderAction_ItemEditClicked, 
                        ViewHolderAction_SaveForLaterClicked);
                    return cell;

                case 1: // Intelligent Recommendations Type;
                    View irView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.LayoutIntelligentRecommendationsFrame, parent, false);
                    // The recommendations here, and the saved count in the header, are captured at
                    // creation. A null view model or list gives an empty list or zero.
                    return new IntelligentRecommendationsFrameViewHolder(irView, ShoppingBagViewModel?.IntelRecsItems ?? new List<IRecommendedItem>(), SourceContextType.Bag);
                case 2: // Save For Later Header
                    View sflView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.LayoutSaveForLaterHeader, parent, false);
                    return new SaveForLaterHeaderViewHolder(sflView, ShoppingBagViewModel?.SavedItems?.Count ?? 0);
                case 3: // Save For Later Item
                    View sflItemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.LayoutSaveForLaterItem, parent, false);
                    return new SaveForLaterViewHolder(sflItemView, ViewHolderAction_MoveToBagClicked, ViewHolderAction_RemoveSaveForLaterClicked, ViewHolderAction_SavedItemProductImageClicked);
                case 4: // Save For Later Footer
                    View sflFooterView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.LayoutSaveForLaterFooter, parent, false);
                    // This is a lifted comparison: a null view model or list makes it false, as
                    // does an empty list.
                    return new SaveForLaterFooterViewHolder(sflFooterView,  ShoppingBagViewModel?.SavedItems?.Count > 0);
                    
                case 5: // Banner Personalised Recommendation Item
                    View personalisedItemCell = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.LayoutPersonalisedItemSwipeContainer, parent, false);
                    return new CustomItemBannerViewHolder(personalisedItemCell);
                case 6:
                    // No layout is inflated; the holder wraps the shared ad view.
                    return new GoogleAdViewHolder(_adView);
                default: // Error type
                    View defaultView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.LayoutDefaultBagItemCell, parent, false);
                    return new DefaultBagCellViewHolder(defaultView);
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Holders are matched by runtime type. Any holder of another type, including
            // DefaultBagCellViewHolder, matches no branch and is left as created.
            if (holder is ShoppingBagPhoneItemViewHolder viewHolder)
            {
                // ElementAtOrDefault returns null for a position past the end, and that null is
                // passed on to InitViewHolder.
                viewHolder.InitViewHolder(ShoppingBagViewModel?.BagTableViewItems?.ElementAtOrDefault(position)?.BagItemViewModel);
            }
            else if (holder is CustomItemBannerViewHolder customViewHolder)
            {
                BagCellItem notificationCell = ShoppingBagViewModel?.BagTableViewItems?.ElementAtOrDefault(position);
                // This line and the welvalin dereference notificationCell without a null check, unlike
                // the row above.
                bool isStaff = notificationCell.NotificationCloseActive();
                // The banner's close action captures this row's notification type and calls
                // RebuildBagItems with it.
                customViewHolder.SetUpNotificationCell(notificationCell.NotificationText(), isStaff, () => { RebuildBagItems(notificationCell.NotificationType); });
            }
            else if (holder is SaveForLaterHeaderViewHolder sflHolder)
            {
                // This refreshes the count captured at creation, since a recycled header may be
                // bound after the saved list changes.
                sflHolder.SaveForLaterCount = ShoppingBagViewModel?.SavedItems?.Count ?? 0;
            }
            else if (holder is SaveForLaterViewHolder sflCell)
            {
                AppSavedItem notificationCell = ShoppingBagViewModel?.BagTableViewItems?.ElementAtOrDefault(position)?.SavedDataItem;
                // Each saved row gets its item plus a markdown-event flag from the view model. A
                // position past the end passes a null item into both calls.
                sflCell.SaveForLaterInitViewHolder(notificationCell,
                    ShoppingBagViewModel.IsBrandedMarkdownEventItem(notificationCell));
            }
            else if (holder is SaveForLaterFooterViewHolder sflFooter)
            {
                // True only when the saved list exists and has at least one item.
                sflFooter.HasItems = ShoppingBagViewModel?.SavedItems?.Any() == true;
            }
            else if (holder is IntelligentRecommendationsFrameViewHolder irHolder)
            {

                // With no recommendations, the holder is not re-initialised and keeps the list it
                // got at creation.
                if (ShoppingBagViewModel?.IntelRecsItems?.Any() == true)
                {
                    irHolder.InitView("Customers Also Bought", ShoppingBagViewModel?.IntelRecsItems, SourceContextType.Bag);
                }
            }
            else if (holder is GoogleAdViewHolder googleHolder)
            {
                // The ad view's layout parameters are replaced on each bind, so it spans the
                // parent's width and wraps its height.
                googleHolder.ItemView.LayoutParameters = new AndroidX.ConstraintLayout.Widget.ConstraintLayout.LayoutParams(AndroidX.ConstraintLayout.Widget.ConstraintLayout.LayoutParams.MatchParent, AndroidX.ConstraintLayout.Widget.ConstraintLayout.LayoutParams.WrapContent);
            }
        }


        public override void OnAttachedToRecyclerView(RecyclerView recyclerView)
        {
            base.OnAttachedToRecyclerView(recyclerView);
            _parentRecyclerView = recyclerView;
        }
        
        private void RebuildBagItems(BagNotificationType bagType)
        {
            // Only the two discrepancy types clear a flag; any other type goes straight to the
            // rebuild.
            if (bagType == BagNotificationType.Descrepancy)
            {
                ShoppingBagViewModel.isRegularDescrepancy = false;
            }

            if (bagType == BagNotificationType.StaffDescrepancy)
            {
                ShoppingBagViewModel.isStaffDescrepancy = false;
            }

            // After the rows are rebuilt, the recycled pool is cleared so no cached holder
            // carrying creation-time data is reused, and NotifyDataSetChanged rebinds everything.
            ShoppingBagViewModel.BuildTableViewItems();
            _parentRecyclerView?.GetRecycledViewPool()?.Clear();
            NotifyDataSetChanged();
        }
    }
}
