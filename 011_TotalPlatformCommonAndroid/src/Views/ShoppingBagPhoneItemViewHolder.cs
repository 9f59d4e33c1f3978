/*
 * Binds one shopping-bag item to a phone row layout and switches the row between a read-only
 * summary and an edit mode with size and quantity pickers, a remove button and a save-for-later
 * button. InitView finds and translates this layout's views, and InitViewHolder fills them from a
 * view model. SetEditMode is the one place that swaps the visibilities and writes the view model's
 * Editing flag. Dialog confirmations and the Done button go through FinishEditing, which pushes
 * the selection through UpdateItem and then leaves edit mode. TurnOffEditModeAndRevertChanges
 * restores the last confirmed size and quantity, which are held in previousQuantity and
 * previousOption between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.ViewModels;
using TelmeZo.ViewModels;
using Xamarin.Forms.Platform.Android;
using ColourProvider = TotalPlatformCommon.Shared.Providers.ColourProvider;
using View = Android.Views.View;
using TotalPlatformCommon.Android.Providers;

namespace TotalPlatformCommon.Android.Views
{
    public class ShoppingBagPhoneItemViewHolder : ShoppingBagBaseViewHolder, View.IOnClickListener
    {
        public static int LayoutResource => Resource.Layout.ShoppingBagPhoneItem;
        
        /// <summary>
        /// Mirrors the last mode passed to SetEditMode.
        /// </summary>
        bool _inEditMode;
        LinearLayout itemDescriptionLayout;
        TextView editTextView;
        TextView doneEditingTextView;
        TextView sizeTextView;
        TextView selectedSizeTextView;
        TextView selectedQuantityTextView;
        TextView salePriceIndicatorTextView;
        LinearLayout personalisedItemCustomFields;
        TextView quantityTextView;
        /// <summary>
        /// Time in milliseconds, from SystemClock.ElapsedRealtime, of the last accepted
        /// save-for-later tap. It is used to drop repeated taps.
        /// </summary>
        long lastClickTime;
        /// <summary>
        /// These hold the last confirmed quantity (as text) and option number that a revert returns
        /// to. They are empty until a dialog confirms a value or a revert fills them from the
        /// labels.
        /// </summary>
        string previousQuantity;
        string previousOption;
        IAnalyticsService _analyticsProvider;
        IConfigurationProvider _configurationProvider;
        IAndroidLabelButtonStyleApplicator _androidLabelButtonStyleApplicator;
        ITypefaceProvider _typefaceProvider;

        public ShoppingBagPhoneItemViewHolder(
            global::Android.Content.Context context, 
            int layoutResource,
            ViewGroup parent, 
            ITranslationProvider translationProvider, 
            IClientSession clientSession,
            IItemCodeFormatProvider itemCodeFormatProvider,
            IColourProvider colourProvider,
            IAndroidLabelButtonStyleApplicator androidLabelButtonStyleApplicator,
            IAnalyticsService analyticsProvider,
            IConfigurationProvider configurationProvider,
            ITypefaceProvider typefaceProvider
        ) : base(
            context, 
            layoutResource, 
            parent,
            translationProvider,
            clientSession,
            itemCodeFormatProvider,
            colourProvider)
        {
            _androidLabelButtonStyleApplicator = androidLabelButtonStyleApplicator;
            _analyticsProvider = analyticsProvider;
            _configurationProvider = configurationProvider;
            _typefaceProvider = typefaceProvider;
            // Runs after _androidLabelButtonStyleApplicator is stored, because ApplyStyles calls
            // it. The views it styles must already have been found by this point.
            ApplyStyles();  
        }

        public override void InitViewHolder(ShoppingBagItemViewModel viewModel)
        {
            // The read-only labels are copied from the picker buttons before the null check, so
            // they match the buttons even when no bag item is bound.
            selectedSizeTextView.Text = selectSizeButton.Text;
            selectedQuantityTextView.Text = selectQuantityButton.Text;
            
            if (viewModel?.BagItem != null)
            {
                base.InitViewHolder(viewModel);
                
                // Special-event items show a fixed "Offer" label in the special-event colour in
                // place of the translated sale label.
                if (viewModel.IsSpecialEventItem)
                {
                    salePriceIndicatorTextView.Text = "Offer";
                    salePriceIndicatorTextView.SetTextColor(ColourProvider.SpecialEventColor.ToAndroid());
                }
                else
                {
                    // Translate Sales Label
                    salePriceIndicatorTextView.Text = TranslationProvider.Translate(salePriceIndicatorTextView.Text);
                }
                // BagItem is non-null here, so the item's discount flag decides whether the sale
                // indicator takes space in the row.
                if (viewModel.BagItem?.IsDiscount ?? true)
                {
                    salePriceIndicatorTextView.Visibility = ViewStates.Visible;
                }
                else
                {
                    salePriceIndicatorTextView.Visibility = ViewStates.Gone;
                }
                // Reads the ViewModel property rather than the argument, so this relies on
                // base.InitViewHolder having stored the argument there. Rebinding a row therefore
                // restores whatever mode the view model was last left in.
                SetEditMode(ViewModel.Editing);
                SetupPersonalisation();
                // Runs after all texts are set so that the combined spoken description picks up
                // their final values.
                SetupAccessibility(ViewModel.Editing);
            }            
        }
        
        public async Task TurnOffEditModeAndRevertChanges()
        {
            try
            {
                // Dismiss failures are swallowed so that the revert still goes ahead.
                sizeDialog?.Dismiss();
                qtyDialog?.Dismiss();
                removeDialog?.Dismiss();
            }
            catch (Exception) { }
            
            // If nothing was confirmed yet, the values currently shown become the revert target.
            // The option is found by a case-insensitive match of option names against the shown
            // size, so a shown "M" matches an option named "m" and takes its OptionNumber. If none
            // matches, the option is empty.
            if (string.IsNullOrEmpty(previousQuantity)) { previousQuantity = selectedQuantityTextView.Text; }
            if (string.IsNullOrEmpty(previousOption)) { previousOption = ViewModel?.AvailableOptions?.FirstOrDefault(o => o.Name.ToLower() == selectedSizeTextView.Text.ToLower())?.OptionNumber ?? string.Empty; }
            
            // Convert.ToInt32 throws FormatException on text that is not a whole number, so
            // previousQuantity must hold digits such as "2".
            ViewModel.SelectedQuantity = Convert.ToInt32(previousQuantity);
            ViewModel.SelectedOptionNumber = previousOption;

            // Edit mode is left before the awaited update, so the row shows its read-only labels
            // while UpdateItem runs. FinishEditing uses the opposite order.
            SetEditMode(false);
    
            await UpdateItem(ViewModel.SelectedQuantity, ViewModel.SelectedOptionNumber);

            // Labels and picker buttons are reset only after the update completes. The size text
            // comes from the option whose number equals previousOption, or is empty if there is
            // none.
            selectedQuantityTextView.Text = previousQuantity;
            selectedSizeTextView.Text = ViewModel?.AvailableOptions?.FirstOrDefault(o => o.OptionNumber == previousOption)?.Name ?? string.Empty;

            selectSizeButton.Text = selectedSizeTextView.Text;
            selectQuantityButton.Text = previousQuantity;
            
        }

        /// <summary>
        /// Finds this layout's own views after the base has found the shared ones, wires the Edit
        /// and Done taps, translates the fixed captions, and starts the row in read-only mode.
        /// </summary>
        protected override void InitView(View itemView)
        {
            base.InitView(itemView);
            
            itemDescriptionLayout = itemView.FindViewById<LinearLayout>(Resource.Id.ItemDescriptionLayout);
            editTextView = itemView.FindViewById<TextView>(Resource.Id.EditSizeTextView);
            doneEditingTextView = itemView.FindViewById<TextView>(Resource.Id.DoneEditingTextView);
            selectedSizeTextView = itemView.FindViewById<TextView>(Resource.Id.SelectedSizeTextView);
            selectedQuantityTextView = itemView.FindViewById<TextView>(Resource.Id.SelectedQuantityTextView);
            quantityTextView = itemView.FindViewById<TextView>(Resource.Id.QuantityTextView);
            salePriceIndicatorTextView = itemView.FindViewById<TextView>(Resource.Id.SalePriceIndicatorTextView);
            personalisedItemCustomFields = itemView.FindViewById<LinearLayout>(Resource.Id.personalisedItemCustomFields);
            sizeTextView = itemView.FindViewById<TextView>(Resource.Id.SizeTextView);
            
            // Handlers are added with +=, so InitView must run once per set of views or each tap
            // would fire its handler several times.
            editTextView.Click += EditTextView_OnClick;
            doneEditingTextView.Click += DoneEditing_OnClick;
            
            // translate static strings
            editTextView.Text = TranslationProvider.Translate(editTextView.Text);
            salePriceIndicatorTextView.Text = TranslationProvider.Translate(salePriceIndicatorTextView.Text);
            // Captions are built from a translation key plus ": ", so a translation of "Size" to
            // "Taille" shows "Taille: ".
            sizeTextView.Text = TranslationProvider.Translate("Size") + ": ";
            quantityTextView.Text = TranslationProvider.Translate("Qty") + ": ";
            // The spoken label uses the full word while the visible caption uses the short "Qty"
            // form.
            quantityTextView.ContentDescription = TranslationProvider.Translate("Quantity");
            doneEditingTextView.Text = TranslationProvider.Translate(doneEditingTextView.Text);
            
            SaveForLaterButton();
            // The read-only branch of SetEditMode only null-checks ViewModel, so it can run here
            // before any view model is bound.
            SetEditMode(false);
        }

        protected override async void SizeOKPrompt_Click(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            base.SizeOKPrompt_Click(sender, dialogClickEventArgs);
            
            var dialog = (global::Android.App.AlertDialog)sender;
            // CheckedItemPosition is -1 when no row is checked, and the upper bound keeps it
            // inside AvailableOptions. With three options, position 1 picks the second one. A
            // valid pick becomes the revert target and is saved through FinishEditing.
            if (dialog.ListView.CheckedItemPosition > -1)
            {
                if (dialog.ListView.CheckedItemPosition < ViewModel.AvailableOptions.Count)
                {
                    previousOption = ViewModel.AvailableOptions[dialog.ListView.CheckedItemPosition].OptionNumber;
                    selectedSizeTextView.Text = ViewModel.AvailableOptions[dialog.ListView.CheckedItemPosition].Name;
                    await FinishEditing();
                }
            }
        }

        protected override async void QuantityOKPrompt_Click(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            // ViewModel.SelectedQuantity is read after the base handler, so the base is expected
            // to store the picked quantity there first.
            base.QuantityOKPrompt_Click(sender,dialogClickEventArgs);
            
            // The chosen quantity becomes the revert target for TurnOffEditModeAndRevertChanges,
            // as the chosen option does.
            previousQuantity = ViewModel.SelectedQuantity.ToString();
            selectedQuantityTextView.Text = ViewModel.SelectedQuantity.ToString();
            await FinishEditing();
        }

        protected override void ProductImageView_Click(object sender, EventArgs e)
        {
            base.ProductImageView_Click(sender, e);
            // After the base handling, a back press is sent to the hosting activity, if there is
            // one.
            GetActivity()?.OnBackPressed();
        }

        protected override void ItemDescriptionTextView_Click(object sender, EventArgs e)
        {
            base.ItemDescriptionTextView_Click(sender, e);
            GetActivity()?.OnBackPressed();
        }

        /// <summary>
        /// Sets Edit Mode
        /// </summary>
        /// <param name="editMode">Edit Mode</param>
        void SetEditMode(bool editMode)
        {
            // Keeping Editing in step with the row lets a later InitViewHolder restore the same
            // mode.
            if (ViewModel != null)
            {
                ViewModel.Editing = editMode;
            }
            
            if (editMode)
            {
                // Edit mode spells the caption out in full ("Quantity: "), while read mode uses
                // "Qty: ".
                quantityTextView.Text = $"{TranslationProvider.Translate("Quantity")}: ";
                selectSizeButton.Visibility = ViewStates.Visible;
                selectQuantityButton.Visibility = ViewStates.Visible;
                removeItemTextView.Visibility = ViewStates.Visible;
                doneEditingTextView.Visibility = ViewStates.Visible;

                editTextView.Visibility = ViewStates.Gone;
                selectedSizeTextView.Visibility = ViewStates.Gone;
                selectedQuantityTextView.Visibility = ViewStates.Gone;
                stockAvailabilityTextView.Visibility = ViewStates.Gone;

                // Invisible rather than Gone keeps the button's space in the layout. It is shown
                // only when the feature is on, the item is not marked "LE" and the item allows
                // saving for later.
                saveForLaterBtnTextView.Visibility = ViewStates.Invisible;
                if (ClientSession.FeatureEnabled("SavedForLater"))
                {
                    if (ViewModel?.BagItem?.PremiumSiteIndicator != "LE" && ViewModel?.BagItem?.CanSaveForLater == true)
                    {
                        saveForLaterBtnTextView.Visibility = ViewStates.Visible;
                    }
                }

                // ViewModel and BagItem are read directly here, so entering edit mode requires a
                // bound item. Items marked "LE" get disabled pickers unless configuration allows
                // edits of premium products.
                if (ViewModel.BagItem.PremiumSiteIndicator == "LE" && _configurationProvider.AllowBagEditsOfPremiumProducts == false)
                {
                    selectSizeButton.Enabled = false;
                    selectQuantityButton.Enabled = false;
                }
            }
            else
            {
                quantityTextView.Text = $"{TranslationProvider.Translate("Qty")}: ";
                selectSizeButton.Visibility = ViewStates.Gone;
                selectQuantityButton.Visibility = ViewStates.Gone;
                removeItemTextView.Visibility = ViewStates.Gone;
                doneEditingTextView.Visibility = ViewStates.Gone;
                
                editTextView.Visibility = ViewStates.Visible;
                selectedSizeTextView.Visibility = ViewStates.Visible;
                selectedQuantityTextView.Visibility = ViewStates.Visible;
                stockAvailabilityTextView.Visibility = ViewStates.Visible;

                saveForLaterBtnTextView.Visibility = ViewStates.Invisible;
            }
            
            _inEditMode = editMode;
        }

        /// <summary>
        /// Done Editing Click
        /// </summary>
        async void DoneEditing_OnClick(object sender, EventArgs eventArgs)
        {
            // Logs the analytics event, then saves the current selection and leaves edit mode.
            _analyticsProvider.TrackEvent("Shop Bag", "Edit Item", "Done");

            await FinishEditing();
        }
        
        /// <summary>
        /// Sets Edit Mode
        /// </summary>
        void EditTextView_OnClick(object sender, EventArgs eventArgs)
        {
            _analyticsProvider.TrackEvent("Shopping Bag", "Edit", "bag-drawer-product-listing-edit-cta-selected");
            
            // Options are loaded on a thread-pool task that is not awaited, so the row switches to
            // edit mode at once. The size dialog is rebuilt only once loading finishes.
            Task.Run(async () =>
            {
                await ViewModel.LoadAvailableOptions();
                UpdateSizeDialog();
            });
            
            // Tells the listener, if any, which layout position entered edit mode. This happens
            // before the row's own views switch.
            ViewHolderAction_ItemEditClicked?.Invoke(LayoutPosition);
            
            SetEditMode(true);
        }
        
        void ApplyStyles()
        {
            _androidLabelButtonStyleApplicator.ApplyStyle(doneEditingTextView, "BagDoneButton");
            _androidLabelButtonStyleApplicator.ApplyStyle(editTextView, "BorderedPushButton");
            _androidLabelButtonStyleApplicator.ApplyStyle(removeItemTextView, "BorderedPushButton");
            _androidLabelButtonStyleApplicator.ApplyStyle(saveForLaterBtnTextView, "BorderedPushButton");
        }

        /// <summary>
        /// Shows the button only when the feature is enabled, the item is not marked "LE", and a
        /// bound view model is editing. Every other case, including no view model, leaves it
        /// Invisible. Unlike SetEditMode, this method does not check CanSaveForLater.
        /// </summary>
        private void SaveForLaterButton()
        {
            if (ClientSession.FeatureEnabled("SavedForLater"))
            {
                if (ViewModel?.BagItem?.PremiumSiteIndicator != "LE")
                {
                    if(ViewModel != null && ViewModel.Editing)
                    {
                        saveForLaterBtnTextView.Visibility = ViewStates.Visible;
                        return;
                    }
                    saveForLaterBtnTextView.Visibility = ViewStates.Invisible;
                    return;
                }
            }
            saveForLaterBtnTextView.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Builds one spoken description for the whole row from its texts joined by ", ", and hides
        /// the covered views from accessibility services so they are not read twice. In read mode
        /// the description also carries size, quantity and stock, e.g. "Shirt, 20.00, 123-456,
        /// Size: , M, Quantity, 2, In stock", and only the Edit button stays separately focusable.
        /// In edit mode the pickers, remove button and captions are focusable on their own instead.
        /// </summary>
        private void SetupAccessibility(bool isEditing)
        {
            var values = new List<string>() 
            { 
                itemDescriptionTextView.Text, 
                itemPriceTextView.Text, 
                itemCodeTextView.Text, 
            };

            productImageView.ImportantForAccessibility = ImportantForAccessibility.No;
            itemDescriptionTextView.ImportantForAccessibility = ImportantForAccessibility.No;
            itemPriceTextView.ImportantForAccessibility = ImportantForAccessibility.No;
            itemCodeTextView.ImportantForAccessibility = ImportantForAccessibility.No;
            // Set to No here and switched back to Yes in the edit-mode branch below.
            quantityTextView.ImportantForAccessibility = ImportantForAccessibility.No;
            selectedQuantityTextView.ImportantForAccessibility = ImportantForAccessibility.No;
            stockAvailabilityTextView.ImportantForAccessibility = ImportantForAccessibility.No;

            if (isEditing)
            {
                selectSizeButton.ImportantForAccessibility = ImportantForAccessibility.Yes;
                selectQuantityButton.ImportantForAccessibility = ImportantForAccessibility.Yes;
                removeItemTextView.ImportantForAccessibility = ImportantForAccessibility.Yes;
                editTextView.ImportantForAccessibility = ImportantForAccessibility.No;
                sizeTextView.ImportantForAccessibility = ImportantForAccessibility.Yes;
                quantityTextView.ImportantForAccessibility = ImportantForAccessibility.Yes;
            }
            else
            {
                values.Add(sizeTextView.Text);
                values.Add(selectedSizeTextView.Text);
                values.Add(quantityTextView.ContentDescription);
                values.Add(selectedQuantityTextView.Text);
                values.Add(stockAvailabilityTextView.Text);

                selectSizeButton.ImportantForAccessibility = ImportantForAccessibility.No;
                selectQuantityButton.ImportantForAccessibility = ImportantForAccessibility.No;
                removeItemTextView.ImportantForAccessibility = ImportantForAccessibility.No;
                editTextView.ImportantForAccessibility = ImportantForAccessibility.Yes;
                sizeTextView.ImportantForAccessibility = ImportantForAccessibility.No;
                selectedSizeTextView.ImportantForAccessibility = ImportantForAccessibility.No;
            }
            
            ItemView.ContentDescription = string.Join(", ", values);
        }
        
        /// <summary>
        /// Sets up personalisation.
        /// </summary>
        void SetupPersonalisation()
        {
            // PersonalisationFields take priority over CustomItemFields, so only one of the two
            // lists is ever shown.
            if (ViewModel.BagItem.PersonalisationFields is not null && ViewModel.BagItem.PersonalisationFields.Any())
            {
                personalisedItemCustomFields.Visibility = ViewStates.Visible;

                // Existing rows are cleared first so that repeated binds do not stack duplicate
                // fields.
                personalisedItemCustomFields.RemoveAllViews();
                var layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

                foreach (var item in ViewModel.BagItem.PersonalisationFields)
                {
                    // Don't show custom item fields with "image" in the field name.
                    if (!item.Field.ToLower().Contains("image"))
                    {
                        // Each field becomes one line of text, such as "Initials: AB".
                        var customField = $"{item.Field}: {item.Value}";

                        var customFieldView = new TextView(GetActivity())
                        {
                            Text = customField
                        };
                        customFieldView.SetTextColor(global::Android.Graphics.Color.Black);
                        // Size is in scale-independent pixels, so it follows the user's font-size
                        // setting.
                        customFieldView.SetTextSize(global::Android.Util.ComplexUnitType.Sp, 14);
                        customFieldView.LayoutParameters = layoutParams;
                        customFieldView.SetPadding(0, 0, 0, 7);
                        customFieldView.Typeface = _typefaceProvider.LightTypeface();

                        personalisedItemCustomFields.AddView(customFieldView);

                    }
                }
            }
            else
            {
                // CustomItemFields are used only when there are no personalisation fields, and
                // they are rendered the same way.
                if (ViewModel.BagItem.CustomItemFields is not null && ViewModel.BagItem.CustomItemFields.Any())
                {
                    personalisedItemCustomFields.Visibility = ViewStates.Visible;

                    personalisedItemCustomFields.RemoveAllViews();
                    var layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

                    foreach (var item in ViewModel.BagItem.CustomItemFields)
                    {
                        // Don't show custom item fields with "image" in the field name.
                        if (!item.Field.ToLower().Contains("image"))
                        {
                            var customField = $"{item.Field}: {item.Value}";

                            var customFieldView = new TextView(GetActivity())
                            {
                                Text = customField
                            };
                            customFieldView.SetTextColor(global::Android.Graphics.Color.Black);
                            customFieldView.SetTextSize(global::Android.Util.ComplexUnitType.Sp, 14);
                            customFieldView.LayoutParameters = layoutParams;
                            customFieldView.SetPadding(0, 0, 0, 7);
                            customFieldView.Typeface = _typefaceProvider.LightTypeface();

                            personalisedItemCustomFields.AddView(customFieldView);

                        }
                    }
                }
                else
                {
                    // With neither list present, the area is hidden and emptied so a rebound row
                    // shows no fields left from an earlier item.
                    personalisedItemCustomFields.Visibility = ViewStates.Gone;
                    personalisedItemCustomFields.RemoveAllViews();
                }
            }
        }

        /// <summary>
        /// Finished editing a bag item and updates it.
        /// </summary>
        /// <returns></returns>
        async Task FinishEditing()
        {
            // UpdateItem completes before edit mode is left, so the pickers stay visible while the
            // update runs.
            await UpdateItem(ViewModel.SelectedQuantity, ViewModel.SelectedOptionNumber);
            SetEditMode(false);
        }

        void View.IOnClickListener.OnClick(View view)
        {
            // Only save-for-later taps are handled. A tap within 1000 ms of the last accepted one
            // is dropped, and only accepted taps reset the timer. With taps at 5000, 5600 and 6100
            // ms, the second is ignored and the third is accepted, since 6100 - 5000 = 1100.
            if (view.Id == saveForLaterBtnTextView.Id)
            {
                if (SystemClock.ElapsedRealtime() - lastClickTime < 1000) 
                    return;

                lastClickTime = SystemClock.ElapsedRealtime();
                ViewHolderAction_SaveForLaterClicked?.Invoke(ViewModel, LayoutPosition);
            }
          
        }
    }
    
}
