/*
 * Provides the shared behaviour of a shopping bag row: it finds the row's views, wires their
 * clicks, and keeps reusable dialog builders for size, quantity and, in tablet mode, confirming
 * removal. The constructor receives delegates for removing, updating, opening the product page,
 * editing and saving for later, and user actions are routed to them. InitViewHolder binds a
 * ShoppingBagItemViewModel and must run before any tap, because every handler reads ViewModel.
 * Size and quantity selections update the view model and rebuild the dialogs. Removal and
 * UpdateItem disable the controls while work is in progress.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Work;
using NorviVio.Fragments.Shopping_Bag;
using NorviVio.Helpers;
using NorviVio.Platform.Controls;
using TelmeZo.Extensions;
using TelmeZo.Helpers;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.ViewModels;

namespace NorviVio.Adapters.Common
{
    public abstract class ShoppingBagBaseViewHolder : RecyclerView.ViewHolder
    {
        #region Field Members
        /// <summary>
        /// Callbacks supplied by the owner of the list. This class invokes the remove, update and
        /// navigate ones; the others are kept for subclasses.
        /// </summary>
        protected Func<ShoppingBagItemViewModel, Task> ViewHolderAction_RemoveFromBag;
        protected Func<ShoppingBagItemViewModel, int?, string, Task> ViewHolderAction_UpdateItem;
        protected Action<ShoppingBagItemViewModel> ViewHolderAction_NavigateToProductPage;
        protected Action<int> ViewHolderAction_ItemEditClicked;
        protected Func<ShoppingBagItemViewModel, int?, Task> ViewHolderAction_SaveForLaterClicked;

        protected ShoppingBagItemViewModel ViewModel;
        protected ShoppingBagViewModel ShoppingBagViewModel;
        /// <summary>
        /// Fixed culture for parsing BagItem.Price, so parsing does not depend on the device
        /// locale.
        /// </summary>
        protected static CultureInfo GBCulture = new CultureInfo("en-GB");
        /// <summary>
        /// Labels currently loaded into the dialogs. An empty array stops the matching button from
        /// opening its dialog.
        /// </summary>
        protected string[] quantitiesArray;
        protected string[] sizesArray;
        /// <summary>
        /// Handle to the pending product image load. It is cancelled on rebind and cleared when a
        /// load finishes.
        /// </summary>
        protected IScheduledWork imgLoadTask;
        /// <summary>
        /// Builders are created once per holder and have their choice lists replaced on each bind.
        /// The dialog fields hold whatever was last shown.
        /// </summary>
        protected AlertDialog.Builder sizeDialogBuilder;
        protected AlertDialog sizeDialog;
        protected AlertDialog.Builder qtyDialogBuilder;
        protected AlertDialog qtyDialog;
        protected AlertDialog.Builder removeConfirmation;
        protected AlertDialog removeDialog;

        protected Button selectSizeButton;
        protected Button selectQuantityButton;
        protected ResizableFFImageView productImageView;
        protected TextView itemDescriptionTextView;
        protected TextView removeItemTextView;
        protected TextView itemPriceTextView;
        protected TextView itemCodeTextView;
        protected TextView stockAvailabilityTextView;
        protected TextView saveForLaterBtnTextView;
        protected bool IsSaleClearance;

        #endregion Field Members

        #region Constructor(s)

        protected ShoppingBagBaseViewHolder(View itemView,
                                            Func<ShoppingBagItemViewModel, Task> viewHolderAction_removeFromBag,
                                            Func<ShoppingBagItemViewModel, int?, string, Task> viewHolderAction_updateItem,
                                            Action<ShoppingBagItemViewModel> viewHolderAction_navigateToProductPage,
                                            Action<int> viewHolderAction_itemEditClicked,
                                            Func<ShoppingBagItemViewModel, int?, Task> viewHolderAction_SaveForLaterClicked) : base(itemView)
        {
            ViewHolderAction_RemoveFromBag = viewHolderAction_removeFromBag;
            ViewHolderAction_UpdateItem = viewHolderAction_updateItem;
            ViewHolderAction_NavigateToProductPage = viewHolderAction_navigateToProductPage;
            ViewHolderAction_ItemEditClicked = viewHolderAction_itemEditClicked;
            ViewHolderAction_SaveForLaterClicked = viewHolderAction_SaveForLaterClicked;
            // InitView is virtual and called from this constructor, so an override runs before the
            // derived class's own constructor body.
            InitView(itemView);
            InitSizeDialog();
            InitQuantityDialog();

            // The confirmation builder exists only in tablet mode. RemoveItem_Click uses it only
            // in that mode as well.
            if (DeviceDetail.Current.Client.AppMode == AppMode.Tablet)
            {
                InitRemoveConfirmationDialog();
            }
        }
        #endregion Constructor(s)

        protected virtual void InitView(View itemView)
        {
            selectSizeButton = itemView.FindViewById<Button>(Resource.Id.selectSizeButton);
            selectQuantityButton = itemView.FindViewById<Button>(Resource.Id.selectQuantityButton);
            productImageView = itemView.FindViewById<ResizableFFImageView>(Resource.Id.item_image);
            itemDescriptionTextView = itemView.FindViewById<TextView>(Resource.Id.itemDescriptionTextView);
            removeItemTextView = itemView.FindViewById<TextView>(Resource.Id.removeItemTextView);
            itemPriceTextView = itemView.FindViewById<TextView>(Resource.Id.item_pricetxt);
            itemCodeTextView = itemView.FindViewById<TextView>(Resource.Id.itemCodeTextView);
            stockAvailabilityTextView = itemView.FindViewById<TextView>(Resource.Id.estimatedDelivery);
            saveForLaterBtnTextView = itemView.FindViewById<TextView>(Resource.Id.btnSaveForLater);
            // Only the remove label is translated here. The other texts are set when the row is
            // bound.
            removeItemTextView.Translate();
            // Removing handlers before adding them keeps exactly one handler per event, even if
            // InitView runs more than once.
            UnsubscribeEvents();
            SubscribeEvents();
        }

        void SubscribeEvents()
        {
            selectSizeButton.Click += SizeSelectButton_Click;
            selectQuantityButton.Click += QuantitySelectButton_Click;
            productImageView.Click += ProductImageView_Click;
            itemDescriptionTextView.Click += ItemDescriptionTextView_Click;
            removeItemTextView.Click += RemoveItem_Click;
        }

        void UnsubscribeEvents()
        {
            selectSizeButton.Click -= SizeSelectButton_Click;
            selectQuantityButton.Click -= QuantitySelectButton_Click;
            productImageView.Click -= ProductImageView_Click;
            itemDescriptionTextView.Click -= ItemDescriptionTextView_Click;
            removeItemTextView.Click -= RemoveItem_Click;
        }

        void InitSizeDialog()
        {
            sizeDialogBuilder = new AlertDialog.Builder(ItemView.Context);
            sizeDialogBuilder.SetTitle(ItemView.Context.GetString(Resource.String.selectSize).Translate());
            sizeDialogBuilder.SetPositiveButton(ItemView.Context.GetString(Resource.String.ok).Translate(), SizeOKPrompt_Click);
            sizeDialogBuilder.SetNegativeButton(ItemView.Context.GetString(Resource.String.cancel).Translate(), SizeCancelPrompt_Click);
        }

        void InitQuantityDialog()
        {
            qtyDialogBuilder = new AlertDialog.Builder(ItemView.Context);
            qtyDialogBuilder.SetTitle(ItemView.Context.GetString(Resource.String.selectqty).Translate());
            qtyDialogBuilder.SetPositiveButton(ItemView.Context.GetString(Resource.String.ok).Translate(), QuantityOKPrompt_Click);
            qtyDialogBuilder.SetNegativeButton(ItemView.Context.GetString(Resource.String.cancel).Translate(), QuantityCancelPrompt_Click);
        }

        void InitRemoveConfirmationDialog()
        {
            // Unlike the size and quantity dialogs, these strings are fixed and do not pass
            // through Translate.
            removeConfirmation = new AlertDialog.Builder(ItemView.Context);
            removeConfirmation.SetTitle("Are you sure?");
            removeConfirmation.SetMessage("Are you sure you wish to remove this item?");
            removeConfirmation.SetPositiveButton("Yes", RemoveConfirmation_OkClick);
            removeConfirmation.SetNegativeButton("No", RemoveConfirmation_CancelClick);
        }

        /// <summary>
        /// Binds a row, possibly on a reused holder. Every field shown is reset here so no state
        /// carries over from the previous item.
        /// </summary>
        public virtual void InitViewHolder(ShoppingBagItemViewModel viewModel)
        {
            ViewModel = viewModel;
            itemCodeTextView.Text = ViewModel?.BagItem?.ItemNumber?.AddDashesInItemCode();
            // Uses the alternative description when it is non-empty, otherwise the plain
            // description.
            itemDescriptionTextView.Text = !string.IsNullOrEmpty(ViewModel?.BagItem?.AlternativeDescription) ? ViewModel?.BagItem?.AlternativeDescription ?? "" : ViewModel?.BagItem?.Description; ;
            // Shows the name of the option matching SelectedOptionNumber. If there is none, it
            // falls back to the bag item's size description, then to an empty string.
            selectSizeButton.Text = ViewModel?.AvailableOptions?.FirstOrDefault(x => x.OptionNumber == ViewModel?.SelectedOptionNumber)?.Name ?? ViewModel?.BagItem?.SizeDescription ?? "";
            selectQuantityButton.Text = ViewModel?.SelectedQuantity.ToString() ?? "";
            // Re-enables controls that a previous remove or update may have disabled on this
            // reused holder.
            selectSizeButton.Enabled = true;
            selectQuantityButton.Enabled = true;
            removeItemTextView.Enabled = true;
            IsSaleClearance = viewModel?.BagItem?.IsSalePrice ?? false;
            UpdateSizeDialog();
            UpdateQuantityDialog();
            UpdateItemPriceText();
            UpdateStockAvailabilityText();
            UpdateImageView();
            if (ViewModel?.AvailableOptions == null)
            {
                // When options have not been loaded yet, they are fetched in the background and
                // the size dialog is rebuilt afterwards. Until then the size list is empty and the
                // size button does nothing.
                Task.Run(async () =>
                {
                    await ViewModel?.LoadAvailableOptions();
                    UpdateSizeDialog();
                });
            }
            SaveForLaterButton(viewModel);
        }

        protected void SaveForLaterButton(ShoppingBagItemViewModel viewModel)
        {
            if (ClientSession.Current.FeatureEnabled("SavedForLater"))
            {
                // The button is shown only when the feature flag is on, the premium indicator is
                // not "LE", a view model exists and CanSaveForLater is true. Every other case
                // falls through and hides it.
                if (viewModel?.BagItem?.PremiumSiteIndicator != "LE" && viewModel != null && (viewModel.BagItem?.CanSaveForLater == true))
                {
                    saveForLaterBtnTextView.Visibility = ViewStates.Visible;
                    // Casts this holder to a click listener, so the concrete subclass must
                    // implement View.IOnClickListener.
                    saveForLaterBtnTextView.SetOnClickListener((View.IOnClickListener)this);
                    return;
                }
            }
            saveForLaterBtnTextView.Visibility = ViewStates.Gone;

        }

        protected void UpdateSizeDialog()
        {
            if (ViewModel.AvailableOptions != null && ViewModel.AvailableOptions.Count > 0)
            {
                // FindIndex returns -1 when no option matches, which opens the dialog with nothing
                // checked.
                int selectedSizeIndex = ViewModel.AvailableOptions.FindIndex(x => x.OptionNumber == ViewModel.SelectedOptionNumber);
                // Sold-out options get their stock text appended, compared case-insensitively
                // through ToLower. For example, name "M" with status "SoldOut" and text "Out of
                // stock" becomes "M Out of stock".
                sizesArray = ViewModel.AvailableOptions.Select(io => io.Name + (io.Stock.Status.ToLower() == "soldout" ? " " + io.Stock.Text : string.Empty)).ToArray();
                sizeDialogBuilder.SetSingleChoiceItems(sizesArray, selectedSizeIndex, (s, e) => { });
            }
            else
            {
                // With no options the list is empty, which also stops SizeSelectButton_Click from
                // showing the dialog.
                sizesArray = new string[] { };
                sizeDialogBuilder.SetSingleChoiceItems(sizesArray, -1, (s, e) => { });
            }
        }

        protected void UpdateQuantityDialog()
        {
            // Finds the current quantity's position to pre-check it. For example, quantities {1,
            // 2, 3} with 2 selected gives index 1, and a value not in the array gives -1.
            int selectedQuantityIndex = System.Array.IndexOf(ViewModel.AvailableQuantities, ViewModel.SelectedQuantity);
            quantitiesArray = ViewModel.AvailableQuantities.Select(x => x.ToString()).ToArray();
            qtyDialogBuilder.SetSingleChoiceItems(quantitiesArray, selectedQuantityIndex, (s, e) => { });
        }

        protected void UpdateItemPriceText()
        {
            var val = 0.0;
            // NumberStyles.Any with en-GB accepts input such as "£1,234.50". If parsing fails, the
            // raw string is formatted by the currency config, and that line price is not
            // multiplied by quantity.
            if (!double.TryParse(ViewModel.BagItem.Price, NumberStyles.Any, GBCulture, out val))
            {
                itemPriceTextView.Text = ClientSession.Current.ContentConfig.Currency.FormattedPrice(ViewModel.BagItem.Price);
                return;
            }

            // The row shows the line total. For example, "12.50" with quantity 3 shows 37.5
            // formatted as currency.
            var price = val * ViewModel.BagItem.Quantity;
            itemPriceTextView.Text = price.ToCurrency();
        }

        /// <summary>
        /// Change the colour of the textview that contains stock availabilty if the availability is not 'normal'
        /// </summary>
        private void UpdateStockAvailabilityText()
        {
            // Defaults to the in-stock colour. Only the exact statuses "delayed" and "soldout",
            // ignoring case, change it.
            var color = ContextCompat.GetColor(ItemView.Context, Resource.Color.STOCK_IN);
            if (ViewModel.BagItem.StockStatus.ToLower() == "delayed")
            {
                color = ContextCompat.GetColor(ItemView.Context, Resource.Color.STOCK_DELAYED);
            }
            else if (ViewModel.BagItem.StockStatus.ToLower() == "soldout")
            {
                color = ContextCompat.GetColor(ItemView.Context, Resource.Color.STOCK_OUT);
            }
            stockAvailabilityTextView.SetTextColor(new Color(color));
            stockAvailabilityTextView.Text = ViewModel.BagItem.StockMessage;
        }

        private void UpdateImageView()
        {
            // Cancels the previous item's load so it cannot finish into this reused view.
            if (imgLoadTask != null)
            {
                imgLoadTask.Cancel();
                imgLoadTask = null;
            }

            // Clears the old picture straight away so the previous item's image does not stay
            // visible while the new one loads.
            productImageView.SetImageBitmap(null);
            var url = UrlHelper.GetBagItemImageUrl(ViewModel.BagItem);
            productImageView.ContentDescription = !string.IsNullOrEmpty(ViewModel?.BagItem?.AlternativeDescription) ? ViewModel?.BagItem?.AlternativeDescription ?? "" : ViewModel?.BagItem?.Description;
            if (!string.IsNullOrEmpty(url))
            {
                // Finish clears the handle so that a completed load is not cancelled on the welvalin
                // bind.
                imgLoadTask = ImageService.Instance.LoadUrl(url).FadeAnimation(true).Finish(x => imgLoadTask = null).Into(productImageView);
            }
        }

        void SizeCancelPrompt_Click(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            (sender as AlertDialog)?.Dismiss();
        }

        /// <summary>
        /// Handles OK on the size dialog.
        /// </summary>
        protected virtual void SizeOKPrompt_Click(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            var alertDialog = (AlertDialog)sender;

            // CheckedItemPosition is -1 when nothing is checked, and the upper bound guards
            // against an option list that changed while the dialog was open.
            if (alertDialog.ListView.CheckedItemPosition > -1 && alertDialog.ListView.CheckedItemPosition < ViewModel.AvailableOptions.Count)
            {
                ViewModel.SelectedOptionNumber = ViewModel.AvailableOptions[alertDialog.ListView.CheckedItemPosition].OptionNumber;
                // Rebuilds the list so the welvalin opening pre-checks the new choice.
                UpdateSizeDialog();
                // The base class only updates the view model and label here and calls no action
                // delegate. Overrides can add more.
                selectSizeButton.Text = ViewModel.AvailableOptions[alertDialog.ListView.CheckedItemPosition].Name;
            }
        }

        void QuantityCancelPrompt_Click(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            (sender as AlertDialog)?.Dismiss();
        }

        /// <summary>
        /// Handles OK on the quantity dialog. As with size, the base class changes only local
        /// state, and the bounds check rejects -1 and stale positions.
        /// </summary>
        protected virtual void QuantityOKPrompt_Click(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            var alertDialog = (AlertDialog)sender;

            if (alertDialog.ListView.CheckedItemPosition > -1 && alertDialog.ListView.CheckedItemPosition < ViewModel.AvailableQuantities.Length)
            {
                ViewModel.SelectedQuantity = ViewModel.AvailableQuantities[alertDialog.ListView.CheckedItemPosition];
                UpdateQuantityDialog();
                selectQuantityButton.Text = ViewModel.SelectedQuantity.ToString();
            }
        }

        /// <summary>
        /// Tablets ask for confirmation first. Other modes remove at once.
        /// </summary>
        protected void RemoveItem_Click(object sender, EventArgs e)
        {
            if (DeviceDetail.Current.Client.AppMode == AppMode.Tablet)
            {
                removeDialog = removeConfirmation.Show();
                return;
            }
            RemoveConfirmation_DisableControls();
        }

        void RemoveConfirmation_CancelClick(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            //do nothing
        }

        protected virtual void RemoveConfirmation_OkClick(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            RemoveConfirmation_DisableControls();
        }

        /// <summary>
        /// Disables the row on the UI thread so it cannot be tapped again while removal runs.
        /// Invalidate forces the disabled state to redraw.
        /// </summary>
        void RemoveConfirmation_DisableControls()
        {
            ViewModel.RunOnUIThread(() =>
            {
                selectSizeButton.Enabled = false;
                selectQuantityButton.Enabled = false;
                removeItemTextView.Enabled = false;

                selectSizeButton.Invalidate();
                selectQuantityButton.Invalidate();
                removeItemTextView.Invalidate();
            });

            // The removal task returned by the delegate is not awaited here. The delegate must be
            // non-null, since Invoke is called without a null check.
            ViewHolderAction_RemoveFromBag.Invoke(ViewModel);
        }

        protected virtual void ProductImageView_Click(object sender, EventArgs e)
        {
            LaunchProductPage();
        }

        protected virtual void ItemDescriptionTextView_Click(object sender, EventArgs e)
        {
             LaunchProductPage();
        }

        protected void LaunchProductPage()
        {
            ViewHolderAction_NavigateToProductPage?.Invoke(ViewModel);
        }

        protected void QuantitySelectButton_Click(object sender, EventArgs e)
        {
            if (quantitiesArray != null && quantitiesArray.Length > 0)
            {
                qtyDialog = qtyDialogBuilder.Show();
            }
        }

        protected void SizeSelectButton_Click(object sender, EventArgs e)
        {
            if (sizesArray != null && sizesArray.Length > 0)
            {
                sizeDialog = sizeDialogBuilder.Show();
            }
        }

        /// <summary>
        /// Walks the ContextWrapper chain from the row's context to the first Activity. It returns
        /// null if the chain ends without reaching one.
        /// </summary>
        protected Activity GetActivity()
        {
            Context context = ItemView.Context;
            while (context is ContextWrapper)
            {
                if (context is Activity)
                {
                    return (Activity)context;
                }
                context = ((ContextWrapper)context).BaseContext;
            }
            return null;
        }

        /// <summary>
        /// Disables size and quantity while the update delegate runs, then turns them back on.
        /// </summary>
        protected async Task UpdateItem(int? selectedQuantity, string selectedOptionNumber)
        {
            ViewModel.RunOnUIThread(() =>
            {
                selectSizeButton.Enabled = false;
                selectQuantityButton.Enabled = false;
            });
            var updateTask = ViewHolderAction_UpdateItem.Invoke(ViewModel, selectedQuantity, selectedOptionNumber);
            // The update task is awaited through RunSafe before the buttons are re-enabled.
            await updateTask.RunSafe();
            // IsCompleted is also true for faulted or cancelled tasks, so any finished update
            // re-enables the buttons.
            if (updateTask.IsCompleted)
            {
                ViewModel.RunOnUIThread(() =>
                {
                    selectSizeButton.Enabled = true;
                    selectQuantityButton.Enabled = true;
                });
            }
        }
    }
}
