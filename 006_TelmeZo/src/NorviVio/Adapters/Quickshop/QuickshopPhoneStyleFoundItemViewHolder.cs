/*
 * Binds one recognised quick-shop item row: it shows the style name, price and item code, lets the
 * shopper pick a size from a single-choice dialog, and offers an email notify-me sign-up for
 * coming-soon items. The constructor looks up the views, translates the labels, builds one size
 * dialog and wires taps to callbacks supplied by the owner. InitViewHolder must run before the
 * handlers do any work, because they check the stored position and read the bound item. The row
 * moves between a picker state, a done state showing the chosen size with an edit link, and an
 * edit state with an update button. The open dialog is shared through the adapter's static
 * VisibleAlertDialog, and notify-me state comes from the CheckNotified and RequestNotifyMe
 * delegates, which the owner must assign.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NorviVio.Helpers;
using TelmeZo;
using TelmeZo.Extensions;
using TelmeZo.Models;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using static Android.Views.View;
using static TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces.IAppCenterLoggingProvider;

namespace NorviVio.Adapters.Quickshop
{
    public partial class QuickshopPhoneStyleFoundItemViewHolder : RecyclerView.ViewHolder
	{
        /// <summary>
        /// Owner callbacks; the remove, update and edit handlers pass them the position stored by
        /// InitViewHolder.
        /// </summary>
        private Action<RecyclerView.ViewHolder, int> removeListener;
        private Action<QuickshopPhoneStyleFoundItemViewHolder, int> updateSizeListener;
        private Action<int> itemEditClickListener;
        private Action<QuickshopPhoneStyleFoundItemViewHolder, AlertDialog, int> sizeOkClickListener;

        ItemOptionInfo itemOptionInfo;
        /// <summary>
        /// Starts at -1, which equals RecyclerView.NoPosition, so the position-checking handlers
        /// return early until InitViewHolder stores a real position.
        /// </summary>
        private int position = -1;

        public TextView ItemDescriptionTextView { get; set; }
        public TextView ItemPriceTextView { get; set; }
        public TextView ItemCodeTextView { get; set; }
        public TextView SelectSizeButton { get; set; }
        public ImageView NoSizeSelectedImageView { get; set; }
        public TextView UpdateItemButton { get; set; }
        public TextView SizeLabelTextView { get; set; }
        public TextView SelectedSizeTextView { get; set; }
        public TextView EditItemTextView { get; set; }
        public TextView RemoveItemTextView { get; set; }
        public string SelectedSize { get; set; }
        public View SeparatorView { get; set; }
        /// <summary>
        /// Index into the size dialog's list, where -1 means nothing is checked; it is set by
        /// InitViewHolder and by the dialog's OK handler, and cleared by PrepareForReuse.
        /// </summary>
        public int SelectedSizeIndex { get; private set; } = -1;
        public AlertDialog.Builder SizeDialogBuilder { get; set; }

        public EditText NotifyEmailEditText { get; set; }
        public ImageView ThanksGreenStartBorder { get; set; }
        public TextView ThanksTextView { get; set; }
        public TextView EmailErrorText { get; set; }
        public Button NotifyMeButton { get; set; }
        public TextView StockMessageLabel { get; set; }
        /// <summary>
        /// Given the item number concatenated with the option number, returns whether a sign-up
        /// already exists; the OK handler calls it without a null check for coming-soon items.
        /// </summary>
        public Func<string, bool> CheckNotified;
        /// <summary>
        /// Receives the email address, the item number and the option number, in that order.
        /// </summary>
        public Action<string, string, string> RequestNotifyMe;
        /// <summary>
        /// Non-null only when the session has a first name and is logged in; when set, the email
        /// box is hidden and this address is used.
        /// </summary>
        string loggedInUserEmailAddress;
        IEmailValidationProvider emailValidationProvider;

        public QuickshopPhoneStyleFoundItemViewHolder(View itemView,
                                                        Action<RecyclerView.ViewHolder, int> removeListener,
                                                        Action<QuickshopPhoneStyleFoundItemViewHolder, int> updateSizeListener,
                                                        Action<int> itemEditClickListener,
                                                        Action<QuickshopPhoneStyleFoundItemViewHolder, AlertDialog, int> sizeOkClickListener) : base(itemView)
        {
            emailValidationProvider = IoCContainer.Current.Resolve<IEmailValidationProvider>();

            ItemDescriptionTextView = itemView.FindViewById<TextView>(Resource.Id.quickshopPhoneSingleStyleItemTextView);
            ItemPriceTextView = itemView.FindViewById<TextView>(Resource.Id.quickshopPhoneSingleItemPriceTextView);
            ItemCodeTextView = itemView.FindViewById<TextView>(Resource.Id.quickshopPhoneSingleStyleItemNumberTextView);
            SelectSizeButton = itemView.FindViewById<TextView>(Resource.Id.quickshopPhoneSingleSelectSizeButton);
            SelectedSizeTextView = itemView.FindViewById<TextView>(Resource.Id.quickshopPhoneSingleStyleItemSizeTextView);
            EditItemTextView = itemView.FindViewById<TextView>(Resource.Id.quickshopPhoneSingleEditItemTextView);
            RemoveItemTextView = itemView.FindViewById<TextView>(Resource.Id.quickshopPhoneSingleRemoveItemTextView);
            UpdateItemButton = itemView.FindViewById<TextView>(Resource.Id.quickshopPhoneSingleUpdateItemTextView);
            NoSizeSelectedImageView = itemView.FindViewById<ImageView>(Resource.Id.quickshopPhoneSingleNoSizeSelectedImage);
            SizeLabelTextView = itemView.FindViewById<TextView>(Resource.Id.quickshopPhoneSizeLabel);
            NotifyEmailEditText = itemView.FindViewById<EditText>(Resource.Id.quickshopPhoneNotifyOutOfStockEmailEditText);
            ThanksGreenStartBorder = itemView.FindViewById<ImageView>(Resource.Id.quickshopPhoneThanksLayoutGreenStartBorder);
            ThanksTextView = itemView.FindViewById<TextView>(Resource.Id.quickshopPhoneNotifyOutOfStockThanksTextView);
            EmailErrorText = itemView.FindViewById<TextView>(Resource.Id.quickshopPhoneNotifyOutOfStockEmailErrorTextView);
            NotifyMeButton = itemView.FindViewById<Button>(Resource.Id.quickshopPhoneNotifyMeButton);
            StockMessageLabel = itemView.FindViewById<TextView>(Resource.Id.quickshopPhoneStockMessageLabel);
            SeparatorView = itemView.FindViewById<View>(Resource.Id.quickshopPhoneItemSeparator);

            // The label is the translated word followed by a colon.
            var sizeText = "Size".Translate() + ":";
            SizeLabelTextView.Text = sizeText;           

            RemoveItemTextView.Translate();
            UpdateItemButton.Translate();
            EditItemTextView.Translate();
            NotifyMeButton.Translate();
            ThanksTextView.Translate();
            // The hint from the layout is replaced by its translation.
            NotifyEmailEditText.Hint = NotifyEmailEditText.Hint.Translate();

            // One builder per holder, reused for every bind; InitViewHolder replaces its item list
            // each time.
            SizeDialogBuilder = new AlertDialog.Builder(itemView.Context);
            SizeDialogBuilder.SetTitle(itemView.Context.GetString(Resource.String.screen_quickshop_your_size).Translate());

            this.removeListener = removeListener;
            this.updateSizeListener = updateSizeListener;
            this.itemEditClickListener = itemEditClickListener;
            this.sizeOkClickListener = sizeOkClickListener;

            RemoveItemTextView.Click += ItemRemove_Click;
            EditItemTextView.Click += EditSize_Click;
            // Uses Touch rather than Click: SizeButton_Click consumes every touch event and opens
            // the dialog only on the finger-up action, so one tap opens one dialog.
            SelectSizeButton.Touch += SizeButton_Click;
            UpdateItemButton.Click += UpdateSize_Click;
            NotifyMeButton.Click += NotifyMeButtonLayout_Click;

            SizeDialogBuilder.SetPositiveButton(itemView.Context.GetString(Resource.String.popup_ok_button).Translate(), SizeOKPrompt_Click);
            SizeDialogBuilder.SetNegativeButton(itemView.Context.GetString(Resource.String.popup_cancel_button).Translate(), SizeCancelPrompt_Click);

            // Evaluated once at construction, so a recycled holder keeps the login state it was
            // built with.
            loggedInUserEmailAddress = !string.IsNullOrEmpty(ClientSession.Current.AppCookies.FirstName) && ClientSession.Current.IsLoggedIn ? ClientSession.Current.NotificationEmailAddress : null;
        }

        /// <summary>
        /// Resets the row, fills the texts, builds the option labels, chooses the picker or done
        /// state, loads the dialog list and price, then sets up notify-me; validatingSizes marks a
        /// row with no size in red.
        /// </summary>
        public void InitViewHolder(int position, ItemOptionInfo itemOptionInfo, Android.Graphics.Bitmap noSizeSelected, bool validatingSizes)
        {
            this.position = position;
            // Clears visibility state left from the previous binding before the new item is
            // applied.
            SoftReset();
            NoSizeSelectedImageView.SetImageBitmap(noSizeSelected);

            this.itemOptionInfo = itemOptionInfo;
            ItemDescriptionTextView.Text = itemOptionInfo.StyleName ?? "";

            if (!string.IsNullOrEmpty(itemOptionInfo.SubStyleText))
            {
                ItemDescriptionTextView.Append(" (" + itemOptionInfo.SubStyleText + ")");
            }

            // One label per option, in option order: the name, plus " - " and the stock text when
            // the status is "soldout" in any letter case, so a sold-out option "M" reads "M - "
            // followed by its stock text.
            string[] displayOptions = itemOptionInfo
                .Options
                .Select(s => s.Name + (s.Stock.Status.ToLower().Equals("soldout") ? " - " + s.Stock.Text : string.Empty))
                .ToArray();

            // Coming-soon items keep their current size or get the first option when none is
            // selected, and the picker button shows that size name.
            if (IsComingSoonAllowed)
            {
                var selectedSizeIdx = (itemOptionInfo?.SelectedOption is null) ? 0 : itemOptionInfo.Options.IndexOf(itemOptionInfo?.SelectedOption);
                itemOptionInfo.SelectedOption = itemOptionInfo.Options.ElementAtOrDefault(selectedSizeIdx);
                SelectSizeButton.Text = itemOptionInfo.SelectedOption.Name;
            }

            if (itemOptionInfo.SelectedOption is null)
            {
                SelectSizeButton.Visibility = ViewStates.Visible;
                SelectedSizeTextView.Visibility = ViewStates.Gone;
                EditItemTextView.Visibility = ViewStates.Gone;
                SelectedSizeIndex = -1;

                // During validation the missing size is flagged with a red box and the warning
                // image; otherwise the placeholder text and grey box are shown.
                if (validatingSizes)
                {
                    SelectSizeButton.SetBackgroundResource(Resource.Drawable.edit_box_square_red);
                    NoSizeSelectedImageView.Visibility = ViewStates.Visible;
                    if (itemOptionInfo is null)
                    {
                        UpdateItemButton.Visibility = ViewStates.Visible;
                    }
                }
                else
                {
                    SelectSizeButton.Text = ItemView.Context.GetString(Resource.String.screen_quickshop_your_size);
                    SelectSizeButton.SetBackgroundResource(Resource.Drawable.rounded_box_grey);
                    NoSizeSelectedImageView.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                SelectSizeButton.Text = itemOptionInfo.SelectedOption.Name;
                SelectedSizeTextView.Text = itemOptionInfo.SelectedOption.Name;
                // Found by matching the option name against the display labels, and -1 when no
                // label equals the name exactly.
                SelectedSizeIndex = displayOptions.ToList().IndexOf(itemOptionInfo.SelectedOption.Name);

                SelectSizeButton.Visibility = ViewStates.Gone;
                NoSizeSelectedImageView.Visibility = ViewStates.Gone;
                SelectedSizeTextView.Visibility = ViewStates.Visible;
                EditItemTextView.Visibility = ViewStates.Visible;
            }

            // The item listener does nothing; the choice is read from the dialog's ListView when
            // OK is pressed.
            SizeDialogBuilder.SetSingleChoiceItems(displayOptions, SelectedSizeIndex, (e, args) =>
            {
                return;
            });
            // At bind time the price shown is that of the first option; SetSizeButtonText later
            // shows the price of the chosen option.
            UpdatePriceTextView(0);
            // Notify-me appears only for coming-soon items with no existing sign-up; those with one
            // show the thank-you section.
            if (IsComingSoonAllowed && CheckNotified?.Invoke(itemOptionInfo.ItemNumber + itemOptionInfo.SelectedOption.OptionNumber) == true)
            {
                SetUpThankYouMessageView();
            }
            else
            {
                ToggleNotifyMe(IsComingSoonAllowed ? ViewStates.Visible : ViewStates.Gone);
            }
        }

        /// <summary>
        /// Shows the chosen label on the picker button and the price of the option at optionIdx in
        /// itemOptionInfo.Options.
        /// </summary>
        public void SetSizeButtonText(string sizeOptionSelected, int optionIdx)
        {
            SelectSizeButton.Text = sizeOptionSelected;
            UpdatePriceTextView(optionIdx);
        }

        /// <summary>
        /// The price is a string; if it does not parse as a double with the current culture, the
        /// price text is left empty.
        /// </summary>
        public void UpdateItemInfoOption(ItemInfoOption itemInfoOption)
        {
            double price = 0;
            bool parsedPrice = double.TryParse(itemInfoOption.Price, out price);
            ItemPriceTextView.Text = parsedPrice ? ClientSession.Current.ContentConfig.Currency.FormattedPrice(price) : string.Empty;
            SelectedSizeTextView.Text = itemInfoOption.Name;
        }

        /// <summary>
        /// Same parse rule as UpdateItemInfoOption; selectedOptionIdx must be a valid index into
        /// Options.
        /// </summary>
        void UpdatePriceTextView(int selectedOptionIdx = 0)
        {
            double price = 0;
            bool parsedPrice = double.TryParse(itemOptionInfo.Options[selectedOptionIdx].Price, out price);
            ItemPriceTextView.Text = parsedPrice ? ClientSession.Current.ContentConfig.Currency.FormattedPrice(price) : string.Empty;
            ItemCodeTextView.Text = itemOptionInfo.ItemNumber.AddDashesInItemCode();
        }

        /// <summary>
        /// True exactly while the update button is visible; SetEditMode sets it, and SetDoneMode
        /// and SoftReset clear it.
        /// </summary>
        public bool EditMode => UpdateItemButton.Visibility == ViewStates.Visible;

        /// <summary>
        /// Clears the shown size and swaps the size text and edit link for the picker and update
        /// button.
        /// </summary>
        public void SetEditMode()
        {
            SelectedSizeTextView.Text = string.Empty;
            EditItemTextView.Visibility = ViewStates.Gone;
            SelectedSizeTextView.Visibility = ViewStates.Gone;
            SelectSizeButton.Visibility = ViewStates.Visible;
            UpdateItemButton.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Coming-soon rows return to the picker button, which carries the size name; other rows
        /// show the chosen size with the edit link.
        /// </summary>
        public void SetDoneMode()
        {
            SelectSizeButton.SetBackgroundResource(Resource.Drawable.rounded_box_grey);
            NoSizeSelectedImageView.Visibility = ViewStates.Gone;
            if (IsComingSoonAllowed)
            {
                SelectedSizeTextView.Visibility = ViewStates.Gone;
                SelectSizeButton.Visibility = ViewStates.Visible;
                EditItemTextView.Visibility = ViewStates.Gone;
            }
            else
            {
                EditItemTextView.Visibility = ViewStates.Visible;
                SelectedSizeTextView.Visibility = ViewStates.Visible;
                SelectSizeButton.Visibility = ViewStates.Gone;
            }
            UpdateItemButton.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// On success shows the size name and plays the fade for it; otherwise marks the picker red
        /// with the warning image.
        /// </summary>
        public void UpdateSize(ItemOptionInfo itemOptionInfo, bool sizeSelected)
        {
            if (sizeSelected)
            {
                SelectedSizeTextView.Text = itemOptionInfo.SelectedOption.Name;
                Greenfade(itemOptionInfo.SelectedOption.Name);
            }
            else
            {
                SelectSizeButton.SetBackgroundResource(Resource.Drawable.edit_box_square_red);
                NoSizeSelectedImageView.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Dismisses and disposes the dialog that raised the event, then clears the shared
        /// reference.
        /// </summary>
        void SizeCancelPrompt_Click(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            if (IsNoPosition)
            {
                return;
            }

            QuickshopPhoneStyleItemAdapter.VisibleAlertDialog = sender as AlertDialog;
            QuickshopPhoneStyleItemAdapter.VisibleAlertDialog?.Dismiss();
            QuickshopPhoneStyleItemAdapter.VisibleAlertDialog?.Dispose();
            QuickshopPhoneStyleItemAdapter.VisibleAlertDialog = null;
        }

        /// <summary>
        /// If no row is checked (-1), nothing happens; otherwise it stores the index, calls the
        /// owner, fades in the chosen label outside edit mode, and for coming-soon items updates
        /// the selection and the notify-me section.
        /// </summary>
        private void SizeOKPrompt_Click(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            if (IsNoPosition)
            {
                return;
            }

            // The sender is the dialog itself, stored in the shared static so the following steps
            // all use the same instance.
            QuickshopPhoneStyleItemAdapter.VisibleAlertDialog = sender as AlertDialog;
            if (QuickshopPhoneStyleItemAdapter.VisibleAlertDialog?.ListView.CheckedItemPosition > -1)
            {
                SelectedSizeIndex = QuickshopPhoneStyleItemAdapter.VisibleAlertDialog.ListView.CheckedItemPosition;
                sizeOkClickListener(this, QuickshopPhoneStyleItemAdapter.VisibleAlertDialog, position);
                ListView listView = QuickshopPhoneStyleItemAdapter.VisibleAlertDialog.ListView;
                // The text comes from the dialog list, so a sold-out option's label includes its
                // stock suffix.
                string chosenSize = listView.Adapter.GetItem(listView.CheckedItemPosition).ToString();
                // In edit mode the fade is skipped; the update button commits the change instead.
                if (UpdateItemButton.Visibility == ViewStates.Gone || UpdateItemButton.Visibility == ViewStates.Invisible)
                {
                    Greenfade(chosenSize);
                }
                if (IsComingSoonAllowed)
                {
                    // SelectedSizeIndex can index Options directly because the display labels were
                    // built one per option in the same order.
                    itemOptionInfo.SelectedOption = itemOptionInfo.Options.ElementAtOrDefault(SelectedSizeIndex);
                    // Same key as in InitViewHolder: the item number concatenated with the option
                    // number.
                    if (CheckNotified(itemOptionInfo.ItemNumber + itemOptionInfo.SelectedOption.OptionNumber))
                    {
                        SetUpThankYouMessageView();
                    }
                    else
                    {
                        NotifyMeUIReset();
                    }
                }
            }
        }

        /// <summary>
        /// Switches the row to edit state before the owner is told which position is being edited.
        /// </summary>
        void EditSize_Click(object sender, EventArgs e)
        {
            if (IsNoPosition)
            {
                return;
            }

            SetEditMode();
            itemEditClickListener.Invoke(position);
        }

        void UpdateSize_Click(object sender, System.EventArgs e)
        {
            if (IsNoPosition)
            {
                return;
            }

            updateSizeListener.Invoke(this, position);
        }

        void ItemRemove_Click(object sender, System.EventArgs e)
        {
            if (IsNoPosition)
            {
                return;
            }

            removeListener(this, position);
        }

        /// <summary>
        /// Marks every touch as handled and shows the dialog on finger-up, pre-checking the current
        /// SelectedSizeIndex.
        /// </summary>
        void SizeButton_Click(object sender, TouchEventArgs e)
        {
            e.Handled = true;
            if (e.Event.Action == MotionEventActions.Up)
            {
                QuickshopPhoneStyleItemAdapter.VisibleAlertDialog = SizeDialogBuilder.Show();
                QuickshopPhoneStyleItemAdapter.VisibleAlertDialog.ListView.SetItemChecked(SelectedSizeIndex, true);
            }
        }

        /// <summary>
        /// For recycling: restores the placeholder label and clears the index, which SoftReset
        /// leaves alone.
        /// </summary>
        public void PrepareForReuse()
        {
            SelectSizeButton.Text = ItemView.Context.GetString(Resource.String.screen_quickshop_your_size);
            SelectedSizeIndex = -1;
            SoftReset();
        }

        /// <summary>
        /// Hides the notify-me and thank-you sections and returns to the picker state; the button
        /// text and SelectedSizeIndex are kept.
        /// </summary>
        public void SoftReset()
        {
            SelectSizeButton.SetBackgroundResource(Resource.Drawable.rounded_box_grey);
            SelectedSize = string.Empty;
            SelectedSizeTextView.Text = string.Empty;

            ToggleNotifyMe(ViewStates.Gone);
            ToggleThankYouSection(ViewStates.Gone);
            SelectedSizeTextView.Visibility = ViewStates.Gone;
            EditItemTextView.Visibility = ViewStates.Gone;
            SelectSizeButton.Visibility = ViewStates.Visible;
            UpdateItemButton.Visibility = ViewStates.Gone;
        }

        bool IsNoPosition => position == RecyclerView.NoPosition;

        /// <summary>
        /// With no size selected, it calls the update callback with index 0 instead of signing up.
        /// </summary>
        private void NotifyMeButtonLayout_Click(object sender, EventArgs e)
        {
            if (itemOptionInfo.SelectedOption is null)
            {
                updateSizeListener(this, 0);
                return;
            }

            // A logged-in address takes precedence over typed text, which is trimmed.
            string temailAddress = string.IsNullOrEmpty(loggedInUserEmailAddress) ? NotifyEmailEditText.Text.Trim() : loggedInUserEmailAddress;
            // A valid address shows the thank-you section before the request is sent; an invalid
            // one shows the error and a red box and leaves notify-me visible.
            if (emailValidationProvider.ValidateEmailAddress(temailAddress))
            {
                ToggleThankYouSection(ViewStates.Visible);
                ToggleNotifyMe(ViewStates.Gone);
                RequestNotifyMe(temailAddress, itemOptionInfo.ItemNumber, itemOptionInfo.SelectedOption.OptionNumber);
            }
            else
            {
                EmailErrorText.Visibility = ViewStates.Visible;
                NotifyEmailEditText.SetBackgroundResource(Resource.Drawable.box_red);
            }
        }

        /// <summary>
        /// Shown after a size change when the new option has no sign-up; a logged-in address is
        /// hidden in the box but copied into it.
        /// </summary>
        private void NotifyMeUIReset()
        {
            ToggleNotifyMe(ViewStates.Visible);
            EmailErrorText.Visibility = ViewStates.Gone;
            ToggleThankYouSection(ViewStates.Gone);
            if (!string.IsNullOrEmpty(loggedInUserEmailAddress))
            {
                NotifyEmailEditText.Visibility = ViewStates.Gone;
                NotifyEmailEditText.Text = loggedInUserEmailAddress;
            }
            else
            {
                NotifyEmailEditText.Visibility = ViewStates.Visible;
                NotifyEmailEditText.SetBackgroundResource(Resource.Drawable.small_input_rounded_corners);
            }
        }

        private void SetUpThankYouMessageView()
        {
            ToggleNotifyMe(ViewStates.Gone);
            ToggleThankYouSection(ViewStates.Visible);
        }

        /// <summary>
        /// Requires a bound item, both coming-soon flags, and the "NotifyMe" feature, and is
        /// re-checked on every read.
        /// </summary>
        public bool IsComingSoonAllowed => itemOptionInfo != null && itemOptionInfo.IsComingSoon && itemOptionInfo.IsComingSoonEnabled && TelmeZo.Models.ClientSession.Current.FeatureEnabled("NotifyMe");

        /// <summary>
        /// When showing, the email box stays hidden if a logged-in address exists; the error text
        /// is hidden by every call.
        /// </summary>
        private void ToggleNotifyMe(ViewStates viewState)
        {
            StockMessageLabel.Visibility = viewState;
            NotifyMeButton.Visibility = viewState;
            NotifyEmailEditText.Visibility = viewState == ViewStates.Visible && !string.IsNullOrEmpty(loggedInUserEmailAddress) ? ViewStates.Gone : viewState;
            EmailErrorText.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// The thank-you section is the green border image plus its text.
        /// </summary>
        private void ToggleThankYouSection(ViewStates viewState)
        {
            ThanksGreenStartBorder.Visibility = viewState;
            ThanksTextView.Visibility = viewState;
        }
    }
}
