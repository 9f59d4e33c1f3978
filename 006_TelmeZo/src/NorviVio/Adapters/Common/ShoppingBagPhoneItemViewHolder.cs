/*
 * Drives one shopping-bag row on phones, switching between a read-only summary and an edit mode
 * where size and quantity pickers, remove, done and save-for-later controls appear. InitView looks
 * up, wires and styles the views. InitViewHolder then binds a view model, copies the base pickers'
 * text into the summary labels, restores edit mode from the view model and rebuilds the
 * personalisation lines. Picking a size or quantity, or tapping done, sends the selection through
 * the base UpdateItem and leaves edit mode. The last confirmed option and quantity are kept in
 * fields so TurnOffEditModeAndRevertChanges can restore them and push them back through
 * UpdateItem.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using NorviVio.Helpers;
using NorviVio.Navigation;
using TelmeZo;
using TelmeZo.Extensions;
using TelmeZo.Models;
using TelmeZo.Models.Personalisation;
using TelmeZo.Services;
using TelmeZo.ViewModels;

namespace NorviVio.Adapters.Common
{
    /// <summary>
    /// Phone layout of a bag row: adds an edit/done toggle to the base holder and handles
    /// save-for-later taps when registered as a view's click listener.
    /// </summary>
    public class ShoppingBagPhoneItemViewHolder : ShoppingBagBaseViewHolder, View.IOnClickListener
    {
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
        /// Milliseconds from SystemClock.ElapsedRealtime at the last accepted save-for-later tap;
        /// starting at zero lets the first tap through.
        /// </summary>
        long lastClickTime = 0;
        /// <summary>
        /// Last confirmed quantity as text, paired with previousOption as the revert target; empty
        /// means nothing confirmed yet, so the revert falls back to what the summary labels show.
        /// </summary>
        string previousQuantity = "";
        string previousOption = "";

        public ShoppingBagPhoneItemViewHolder(View itemView, Func<ShoppingBagItemViewModel, Task> viewHolderAction_removeFromBag, Func<ShoppingBagItemViewModel, int?, string, Task> viewHolderAction_updateItem, Action<ShoppingBagItemViewModel> viewHolderAction_navigateToProductPage, Action<int> viewHolderAction_itemEditClicked, Func<ShoppingBagItemViewModel, int?, Task> viewHolderAction_SaveForLaterClicked) : base(itemView, viewHolderAction_removeFromBag, viewHolderAction_updateItem, viewHolderAction_navigateToProductPage, viewHolderAction_itemEditClicked, viewHolderAction_SaveForLaterClicked)
        {
        }

        /// <summary>
        /// The view lookups must come first, because the click hooks, translation, SetEditMode and
        /// styling below all use the fields they fill.
        /// </summary>
        protected override void InitView(View itemView)
        {
            base.InitView(itemView);

            itemDescriptionLayout = itemView.FindViewById<LinearLayout>(Resource.Id.item_description_layout);
            editTextView = itemView.FindViewById<TextView>(Resource.Id.edit_textview);
            doneEditingTextView = itemView.FindViewById<TextView>(Resource.Id.donetextview);
            selectedSizeTextView = itemView.FindViewById<TextView>(Resource.Id.selectedSizeTextView);
            selectedQuantityTextView = itemView.FindViewById<TextView>(Resource.Id.selectedQuantityTextView);
            quantityTextView = itemView.FindViewById<TextView>(Resource.Id.quantity_textview);
            salePriceIndicatorTextView = itemView.FindViewById<TextView>(Resource.Id.salePriceIndicatorTextView);
            personalisedItemCustomFields = itemView.FindViewById<LinearLayout>(Resource.Id.df_PersonalisedItemCustomFields);
            sizeTextView = itemView.FindViewById<TextView>(Resource.Id.size_textview);

            editTextView.Click += EditTextView_OnClick;
            doneEditingTextView.Click += DoneEditing_OnClick;

            editTextView.Translate();
            salePriceIndicatorTextView.Translate();

            // The quantity caption is rewritten by SetEditMode: "Quantity" in edit mode, "Qty"
            // otherwise.
            sizeTextView.Text = "Size".Translate() + ": ";
            quantityTextView.Text = "Qty".Translate() + ": ";

            doneEditingTextView.Translate();

            SaveForLaterButton();

            // Starts the row in summary mode; that branch touches the view model only through the
            // guarded Editing write.
            SetEditMode(false);

            ApplyGELToView(itemView.Context);
        }

        /// <summary>
        /// Styles done as the primary action and edit, save-for-later and remove as bordered
        /// buttons, with a helper built for this context.
        /// </summary>
        private void ApplyGELToView(Context context)
        {
            var layoutHelper = new GELLayoutHelper(context);
            layoutHelper.StyleAsPrimaryButton(doneEditingTextView);
            layoutHelper.StyleAsBorderedButton(editTextView);

            layoutHelper.StyleAsBorderedButton(saveForLaterBtnTextView);
            layoutHelper.StyleAsBorderedButton(removeItemTextView);
            layoutHelper.StyleAsBorderedButton(saveForLaterBtnTextView);
        }

        /// <summary>
        /// Shows save-for-later only when the SavedForLater feature is on, the item's
        /// PremiumSiteIndicator is not "LE" and the view model is editing; every other case gives
        /// Invisible, which keeps the button's layout space. With a null ViewModel the indicator
        /// check passes and the Editing check gives Invisible.
        /// </summary>
        private void SaveForLaterButton()
        {
            if (ClientSession.Current.FeatureEnabled("SavedForLater"))
            {
                if (ViewModel?.BagItem?.PremiumSiteIndicator != "LE")
                {
                    if (ViewModel != null && ViewModel.Editing)
                    {
                        saveForLaterBtnTextView.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        saveForLaterBtnTextView.Visibility = ViewStates.Invisible;
                    }
                }
                else
                {
                    saveForLaterBtnTextView.Visibility = ViewStates.Invisible;
                }
            }
            else
            {
                saveForLaterBtnTextView.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Reads the checked row of the size dialog; -1 (nothing checked) or a position past
        /// AvailableOptions changes nothing. Otherwise, e.g. position 2, option 2's number becomes
        /// the revert target and its name the summary text before the update is sent.
        /// </summary>
        protected override async void SizeOKPrompt_Click(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            base.SizeOKPrompt_Click(sender, dialogClickEventArgs);
            var senderAlert = (AlertDialog)sender;
            if ((senderAlert.ListView.CheckedItemPosition > -1) && (senderAlert.ListView.CheckedItemPosition < ViewModel.AvailableOptions.Count))
            {
                previousOption = ViewModel.AvailableOptions[senderAlert.ListView.CheckedItemPosition].OptionNumber;
                selectedSizeTextView.Text = ViewModel.AvailableOptions[senderAlert.ListView.CheckedItemPosition].Name;
                await FinishEditing();
            }
        }

        protected override async void QuantityOKPrompt_Click(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            // The chosen quantity becomes the revert target, as the chosen option does.
            base.QuantityOKPrompt_Click(sender, dialogClickEventArgs);
            previousQuantity = ViewModel.SelectedQuantity.ToString();
            selectedQuantityTextView.Text = ViewModel.SelectedQuantity.ToString();

            // Saves at once and leaves edit mode, so a quantity pick does not wait for the done
            // button.
            await FinishEditing();
        }

        /// <summary>
        /// Runs when a view model is bound; every view state set here is derived from that model.
        /// </summary>
        public override void InitViewHolder(ShoppingBagItemViewModel viewModel)
        {
            base.InitViewHolder(viewModel);

            // Summary labels copy the picker buttons' text as the base bind left it, so both modes
            // show the same size and quantity.
            selectedSizeTextView.Text = selectSizeButton.Text;
            selectedQuantityTextView.Text = selectQuantityButton.Text;
            // Only IsDiscount == true shows the sale marker; false, null or a missing item removes
            // it with Gone.
            salePriceIndicatorTextView.Visibility = viewModel?.BagItem?.IsDiscount == true ? ViewStates.Visible : ViewStates.Gone;
            // A row bound while ViewModel.Editing is true reopens with its pickers visible.
            SetEditMode(ViewModel.Editing);
            SetupPersonalisation();
        }

        /// <summary>
        /// Fills the container with one "Field: Value" line per field, using PersonalisationFields
        /// when it has entries, otherwise CustomItemFields; e.g. field Colour with value Red gives
        /// "Colour: Red". Each branch clears the container first so lines from an earlier binding
        /// do not stay, and it is hidden with Gone when neither list has entries.
        /// </summary>
        private void SetupPersonalisation()
        {
            if (ViewModel.BagItem.PersonalisationFields?.Any() == true)
            {
                personalisedItemCustomFields.Visibility = ViewStates.Visible;
                personalisedItemCustomFields.RemoveAllViews();
                // All lines share one layout params object: full width, height wrapping the text.
                LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);

                foreach (var cfField in ViewModel.BagItem.PersonalisationFields)
                {
                    // Lowercasing before Contains makes the test case-insensitive, so "Image URL"
                    // and "image" are both skipped.
                    if (!cfField.Field.ToLower().Contains("image"))
                    {
                        string customFieldText = cfField.Field + ": " + cfField.Value;
                        TextView textView = new TextView(GetActivity())
                        {
                            Text = customFieldText
                        };

                        textView.SetTextColor(Color.Black);
                        textView.SetTextSize(Android.Util.ComplexUnitType.Sp, 14);
                        textView.LayoutParameters = layoutParams;
                        textView.SetPadding(0, 0, 0, 7);
                        Typeface font = Typeface.CreateFromAsset(GetActivity().Assets, "Fonts/AzoSans-Light.otf");
                        textView.Typeface = font;

                        personalisedItemCustomFields.AddView(textView);
                    }
                }
            }
            else if (ViewModel.BagItem.CustomItemFields?.Any() == true)
            {
                // Reached only when PersonalisationFields is null or empty; builds the same lines
                // from CustomItemFields.
                personalisedItemCustomFields.Visibility = ViewStates.Visible;
                personalisedItemCustomFields.RemoveAllViews();
                LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);

                foreach (var cfField in ViewModel.BagItem.CustomItemFields)
                {
                    if (!cfField.Field.ToLower().Contains("image"))
                    {
                        string customFieldText = cfField.Field + ": " + cfField.Value;
                        TextView textView = new TextView(GetActivity())
                        {
                            Text = customFieldText
                        };

                        textView.SetTextColor(Color.Black);
                        textView.SetTextSize(Android.Util.ComplexUnitType.Sp, 14);
                        textView.LayoutParameters = layoutParams;
                        textView.SetPadding(0, 0, 0, 7);
                        Typeface font = Typeface.CreateFromAsset(GetActivity().Assets, "Fonts/AzoSans-Light.otf");
                        textView.Typeface = font;

                        personalisedItemCustomFields.AddView(textView);
                    }
                }
            }
            else
            {
                personalisedItemCustomFields.Visibility = ViewStates.Gone;
                personalisedItemCustomFields.RemoveAllViews();
            }
        }

        /// <summary>
        /// Records the mode in ViewModel.Editing so a later InitViewHolder restores it. Edit mode
        /// shows the pickers, remove and done and hides edit, the summary labels and stock text;
        /// summary mode is the reverse. Save-for-later starts Invisible and shows only in edit mode
        /// when the feature is on, the indicator is not "LE" and CanSaveForLater is true.
        /// </summary>
        public void SetEditMode(bool editMode)
        {
            if (ViewModel != null)
                ViewModel.Editing = editMode;
            
            if (editMode == true)
            {
                quantityTextView.Text = "Quantity".Translate() + ": ";
                selectSizeButton.Visibility = ViewStates.Visible;
                selectQuantityButton.Visibility = ViewStates.Visible;
                removeItemTextView.Visibility = ViewStates.Visible;
                doneEditingTextView.Visibility = ViewStates.Visible;
                editTextView.Visibility = ViewStates.Gone;
                selectedSizeTextView.Visibility = ViewStates.Gone;
                selectedQuantityTextView.Visibility = ViewStates.Gone;
                stockAvailabilityTextView.Visibility = ViewStates.Gone;
                saveForLaterBtnTextView.Visibility = ViewStates.Invisible;

                if (ClientSession.Current.FeatureEnabled("SavedForLater"))
                {
                    if (ViewModel?.BagItem?.PremiumSiteIndicator != "LE")
                    {
                        if (ViewModel?.BagItem?.CanSaveForLater == true)
                            saveForLaterBtnTextView.Visibility = ViewStates.Visible;
                    }
                }

                // For "LE" items the pickers show but are disabled. ViewModel is dereferenced
                // without a null check here, so edit mode needs a bound view model.
                if (ViewModel.BagItem.PremiumSiteIndicator == "LE")
                {
                    selectSizeButton.Enabled = false;
                    selectQuantityButton.Enabled = false;
                }
            }
            else
            {
                quantityTextView.Text = "Qty".Translate() + ": ";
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
        /// Records the done tap in analytics, then saves and leaves edit mode.
        /// </summary>
        protected async void DoneEditing_OnClick(object sender, EventArgs e)
        {
            TelmeZo.Analytics.TrackEvent("Shop Bag", "Edit Item", "Done");
            await FinishEditing();
        }

        /// <summary>
        /// Waits for UpdateItem with the selected quantity and option number before returning to
        /// summary mode; if the update throws, edit mode stays on.
        /// </summary>
        async Task FinishEditing()
        {
            await UpdateItem(ViewModel.SelectedQuantity, ViewModel.SelectedOptionNumber);
            SetEditMode(false);
        }

        /// <summary>
        /// Closes any open dialog, puts the last confirmed quantity and option back into the view
        /// model, leaves edit mode, sends those values through UpdateItem and then rewrites labels
        /// and picker text to match.
        /// </summary>
        public async Task TurnOffEditModeAndRevertChanges()
        {
            // Exceptions from dismissing are swallowed so they do not stop the revert.
            try
            {
                sizeDialog?.Dismiss();
                qtyDialog?.Dismiss();
                removeDialog?.Dismiss();
            }
            catch (Exception)
            { }

            // With no confirmed pick yet, the summary text becomes the target; e.g. a label
            // showing "2" restores quantity 2.
            if (string.IsNullOrEmpty(previousQuantity))
            {
                previousQuantity = selectedQuantityTextView.Text;
            }
            if (string.IsNullOrEmpty(previousOption))
            {
                // Matches the summary's size name to an option name, ignoring case; no match gives
                // an empty option number.
                previousOption = ViewModel?.AvailableOptions?.FirstOrDefault(o => o.Name.ToLower() == selectedSizeTextView.Text.ToLower())?.OptionNumber ?? string.Empty;
            }

            // Convert.ToInt32 throws on text that is not a whole number.
            ViewModel.SelectedQuantity = Convert.ToInt32(previousQuantity);
            ViewModel.SelectedOptionNumber = previousOption;

            SetEditMode(false);

            await UpdateItem(ViewModel.SelectedQuantity, ViewModel.SelectedOptionNumber);

            selectedQuantityTextView.Text = previousQuantity;
            // Takes the name of the option whose number matches; an empty or unknown number leaves
            // the label empty.
            selectedSizeTextView.Text = ViewModel?.AvailableOptions?.FirstOrDefault(o => o.OptionNumber == previousOption)?.Name ?? string.Empty;


            // Picker buttons are synced so reopening edit mode starts from the restored values.
            selectSizeButton.Text = selectedSizeTextView.Text;
            selectQuantityButton.Text = previousQuantity;
        }

        /// <summary>
        /// Enters edit mode and notifies the parent with LayoutPosition without waiting for
        /// options: LoadAvailableOptions runs in a thread-pool task and the size dialog is
        /// refreshed when it completes.
        /// </summary>
        protected void EditTextView_OnClick(object sender, EventArgs e)
        {
            Analytics.TrackEvent("Shopping Bag", "Edit", "bag-drawer-product-listing-edit-cta-selected");
            Task.Run(async () =>
            {
                await ViewModel.LoadAvailableOptions();
                UpdateSizeDialog();
            });
            ViewHolderAction_ItemEditClicked?.Invoke(LayoutPosition);
            SetEditMode(true);
        }

        /// <summary>
        /// After the base handling, the activity's back action runs unless IsSaleClearance is set.
        /// </summary>
        protected override void ProductImageView_Click(object sender, EventArgs e)
        {
            base.ProductImageView_Click(sender, e);

            if(!IsSaleClearance)
                this.GetActivity()?.OnBackPressed();
        }

        /// <summary>
        /// Always runs the activity's back action after the base handling.
        /// </summary>
        protected override void ItemDescriptionTextView_Click(object sender, EventArgs e)
        {
            base.ItemDescriptionTextView_Click(sender, e);

            this.GetActivity()?.OnBackPressed();
        }

        /// <summary>
        /// Handles only the save-for-later view and drops taps within 1000 ms of the last accepted
        /// one: accepted at 5000 ms, a tap at 5600 ms is ignored and one at 6100 ms passes the view
        /// model and LayoutPosition on.
        /// </summary>
        void View.IOnClickListener.OnClick(View view)
        {
            if (view.Id == saveForLaterBtnTextView.Id)
            {
                if (SystemClock.ElapsedRealtime() - lastClickTime < 1000)
                {
                    return;
                }
                lastClickTime = SystemClock.ElapsedRealtime();
                ViewHolderAction_SaveForLaterClicked?.Invoke(ViewModel, LayoutPosition);
            }
        }
    }
}
