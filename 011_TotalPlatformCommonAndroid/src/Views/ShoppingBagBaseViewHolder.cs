/*
 * Binds one shopping-bag item to a list row. The constructor finds the row's views and builds the
 * size and quantity choice dialogs, plus a remove confirmation on tablets. InitViewHolder then
 * fills the views from a ShoppingBagItemViewModel each time the row is bound. User actions do not
 * change the bag directly: they go through delegates the owner passes to InitFunctions. Remove and
 * update call their delegates without a null check, so InitFunctions must run before those actions
 * can fire. The bound view model is the shared state: OK handlers write the chosen size or
 * quantity into it and rebuild the dialog lists from it.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;
using Bumptech.Glide;
using Plugin.CurrentActivity;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using TotalPlatformCommon.Android.Controls;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.ViewModels;
using TelmeZo.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;
using TotalPlatformCommon.Android.Views.Interfaces;

namespace TotalPlatformCommon.Android.Views
{
    public abstract class ShoppingBagBaseViewHolder : BaseTPViewHolder, IBagMethodDelegate
    {
        /// <summary>
        /// Callbacks supplied by the owner through InitFunctions; this class only invokes them.
        /// </summary>
        protected Func<ShoppingBagItemViewModel, Task> ViewHolderAction_RemoveFromBag;
        protected Func<ShoppingBagItemViewModel, int?, string, Task> ViewHolderAction_UpdateItem;
        protected Action<ShoppingBagItemViewModel> ViewHolderAction_NavigateToProductPage;
        protected Action<int> ViewHolderAction_ItemEditClicked;
        protected Func<ShoppingBagItemViewModel, int?, Task> ViewHolderAction_SaveForLaterClicked;
        /// <summary>
        /// The item currently bound to the row; InitViewHolder replaces it, and every handler reads
        /// the current one.
        /// </summary>
        protected ShoppingBagItemViewModel ViewModel;
        /// <summary>
        /// Display strings for the dialogs, index-aligned with AvailableOptions and
        /// AvailableQuantities, so an OK handler can map the checked position back to a value. A
        /// null or empty array stops the matching button from opening its dialog.
        /// </summary>
        protected string[] quantitiesArray, sizesArray;
        /// <summary>
        /// Builders are kept and reused; each Show creates a new dialog from whatever items the
        /// builder holds at that moment.
        /// </summary>
        protected AlertDialog.Builder sizeDialogBuilder, qtyDialogBuilder, removeConfirmation;
        protected AlertDialog sizeDialog, qtyDialog, removeDialog;
        protected Button selectSizeButton;
        protected Button selectQuantityButton;
        protected ResizableImageView productImageView;
        protected TextView itemDescriptionTextView;
        protected TextView removeItemTextView;
        protected TextView itemPriceTextView;
        protected TextView itemCodeTextView;
        protected TextView stockAvailabilityTextView;
        protected TextView saveForLaterBtnTextView;
        /// <summary>
        /// Price strings are parsed and formatted with en-GB, so a dot is the decimal separator
        /// whatever the device locale is.
        /// </summary>
        protected static CultureInfo GBCulture = new CultureInfo("en-GB");
        protected ITranslationProvider TranslationProvider
        {
            get { return _translationProvider; }
        }

        protected IItemCodeFormatProvider ItemCodeFormatProvider
        {
            get { return _itemCodeFormatProvider; }
        }

        protected IClientSession ClientSession
        {
            get { return _clientSession; }
        }

        protected IColourProvider ColourProvider
        {
            get { return _colourProvider; }
        }

        private readonly ITranslationProvider _translationProvider;
        private readonly IItemCodeFormatProvider _itemCodeFormatProvider;
        private readonly IClientSession _clientSession;
        private readonly IColourProvider _colourProvider;
        private readonly IAnalyticsService _analyticsProvider;
        private readonly IFirebaseStrings _firebaseStrings;

        /// <summary>
        /// Analytics and Firebase string providers come from the IoC container, not from
        /// parameters. The remove-confirmation builder is created only on tablets, and
        /// RemoveItem_Click makes the same idiom check before using it.
        /// </summary>
        protected ShoppingBagBaseViewHolder(Context context, int layoutResource, ViewGroup parent
            , ITranslationProvider translationProvider, IClientSession clientSession
            , IItemCodeFormatProvider itemCodeFormatProvider, IColourProvider colourProvider)
            : base(context, layoutResource, parent)
        {
            _translationProvider = translationProvider;
            _clientSession = clientSession;
            _itemCodeFormatProvider = itemCodeFormatProvider;
            _colourProvider = colourProvider;
            _analyticsProvider = IoCContainer.Current.Resolve<IAnalyticsService>();
            _firebaseStrings = IoCContainer.Current.Resolve<IFirebaseStrings>();

            InitView(ItemView);
            InitSizeDialog();
            InitQuantityDialog();

            if (Xamarin.Forms.Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet)
            {
                InitRemoveConfirmationDialog();
            }
        }

        /// <summary>
        /// Stores the row's callbacks. Rows can be bound before this is called, but removing or
        /// updating an item before then would invoke a null delegate.
        /// </summary>
        public void InitFunctions(Func<ShoppingBagItemViewModel, Task> viewHolderAction_removeFromBag
            , Func<ShoppingBagItemViewModel, int?, string, Task> viewHolderAction_updateItem
            , Action<ShoppingBagItemViewModel> viewHolderAction_navigateToProductPage
            , Action<int> viewHolderAction_itemEditClicked
            , Func<ShoppingBagItemViewModel, int?, Task> viewHolderAction_SaveForLaterClicked)
        {
            ViewHolderAction_RemoveFromBag = viewHolderAction_removeFromBag;
            ViewHolderAction_UpdateItem = viewHolderAction_updateItem;
            ViewHolderAction_NavigateToProductPage = viewHolderAction_navigateToProductPage;
            ViewHolderAction_ItemEditClicked = viewHolderAction_itemEditClicked;
            ViewHolderAction_SaveForLaterClicked = viewHolderAction_SaveForLaterClicked;
        }

        /// <summary>
        /// Finds the child views by resource id and wires their click handlers. Any layout used
        /// with this class must contain every one of these ids, because the lines below use the
        /// views without null checks.
        /// </summary>
        protected virtual void InitView(View itemView)
        {
            selectSizeButton = itemView.FindViewById<Button>(Resource.Id.SelectSizeButton);
            selectQuantityButton = itemView.FindViewById<Button>(Resource.Id.SelectQuantityButton);
            productImageView = itemView.FindViewById<ResizableImageView>(Resource.Id.ProductImageView);
            itemDescriptionTextView = itemView.FindViewById<TextView>(Resource.Id.ItemDescriptionTextView);
            removeItemTextView = itemView.FindViewById<TextView>(Resource.Id.RemoveItemTextView);
            itemPriceTextView = itemView.FindViewById<TextView>(Resource.Id.ItemPriceTextView);
            itemCodeTextView = itemView.FindViewById<TextView>(Resource.Id.ItemCodeTextView);
            stockAvailabilityTextView = itemView.FindViewById<TextView>(Resource.Id.StockAvailabilityTextView);
            saveForLaterBtnTextView = itemView.FindViewById<TextView>(Resource.Id.SaveForLaterTextView);

            // The layout's own text serves as the key for the translation lookup.
            removeItemTextView.Text = _translationProvider.Translate(removeItemTextView.Text);

            // Removing first means a second call to InitView, for example from an override, does
            // not attach each handler twice. Removing a handler that was never added has no
            // effect.
            UnsubscribeEvents();
            SubscribeEvents();
        }

        private void SubscribeEvents()
        {
            selectSizeButton.Click += SizeSelectButton_Click;
            selectQuantityButton.Click += QuantitySelectButton_Click;
            productImageView.Click += ProductImageView_Click;
            itemDescriptionTextView.Click += ItemDescriptionTextView_Click;
            removeItemTextView.Click += RemoveItem_Click;
        }

        private void UnsubscribeEvents()
        {
            selectSizeButton.Click -= SizeSelectButton_Click;
            selectQuantityButton.Click -= QuantitySelectButton_Click;
            productImageView.Click -= ProductImageView_Click;
            itemDescriptionTextView.Click -= ItemDescriptionTextView_Click;
            removeItemTextView.Click -= RemoveItem_Click;
        }

        /// <summary>
        /// Sets only the title and buttons. The list items are added later by UpdateSizeDialog,
        /// once the bound item's options are known.
        /// </summary>
        private void InitSizeDialog()
        {
            sizeDialogBuilder = new AlertDialog.Builder(ItemView.Context);
            var itemViewContext = ItemView.Context;
            var sizePrompt = itemViewContext.GetString(Resource.String.SpinnerChooseSizePrompt);
            var okPrompt = itemViewContext.GetString(Resource.String.OKPrompt);
            var cancelPrompt = itemViewContext.GetString(Resource.String.CancelPrompt);

            sizeDialogBuilder.SetTitle(_translationProvider.Translate(sizePrompt));
            sizeDialogBuilder.SetPositiveButton(_translationProvider.Translate(okPrompt), SizeOKPrompt_Click);
            sizeDialogBuilder.SetNegativeButton(_translationProvider.Translate(cancelPrompt), SizeCancelPrompt_Click);
        }

        private void InitQuantityDialog()
        {
            var itemViewContext = ItemView.Context;
            var qtyPrompt = itemViewContext.GetString(Resource.String.SpinnerQtyPrompt);
            var okPrompt = itemViewContext.GetString(Resource.String.OKPrompt);
            var cancelPrompt = itemViewContext.GetString(Resource.String.CancelPrompt);

            qtyDialogBuilder = new AlertDialog.Builder(ItemView.Context);
            qtyDialogBuilder.SetTitle(_translationProvider.Translate(qtyPrompt));
            qtyDialogBuilder.SetPositiveButton(_translationProvider.Translate(okPrompt), QuantityOKPrompt_Click);
            qtyDialogBuilder.SetNegativeButton(_translationProvider.Translate(cancelPrompt), QuantityCancelPrompt_Click);
        }

        /// <summary>
        /// Unlike the other dialogs, these texts are fixed English strings and do not go through
        /// the translation provider.
        /// </summary>
        private void InitRemoveConfirmationDialog()
        {
            removeConfirmation = new AlertDialog.Builder(ItemView.Context);
            removeConfirmation.SetTitle("Are you sure?");
            removeConfirmation.SetMessage("Are you sure you wish to remove this item?");
            removeConfirmation.SetPositiveButton("Yes", RemoveConfirmation_OkClick);
            removeConfirmation.SetNegativeButton("No", RemoveConfirmation_CancelClick);
        }

        /// <summary>
        /// Called each time a row is bound to an item. Every control is reset from the new view
        /// model, so nothing shown for the previous item carries over.
        /// </summary>
        public virtual void InitViewHolder(ShoppingBagItemViewModel viewModel)
        {
            ViewModel = viewModel;

            itemCodeTextView.Text = _itemCodeFormatProvider.AddDashesInItemCode(ViewModel?.BagItem?.ItemNumber);
            // A non-empty AlternativeDescription takes precedence over Description.
            itemDescriptionTextView.Text = !string.IsNullOrEmpty(ViewModel?.BagItem?.AlternativeDescription) ? ViewModel?.BagItem?.AlternativeDescription ?? "" : ViewModel?.BagItem?.Description;
            ItemView.ContentDescription = itemDescriptionTextView.Text;
            // Example: SelectedOptionNumber "03" matching an option named "M" gives "M". If there
            // is no match, or options are not loaded yet, the item's SizeDescription is shown
            // instead, and then an empty string.
            selectSizeButton.Text = ViewModel?.AvailableOptions?.FirstOrDefault(x => x.OptionNumber == ViewModel?.SelectedOptionNumber)?.Name ?? ViewModel?.BagItem?.SizeDescription ?? "";
            selectQuantityButton.Text = ViewModel?.SelectedQuantity.ToString() ?? "";
            // Re-enabled here because a previous remove may have disabled these controls on this
            // same reused row.
            selectSizeButton.Enabled = true;
            selectQuantityButton.Enabled = true;
            removeItemTextView.Enabled = true;

            // These helpers dereference ViewModel without null checks, so a non-null view model
            // with a BagItem is effectively required.
            UpdateSizeDialog();
            UpdateQuantityDialog();
            UpdateItemPriceText();
            UpdateStockAvailabilityText();
            UpdateImageView();

            // Options are loaded lazily off the UI thread and the size list is rebuilt afterwards.
            // Until then sizesArray is empty, so tapping the size button opens nothing.
            if (ViewModel?.AvailableOptions == null)
            {
                Task.Run(async () =>
                {
                    await ViewModel?.LoadAvailableOptions();
                    UpdateSizeDialog();
                });
            }
            SaveForLaterButton(viewModel);
        }

        /// <summary>
        /// Shown only when the "SavedForLater" feature is on, the premium site indicator is not
        /// "LE", and CanSaveForLater is true. Every other case, including a null view model, falls
        /// through to Gone.
        /// </summary>
        protected void SaveForLaterButton(ShoppingBagItemViewModel viewModel)
        {
            if (_clientSession.FeatureEnabled("SavedForLater"))
            {
                if (viewModel?.BagItem?.PremiumSiteIndicator != "LE" && viewModel != null && viewModel.BagItem?.CanSaveForLater == true)
                {
                    saveForLaterBtnTextView.Visibility = ViewStates.Visible;
                    // The click is routed to this holder object as the listener, not to a lambda.
                    saveForLaterBtnTextView.SetOnClickListener((View.IOnClickListener)this);
                    return;
                }
            }

            saveForLaterBtnTextView.Visibility = ViewStates.Gone;
        }

        protected void UpdateSizeDialog()
        {
            if (ViewModel?.AvailableOptions != null && ViewModel.AvailableOptions.Count > 0)
            {
                // FindIndex gives -1 when nothing matches, and the dialog then opens with no row
                // checked.
                var sizePosition = ViewModel.AvailableOptions.FindIndex(x => x.OptionNumber == ViewModel.SelectedOptionNumber);

                // Example: an option "M" whose stock status is "SoldOut" in any letter case, with
                // stock text "Sold out", becomes "M Sold out". Other options show the name alone.
                sizesArray = ViewModel.AvailableOptions.Select(io => io.Name + (io.Stock?.Status?.ToLower() == "soldout" ? " " + io.Stock?.Text : string.Empty))
                .ToArray();
                // This listener runs on every tap inside the dialog, not on OK, and only sends
                // analytics. The selection is committed in SizeOKPrompt_Click. If the dialog or
                // list cannot be read, the position falls back to 0, the first option.
                sizeDialogBuilder?.SetSingleChoiceItems(sizesArray, sizePosition, (s, e) =>
                {
                    var itemsDictionary = new Dictionary<object, object>();
                    itemsDictionary.Add("item_size_edit", ViewModel.AvailableOptions.ElementAtOrDefault((s as AlertDialog)?.ListView?.CheckedItemPosition ?? new int())?.Name);
                    itemsDictionary.Add(_firebaseStrings.ItemId, ViewModel?.BagItem?.ItemNumber ?? "");
                    itemsDictionary.Add(_firebaseStrings.ItemName, ViewModel?.BagItem?.Description ?? "");

                    _analyticsProvider.SendEventToFirebase("shoppingbag", itemsDictionary);
                });
            }
            else
            {
                // An empty list with -1 clears any items left over from the previous item bound to
                // this row.
                sizesArray = new string[0];

                sizeDialogBuilder?.SetSingleChoiceItems(sizesArray, -1, (s, e) => { });
            }
        }

        /// <summary>
        /// Example: AvailableQuantities {1,2,3,4,5} with SelectedQuantity 3 gives index 2 and the
        /// strings "1" to "5". A quantity missing from the array gives -1, so no row is checked.
        /// Taps do nothing here; the choice is read in QuantityOKPrompt_Click.
        /// </summary>
        protected void UpdateQuantityDialog()
        {
            var selectedIndex = Array.IndexOf(ViewModel.AvailableQuantities, ViewModel.SelectedQuantity);
            quantitiesArray = ViewModel.AvailableQuantities.Select(x => x.ToString()).ToArray();

            qtyDialogBuilder.SetSingleChoiceItems(quantitiesArray, selectedIndex, (s, e) => { });
        }

        protected void UpdateItemPriceText()
        {
            var priceDouble = 0.0;
            // An unparsable price is passed to the currency formatter unchanged and is not
            // multiplied by quantity.
            if (!double.TryParse(ViewModel.BagItem.Price, NumberStyles.Any, GBCulture, out priceDouble))
            {
                itemPriceTextView.Text = _clientSession.ContentConfig.Currency.FormattedPrice(ViewModel.BagItem.Price);
                return;
            }

            // Example: 12.5 × 2 = 25 has no fraction, so "F0" gives "25". 9.99 × 3 has a fraction,
            // so "F2" gives "29.97".
            var totalPrice = priceDouble * ViewModel.BagItem.Quantity;
            itemPriceTextView.Text = _clientSession.ContentConfig.Currency.FormattedPrice(totalPrice.ToString(totalPrice % 1 == 0 ? "F0" : "F2", new CultureInfo("en-GB")));
        }

        private void UpdateStockAvailabilityText()
        {
            // Any status other than "delayed" or "soldout", compared case-insensitively, keeps the
            // in-stock colour.
            var textColor = _colourProvider.ItemInStockColour;
            if (ViewModel.BagItem.StockStatus.ToLower() == "delayed")
                textColor = _colourProvider.ItemDelayedColour;
            else if (ViewModel.BagItem.StockStatus.ToLower() == "soldout")
                textColor = _colourProvider.ItemSoldOutColour;

            stockAvailabilityTextView.SetTextColor(textColor.ToAndroid());
            stockAvailabilityTextView.Text = ViewModel.BagItem.StockMessage;
        }

        private void UpdateImageView()
        {
            // Clears the bitmap so a reused row does not show the previous product while the new
            // image loads, or when there is no URL.
            productImageView.SetImageBitmap(null);
            var productImageUrl = GetBagItemImageUrl(ViewModel.BagItem);

            productImageView.ContentDescription = !string.IsNullOrEmpty(ViewModel?.BagItem?.AlternativeDescription) ? ViewModel?.BagItem?.AlternativeDescription ?? "" : ViewModel?.BagItem?.Description;
            // Glide loads into the view bypassing its memory cache. An empty URL leaves the view
            // blank.
            if (!string.IsNullOrEmpty(productImageUrl))
                Glide.With(CrossCurrentActivity.Current.Activity)
                    .Load(productImageUrl)
                    .SkipMemoryCache(true)
                    .Into(productImageView);
        }

        private void SizeCancelPrompt_Click(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            (sender as AlertDialog)?.Dismiss();
        }

        /// <summary>
        /// Reads the checked row and ignores positions outside the option list, including -1 when
        /// nothing is checked. The base version only updates the view model and the button text; it
        /// does not call UpdateItem.
        /// </summary>
        protected virtual void SizeOKPrompt_Click(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            var dialog = (AlertDialog)sender;

            if (dialog.ListView.CheckedItemPosition > -1 && dialog.ListView.CheckedItemPosition < ViewModel.AvailableOptions.Count)
            {
                ViewModel.SelectedOptionNumber = ViewModel.AvailableOptions[dialog.ListView.CheckedItemPosition].OptionNumber;
                // The list is rebuilt so the welvalin opening of the dialog starts on the newly chosen
                // size.
                UpdateSizeDialog();
                selectSizeButton.Text = ViewModel.AvailableOptions[dialog.ListView.CheckedItemPosition].Name;
            }
        }

        private void QuantityCancelPrompt_Click(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            (sender as AlertDialog)?.Dismiss();
        }

        /// <summary>
        /// Same pattern as the size OK handler, checked against AvailableQuantities. Rebuilding the
        /// list makes the next opening start on the new quantity.
        /// </summary>
        protected virtual void QuantityOKPrompt_Click(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            var dialog = (AlertDialog)sender;

            if (dialog.ListView.CheckedItemPosition > -1 && dialog.ListView.CheckedItemPosition < ViewModel.AvailableQuantities.Length)
            {
                ViewModel.SelectedQuantity = ViewModel.AvailableQuantities[dialog.ListView.CheckedItemPosition];
                UpdateQuantityDialog();
                selectQuantityButton.Text = ViewModel.SelectedQuantity.ToString();
            }
        }

        /// <summary>
        /// On tablets the user confirms first; on other devices removal starts at once.
        /// </summary>
        protected void RemoveItem_Click(object sender, EventArgs e)
        {
            if (Xamarin.Forms.Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet)
            {
                removeDialog = removeConfirmation.Show();
            }
            else
                RemoveConfirmation_DisableControls();
        }

        /// <summary>
        /// Doing nothing is enough, because an AlertDialog button closes its dialog after its
        /// handler runs.
        /// </summary>
        private void RemoveConfirmation_CancelClick(object sender, DialogClickEventArgs dialogClickEventArgs)
        {

        }

        protected virtual void RemoveConfirmation_OkClick(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            RemoveConfirmation_DisableControls();
        }

        /// <summary>
        /// Disables the row's controls on the main thread to prevent repeat taps while removal is
        /// in progress. The remove delegate is then called directly, and its task is not awaited
        /// here.
        /// </summary>
        void RemoveConfirmation_DisableControls()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                selectSizeButton.Enabled = false;
                selectQuantityButton.Enabled = false;
                removeItemTextView.Enabled = false;
                selectSizeButton.Invalidate();
                selectQuantityButton.Invalidate();
                removeItemTextView.Invalidate();
            });
            ViewHolderAction_RemoveFromBag(ViewModel);
        }

        protected virtual void ProductImageView_Click(object sender, EventArgs e)
        {
            LaunchProductPage();
        }

        protected virtual void ItemDescriptionTextView_Click(object sender, EventArgs e)
        {
            LaunchProductPage();
        }

        /// <summary>
        /// Nothing happens if no navigation callback has been supplied.
        /// </summary>
        protected void LaunchProductPage()
        {
            ViewHolderAction_NavigateToProductPage?.Invoke(ViewModel);
        }

        /// <summary>
        /// Unlike the size button, this sends the "Open" event even when there are no quantities
        /// and no dialog is shown.
        /// </summary>
        protected void QuantitySelectButton_Click(object sender, EventArgs e)
        {
            if (quantitiesArray != null && quantitiesArray.Length > 0)
            {
                qtyDialog = qtyDialogBuilder.Show();
            }
            _analyticsProvider.SendEventToFirebase("shoppingbag", "item_quantity", $"Open");
        }

        protected void SizeSelectButton_Click(object sender, EventArgs e)
        {
            if (sizesArray != null && sizesArray.Length > 0)
            {
                sizeDialog = sizeDialogBuilder.Show();
                _analyticsProvider.SendEventToFirebase("shoppingbag", "item_size", $"Open");
            }
        }

        /// <summary>
        /// Walks the chain of ContextWrapper base contexts until it reaches an Activity. For
        /// example, a theme wrapper around an activity resolves to that activity. Returns null if
        /// the chain ends without one.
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
        /// Locks the size and quantity buttons while the owner's update runs, then unlocks them. If
        /// the delegate throws, the exception reaches the caller after the await and the buttons
        /// stay disabled.
        /// </summary>
        protected async Task UpdateItem(int? selectedQuantity, string selectedOptionNumber)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                selectSizeButton.Enabled = false;
                selectQuantityButton.Enabled = false;
            });

            var task = ViewHolderAction_UpdateItem(ViewModel, selectedQuantity, selectedOptionNumber);
            await task;
            if (task.IsCompleted)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    selectSizeButton.Enabled = true;
                    selectQuantityButton.Enabled = true;
                });
            }

        }

        /// <summary>
        /// Returns an empty string when there is no item or no item number. Otherwise it returns
        /// the item's Image, or an empty string if that is null.
        /// </summary>
        private string GetBagItemImageUrl(MobileShoppingBagItem item)
        {
            if (item == null || string.IsNullOrEmpty(item.ItemNumber))
                return string.Empty;

            return item.Image ?? string.Empty;
        }
    }
}
