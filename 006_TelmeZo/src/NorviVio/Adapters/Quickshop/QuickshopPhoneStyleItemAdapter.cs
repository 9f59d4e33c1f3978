/*
 * Drives a RecyclerView of quick-shop style rows, choosing a found-item row or an unknown-item row
 * for each position from the view model's item list. The view model is held only through a weak
 * reference. Two position-indexed lists sit alongside it: the size label shown per row and an
 * edit-mode flag per row. They are padded during binding and trimmed wherever an item is removed,
 * so their indices stay aligned with the view model. Row view holders call back into private click
 * handlers that pick sizes from a dialog, confirm or remove items, or publish a retry message, and
 * these handlers keep a running count of sold-out selections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Messages.Quickshop;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using Android.Graphics;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace NorviVio.Adapters.Quickshop;

public class QuickshopPhoneStyleItemAdapter : RecyclerView.Adapter
{
    /// <summary>
    /// Weak reference so the adapter does not keep the view model alive; once it is collected,
    /// ItemCount reports zero and quickshopViewModel yields null.
    /// </summary>
    private readonly WeakReference<QuickshopViewModel> quickshopViewModelWeakReference;
    private QuickshopViewModel quickshopViewModel
    {
        get
        {
            if (quickshopViewModelWeakReference.TryGetTarget(out var viewModel))
            {
                return viewModel;
            }

            return null;
        }
    }

    /// <summary>
    /// Per-position label shown on the size button while no option is committed; entries default to
    /// the translated select-size string and are overwritten in OnSizeOKClicked.
    /// </summary>
    private List<string> sizeOptionSelectedString = new List<string>();
    /// <summary>
    /// Per-position flag that makes an uncommitted row bind in edit mode; set by OnItemEditClicked
    /// and cleared once a size is committed.
    /// </summary>
    private List<bool> editModeList = new List<bool>();

    /// <summary>
    /// Static, so it is shared by every adapter instance; DismissDialogs dismisses, disposes and
    /// clears it.
    /// </summary>
    public static AlertDialog VisibleAlertDialog { get; set; }

    private readonly Context context;
    private readonly Action hideMessagesAction;
    private readonly Func<bool> displayUserMessagesAction;
    private readonly Action<bool, bool> displayMessageAfterItemUpdate;
    private IAnalyticsService _analytics;

    /// <summary>
    /// When true, found rows are initialised with validation styling; AreSizesValid and
    /// OnUpdateSizeClicked set it, and ResetFlags, which most handlers call first, clears it.
    /// </summary>
    public bool ValidatingSizes { get; set; }
    public bool IsSoldOutSizeSelected => SoldOutItemsSelectedCount > 0;
    /// <summary>
    /// Goes up when a sold-out option replaces a label that was not sold out, and down when a
    /// sold-out or unavailable label is replaced or its row removed; nothing here floors it at
    /// zero.
    /// </summary>
    public int SoldOutItemsSelectedCount { get; private set; }
    public int InvalidSizesCount { get; private set; }

    public override int ItemCount
    {
        get
        {
            if (quickshopViewModelWeakReference.TryGetTarget(out var viewModel))
            {
                return viewModel.TotalItemCount;
            }

            return 0;
        }
    }

    public QuickshopPhoneStyleItemAdapter(
        Context context,
        QuickshopViewModel quickshopViewModel,
        Action hideMessagesAction,
        Func<bool> displayUserMessagesAction,
        Action<bool, bool> displayMessageAfterItemUpdate)
    {
        this.context = context;
        this.quickshopViewModelWeakReference = new WeakReference<QuickshopViewModel>(quickshopViewModel);
        this.hideMessagesAction = hideMessagesAction;
        this.displayUserMessagesAction = displayUserMessagesAction;
        this.displayMessageAfterItemUpdate = displayMessageAfterItemUpdate;
        _analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
    }

    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
        // Positions with no item are skipped before either side list is touched.
        if(quickshopViewModel.GetItemAtPosition(position) == null)
        {
            return;
        }

        // Pads this list up to this position, so rows may bind in any order;
        // OnItemEditClicked can grow it too.
        while(position >= editModeList.Count)
        {
            editModeList.Add(false);
        }

        var itemInfo = quickshopViewModel.GetItemAtPosition(position);

        // Padding works like editModeList: binding position 3 into an empty list adds four default
        // labels, for indices 0 to 3.
        while (sizeOptionSelectedString.Count <= position)
        {
            sizeOptionSelectedString.Add(context.GetString(Resource.String.selectSize).Translate());
        }

        if(GetItemViewType(position) == 0)
        {
            QuickshopPhoneStyleFoundItemViewHolder itemViewHolder = (QuickshopPhoneStyleFoundItemViewHolder)holder;
            itemViewHolder.CheckNotified = quickshopViewModel.CheckNotified;
            itemViewHolder.RequestNotifyMe = quickshopViewModel.RequestNotifyMe;
            // Converts the view model's close icon into an Android Bitmap for the row.
            var xbitmap = quickshopViewModel.CloseIconWhite as NGraphics.BitmapImage;
            Bitmap bmap = xbitmap.Bitmap;
            itemViewHolder.InitViewHolder(position, itemInfo, bmap, ValidatingSizes);

            int selectedSizeIndex = 0;

            // A row with a committed option shows done mode. Otherwise it shows the remembered
            // label with index 0, plus edit mode if the row is flagged.
            if(itemInfo.SelectedOption != null)
            {
                selectedSizeIndex = itemInfo.Options.IndexOf(itemInfo.SelectedOption);
                itemViewHolder.SetDoneMode();
            }
            else
            {
                itemViewHolder.SetSizeButtonText(sizeOptionSelectedString[position], selectedSizeIndex);

                if(editModeList[position] == true)
                {
                    itemViewHolder.SetEditMode();
                }
            }
        }
        else
        {
            QuickshopPhoneStyleUnknownItemViewHolder itemViewHolder = (QuickshopPhoneStyleUnknownItemViewHolder)holder;

            // Unknown rows display only the style name, with dashes inserted.
            var itemNumber = itemInfo.StyleName.AddDashesInItemCode();

            itemViewHolder.InitViewHolder(position, itemNumber);
        }

    }

    public override int GetItemViewType(int position)
    {
        var itemModel = quickshopViewModel.GetItemAtPosition(position);

        // An ItemNumber of "-1" selects the unknown-item row type (1); any other value gives the
        // found-item type (0).
        if(itemModel.ItemNumber != "-1")
        {
            return 0;
        }

        return 1;
    }

    /// <summary>
    /// Type 0 inflates the found row and wires four callbacks; any other type inflates the unknown
    /// row with the remove and try-again callbacks only.
    /// </summary>
    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        switch (viewType)
        {
            case 0:
                var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.QuickshopPhoneStyleItemRow, parent, false);
                var viewHolder = new QuickshopPhoneStyleFoundItemViewHolder(itemView, OnItemRemoveClick, OnUpdateSizeClicked, OnItemEditClicked, OnSizeOKClicked);
                viewHolder.PrepareForReuse();
                return viewHolder;
            default:
                var itemView2 = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.QuickshopPhoneStyleUnknownRow, parent, false);
                return new QuickshopPhoneStyleUnknownItemViewHolder(itemView2, OnItemRemoveClick, OnTryAgainClick);
        }

    }

    public void DismissDialogs()
    {
        VisibleAlertDialog?.Dismiss();
        VisibleAlertDialog?.Dispose();
        VisibleAlertDialog = null;
    }

    /// <summary>
    /// Removes the entry from both side lists at the same index before removing the item from the
    /// view model, so later labels and flags shift down with their items.
    /// </summary>
    private void OnItemRemoveClick(RecyclerView.ViewHolder holder, int position)
    {
        ResetFlags();

        // position is -1 if the item was removed from the list when navigating back to a previous view controller.
        if (position == -1 || position >= quickshopViewModel.TotalItemCount)
        {
            return;
        }

        if(GetItemViewType(position) == 0 && holder != null) // we don't care about the unknown style items decrement because they can never be selected
        {
            // ResetHolder may decrement the sold-out count before the row's button text is
            // cleared.
            ResetHolder(holder, position);
        }
        

        // remove size option string from list
        if(sizeOptionSelectedString.Count > position)
        {
            sizeOptionSelectedString.RemoveAt(position);
        }

        if(editModeList.Count > position)
        {
            editModeList.RemoveAt(position);
        }

        quickshopViewModel.RemoveFromItemOptionsAt(position, false);

        hideMessagesAction();

        NotifyItemListChanged();
    }

    /// <summary>
    /// When position is at or past the end of the list, a single true entry is appended at index
    /// Count. Otherwise the existing flag is set.
    /// </summary>
    private void OnItemEditClicked(int position)
    {
        if (position >= editModeList.Count)
        {
            editModeList.Add(true);
        }
        else
        {
            editModeList[position] = true;
        }
    }

    /// <summary>
    /// Publishes a retry message for the style name, then drops the row from both side lists and
    /// the view model, and refreshes the whole list.
    /// </summary>
    private void OnTryAgainClick(int position)
    {
        ResetFlags();

        // position is -1 if the item was removed from the list when navigating back to a previous view controller.
        if (position == -1 || position >= quickshopViewModel.TotalItemCount)
        {
            return;
        }

        var itemInfo = quickshopViewModel.GetItemAtPosition(position);
        NotifyItemCodeTryAgain(itemInfo.StyleName);

        if(sizeOptionSelectedString.Count > position)
        {
            sizeOptionSelectedString.RemoveAt(position);
        }

        if(editModeList.Count > position)
        {
            editModeList.RemoveAt(position);
        }

        quickshopViewModel.RemoveFromItemOptionsAt(position, false);
        NotifyDataSetChanged();
    }

    private void OnSizeOKClicked(QuickshopPhoneStyleFoundItemViewHolder holder, AlertDialog dialog, int position)
    {
        // position is -1 if the item was removed from the list when navigating back to a previous view controller.
        if (position == -1 || position >= quickshopViewModel.TotalItemCount)
        {
            return;
        }

        ResetFlags();
        // Sent only for in-range positions, before the checked entry is read.
        _analytics.SendEventToFirebase("quick_shop", "quick_shop_size_dropdown", "open");
        ListView listView = dialog.ListView;
        // The checked entry of the dialog's list is compared by its string form with option names.
        object checkedItem = listView.Adapter.GetItem(listView.CheckedItemPosition);

        var itemInfo = quickshopViewModel.GetItemAtPosition(position);
        // An exact name match is tried first.
        var selectedItemInfoOption = itemInfo.Options.FirstOrDefault(o => o.Name == checkedItem.ToString());

        // If not found, try truncating the item name at the last dash
        // (BRY-53: "Make sure we display numeric sizes when they come back with a suffix". )
        if (selectedItemInfoOption == null)
        {
            // Fallback cuts at the last dash and trims: a checked label "32 - extra" becomes "32"
            // and is matched again. A label whose only dash is at the start leaves an empty string
            // and stays unmatched.
            var checkedItemStr = checkedItem.ToString();
            var lastDashIndex = checkedItemStr.LastIndexOf('-');
            if (lastDashIndex != -1)
            {
                // truncate and trim
                checkedItemStr = checkedItemStr.Substring(0, lastDashIndex).Trim();
                if (!string.IsNullOrEmpty(checkedItemStr))
                {
                    // check again
                    selectedItemInfoOption = itemInfo.Options.FirstOrDefault(o => o.Name == checkedItemStr);
                }
            }
        }

        if (selectedItemInfoOption != null)
        {
            // Read from the button before it is updated, case-insensitively, so it reflects the
            // previous choice.
            bool originallySoldOut = holder.SelectSizeButton.Text.ToLower().Contains("sold out") || holder.SelectSizeButton.Text.ToLower().Contains("unavailable");

            // need to keep track of selected index
            sizeOptionSelectedString[position] = checkedItem.ToString();

            holder.UpdateItemInfoOption(selectedItemInfoOption);

            int selectedSizeIndex = 0;

            // For a suffixed label this lookup finds nothing, and the index passed to the button
            // stays 0.
            var selectedSizeString = itemInfo.Options.FirstOrDefault(i => i.Name == sizeOptionSelectedString[position]);

            if(selectedSizeString != null)
            {
                selectedSizeIndex = itemInfo.Options.IndexOf(selectedSizeString);
            }

            holder.SetSizeButtonText(checkedItem.ToString(), selectedSizeIndex);

            if (position < quickshopViewModel.TotalItemCount)
            {
                // Three cases. A non-sold-out pick outside edit mode commits the option, leaves
                // edit mode, and undoes a previous sold-out count. A sold-out pick over a label
                // that was not sold out counts one more. In edit mode, replacing a sold-out label
                // with an available option counts one less without committing.
                if (selectedItemInfoOption.Stock.Status.ToLower() != "soldout" && !holder.EditMode)
                {
                    itemInfo.SelectedOption = selectedItemInfoOption;
                    holder.SetDoneMode();
                    editModeList[position] = false;

                    if(originallySoldOut == true)
                    {
                        //this size wasn't sold out anymore so decrement the count
                        SoldOutItemsSelectedCount--;
                    }

                }
                else if(selectedItemInfoOption.Stock.Status.ToLower() == "soldout" && originallySoldOut == false)
                {
                    SoldOutItemsSelectedCount++;
                }
                else if(originallySoldOut == true && holder.EditMode == true && selectedItemInfoOption.Stock.Status.ToLower() != "soldout")
                {
                    SoldOutItemsSelectedCount--;
                }
            }

            hideMessagesAction();
            
            _analytics.SendEventToFirebase("quick_shop", "quick_shop_size_select", "use");
            TelmeZo.Analytics.TrackEvent("Quickshop", "Select", "quickshop-size-" + checkedItem.ToString() + "-selected");
        }
    }

    private void OnUpdateSizeClicked(QuickshopPhoneStyleFoundItemViewHolder holder, int position)
    {
        // position is -1 if the item was removed from the list when navigating back to a previous view controller.
        if (position == -1 || position >= quickshopViewModel.TotalItemCount)
        {
            return;
        }

        var itemInfo = quickshopViewModel.GetItemAtPosition(position);
        // Matches the button text to an option name; when nothing matches, null is passed on to
        // the view model as the selected option.
        var selectedItemInfoOption = itemInfo.Options.FirstOrDefault(o => o.Name == holder.SelectSizeButton.Text);

        quickshopViewModel.UpdateItemOptionSelectedOption(position, selectedItemInfoOption);
        
        if (selectedItemInfoOption != null)
        {
            itemInfo.SelectedOption = selectedItemInfoOption;
            holder.UpdateSize(itemInfo, true);
            editModeList[position] = false;
        }
        else
        {
            holder.UpdateSize(itemInfo, false);
        }

        // Both flags are derived from the button text after UpdateSize has changed it.
        bool isSizeSoldOutOrNonexistant = holder.SelectSizeButton.Text.ToLower().Contains("sold out") || holder.SelectSizeButton.Text.ToLower().Contains("unavailable");
        // Compared with the untranslated selectSizeTitle resource, unlike the translated
        // selectSize default used for labels.
        bool isSizeUnselected = holder.SelectSizeButton.Text == context.GetString(Resource.String.selectSizeTitle);

        displayMessageAfterItemUpdate.Invoke(isSizeSoldOutOrNonexistant, isSizeUnselected);

        // Validation styling stays on only while this row is still sold out, unavailable or
        // unselected.
        ValidatingSizes = isSizeSoldOutOrNonexistant || isSizeUnselected;

        this.NotifyItemChanged(position);
    }

    /// <summary>
    /// Marks each found row without a committed option as invalid and rebinds it with validation
    /// styling. The result comes from the view model's HasItemsWithoutSelectedSize, not from
    /// InvalidSizesCount.
    /// </summary>
    public bool AreSizesValid()
    {
        ValidatingSizes = true;
        InvalidSizesCount = 0;

       for (int i = 0; i < quickshopViewModel.TotalItemCount; i++)
        {
            var itemInfo = quickshopViewModel.GetItemAtPosition(i);
            if(itemInfo.ItemNumber != "-1" && itemInfo.SelectedOption == null)
            {
                InvalidSizesCount++;
                NotifyItemChanged(i);
            }
        }

        return !quickshopViewModel.HasItemsWithoutSelectedSize;
    }

    /// <summary>
    /// Clears both side lists; they are rebuilt with defaults as rows bind again. The sold-out
    /// count is left unchanged; ResetNumberOfSoldOutItems clears it.
    /// </summary>
    public void Reset()
    {
        ResetFlags();
        sizeOptionSelectedString.Clear();
        editModeList.Clear();
    }

    /// <summary>
    /// Only found rows can carry a sold-out or unavailable label, so only they adjust the count
    /// before the holder is prepared for reuse.
    /// </summary>
    private void ResetHolder(RecyclerView.ViewHolder holder, int position)
    {
        if (GetItemViewType(position) == 0)
        {
            var foundItemHolder = (QuickshopPhoneStyleFoundItemViewHolder)holder;

            if (foundItemHolder.SelectSizeButton.Text.ToLower().Contains("sold out") || foundItemHolder.SelectSizeButton.Text.ToLower().Contains("unavailable"))
            {
                this.SoldOutItemsSelectedCount--;
            }

            foundItemHolder.PrepareForReuse();
        }
    }

    public void ResetFlags() => ValidatingSizes = false;
    public void ResetNumberOfSoldOutItems() => SoldOutItemsSelectedCount = 0;

    /// <summary>
    /// Turns off validation styling and rebinds every row.
    /// </summary>
    public void NotifyItemListChanged()
    {
        ResetFlags();
        NotifyDataSetChanged();
    }

    private void NotifyItemCodeTryAgain(string itemCode)
    {
        // The returned task is not awaited, so the handler continues before subscribers run.
        MessageHub.Current.PublishAsync(new RetryItemMessage(itemCode));
    }
}
