/*
 * Shows each saved favourite as a row on phone screens, along with banner rows and alert dialogs
 * for the favourites list. FavouritesPhoneViewHolder fills a row from a ShoppingListItem and
 * creates a FavouritesCellViewModel on each bind. It registers that view model with the page model
 * and acts as its delegate, so it can open the size picker, switch between the notify-me and email
 * states, and trigger add to bag. Every click goes through one OnClick switch keyed on view id,
 * and adding or removing an item is handed back to the caller through the actions given to the
 * constructor. FavouritesNotificationViewHolder fills a banner for one notification type, and
 * FavouritesAlertViewDialog builds one of three alert layouts. A row must be bound through
 * FavouritesInitView with an item before clicks or delegate calls reach it, because those use the
 * bound item and view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using NorviVio.Helpers;
using NorviVio.Platform.Controls;
using TelmeZo;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.ViewModels.ShoppingListViewModels;
using TotalPlatformCommon.Android.Controls;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Helpers;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Messages.Favourites;
using TotalPlatformCommon.Shared.Models;
using TelmeZo.Models.ShoppingList;
using TotalPlatformCommon.Shared.Models.Styles;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TelmeZo.ViewModels;
using TelmeZo.Helpers;
using TelmeZo.Messages;
using Dialog = Android.App.Dialog;

namespace NorviVio.Adapters.Favourites.Phone
{
    public class FavouritesPhoneViewHolder : RecyclerView.ViewHolder, View.IOnClickListener, IFavouritesCellViewModelDelegate
    {
        /// <summary>
        /// Callbacks from the creator of the holder: the holder never adds to the bag or removes a
        /// row itself, it only passes back the bound item and the position captured at bind time.
        /// </summary>
        Action<ShoppingListItem, int> AddToBagFromFavouritesAction;
        Action<ShoppingListItem, int> RemoveFromFavouritesAction;
        Action HideKeyBoardAction;

        /// <summary>
        /// Replaced on every bind that has an item and null before the first one, which is why
        /// AddOnClickListeners and RemoveOnClickListeners reach it through a null-conditional.
        /// </summary>
        private FavouritesCellViewModel ViewModel { get; set; }
        private FavouritesPageViewModel PageViewModel { get; set; }

        int ItemPosition;
        ShoppingListItem FavouritesItem;
        FavouritesDataContext favouritesDataContext;
        /// <summary>
        /// Resolved from the container on first read and cached in the backing field for the life
        /// of the holder.
        /// </summary>
        public FavouritesDataContext FavouritesDataContext
        {
            get
            {
                favouritesDataContext ??= IoCContainer.Current.Resolve<FavouritesDataContext>();
                return favouritesDataContext;
            }
        }
        ResizableImageView ProductImageView;
        TextView ProductDescription, ProductCode, ProductPrice, StockStatus, RemoveTextView;
        Button AddToBagButton;
        TextView SizeDropDown;

        TextView StockArrivingSoonText;
        EditText EmailAddressEditText;
        TextView ThankYouText;
        TextView InvalidEmailText;
        TextView SizeTextView;
        SingleChoiceDialogFragment SizeOptionAlertDialog;
        WelvalinLoadingSpinnerViewWhite AddToBagLoadingSpinner;
        FragmentManager SupportFragmentManager;
        /// <summary>
        /// Index into the item's option list. It starts at 0, ShowPicker seeds it from the item's
        /// current selection and a picker choice replaces it. The dialog preselects it, and
        /// SetUpStockStatusText uses it for its fallback stock text.
        /// </summary>
        int SelectedOptionIndex;

        /// <summary>
        /// Only stores the callbacks and looks up child views; nothing is shown until
        /// FavouritesInitView is called with an item.
        /// </summary>
        public FavouritesPhoneViewHolder(View itemView, Action<ShoppingListItem, int> addToBagFromFavourites, Action<ShoppingListItem, int> removeFromFavourites, Action hideKeyBoardAction) : base(itemView)
        {
            AddToBagFromFavouritesAction = addToBagFromFavourites;
            RemoveFromFavouritesAction = removeFromFavourites;
            HideKeyBoardAction = hideKeyBoardAction;
            FavouritesInitView(itemView);
        }

        /// <summary>
        /// Only the remove and size labels are translated here, since every other text is set again
        /// on each bind.
        /// </summary>
        protected void FavouritesInitView(View itemView)
        {
            ProductImageView = itemView.FindViewById<ResizableImageView>(Resource.Id.imageView);
            ProductDescription = itemView.FindViewById<TextView>(Resource.Id.textViewDescription);
            ProductCode = itemView.FindViewById<TextView>(Resource.Id.textViewProductCode);
            ProductPrice = itemView.FindViewById<TextView>(Resource.Id.textViewPrice);
            StockStatus = itemView.FindViewById<TextView>(Resource.Id.stockStatus);
            AddToBagLoadingSpinner = itemView.FindViewById<WelvalinLoadingSpinnerViewWhite>(Resource.Id.addToBagLoadingSpinner);
            SizeDropDown = itemView.FindViewById<TextView>(Resource.Id.sizeDropDown);
            SizeTextView = itemView.FindViewById<TextView>(Resource.Id.sizeTextView);
            RemoveTextView = itemView.FindViewById<TextView>(Resource.Id.removeItemTextView);
            AddToBagButton = itemView.FindViewById<Button>(Resource.Id.addToBagButton);

            StockArrivingSoonText = itemView.FindViewById<TextView>(Resource.Id.stockArivingSoonText);
            EmailAddressEditText = itemView.FindViewById<EditText>(Resource.Id.emailAddressEditText);
            ThankYouText = itemView.FindViewById<TextView>(Resource.Id.thankYouText);
            InvalidEmailText = itemView.FindViewById<TextView>(Resource.Id.invalidEmailText);

            RemoveTextView.Translate();
            SizeTextView.Translate();
        }

        /// <summary>
        /// Paired with RemoveOnClickListeners: all five clickable views report to this holder's
        /// OnClick, and the view model's subscription is switched on and off together with them.
        /// </summary>
        public void AddOnClickListeners()
        {
            ProductImageView.SetOnClickListener(this);
            RemoveTextView.SetOnClickListener(this);
            AddToBagButton.SetOnClickListener(this);
            SizeDropDown.SetOnClickListener(this);
            EmailAddressEditText.SetOnClickListener(this);
            ViewModel?.Subscribe();
        }

        public void RemoveOnClickListeners()
        {
            ProductImageView.SetOnClickListener(null);
            RemoveTextView.SetOnClickListener(null);
            AddToBagButton.SetOnClickListener(null);
            SizeDropDown.SetOnClickListener(null);
            EmailAddressEditText.SetOnClickListener(null);
            ViewModel?.UnSubscribe();
        }

        /// <summary>
        /// Set up the Favourites Product Details 
        /// </summary>
        /// <param name="shoppingListItem">Shopping list item.</param>
        /// <param name="itemPosition">Item position.</param>
        public void FavouritesInitView(ShoppingListItem shoppingListItem, int itemPosition, FavouritesPageViewModel pageModel)
        {
            // The page model is stored before SetUpUIViews because that method registers the new
            // cell view model with it.
            PageViewModel = pageModel;
            FavouritesItem = shoppingListItem;
            ItemPosition = itemPosition;
            SetUpUIViews();
        }

        void SetUpUIViews()
        {
            // With a null item nothing is rebound and the previous view model and texts stay on
            // the row; only the add-to-bag button state below is updated.
            if(FavouritesItem != null) 
            {
                ViewModel = new FavouritesCellViewModel(FavouritesItem, this);
                PageViewModel.RegisterCellViewModel(ViewModel);

                // Sets every field of the row again, because a recycled row may still show the
                // previous item. SetupInitialCell runs last, after the notify-me views have been
                // hidden and the button shown, so this reset does not overwrite what it sets.
                ViewModel.RunOnUIThread(() =>
                {
                    ProductDescription.Text = FavouritesItem.ItemDescription;
                    ProductCode.Text = FavouritesItem.ItemNumber.AddDashesInItemCode();
                    ProductPrice.Text = FavouritesItem?.GetPrice();
                    // A selected option code of "-1" means no size is chosen, so the translated
                    // "Select Size" placeholder is shown instead of an option description.
                    SizeDropDown.Text = FavouritesItem?.SelectedOptionCode() != "-1" ? FavouritesItem?.SelectedOptionDescription() : "Select Size".Translate();
                    LoadFavouritesProductImage();
                    UpdateSelectedButtonText();
                    SetUpStockStatusText();
                    HideNotifyMeUIView();

                    ViewModel.SetupInitialCell();
                });
            }

            // Applies to every row whether or not an item is bound: with checkout off, add to bag
            // is greyed to half opacity and disabled.
            if (ClientSession.Current.IsCheckoutEnabled)
            {
                AddToBagButton.Alpha = 1f;
                AddToBagButton.Enabled = true;
            }
            else
            {
                AddToBagButton.Alpha = 0.5f;
                AddToBagButton.Enabled = false;
            }
        }

        /// <summary>
        /// Resets the row to its plain add-to-bag state, hiding the arriving-soon, email, thank-you
        /// and invalid-email views a recycled row may still show.
        /// </summary>
        void HideNotifyMeUIView()
        {
            StockArrivingSoonText.Visibility = ViewStates.Gone;
            EmailAddressEditText.Visibility = ViewStates.Gone;
            ThankYouText.Visibility = ViewStates.Gone;
            InvalidEmailText.Visibility = ViewStates.Gone;
            AddToBagButton.Visibility = ViewStates.Visible;
        }

        void LoadFavouritesProductImage()
        {
            // Clears the old bitmap first so a recycled row does not show the previous product
            // while Glide loads. With no URL the image simply stays empty.
            ProductImageView.SetImageBitmap(null);
            ProductImageView.ContentDescription = FavouritesItem.ItemDescription;
            var itemImageUrl = UrlHelper.GetShoppingListItemImageUrl(FavouritesItem);
            if (!string.IsNullOrEmpty(itemImageUrl))
            {
                Glide.With(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity)
                    .Load(itemImageUrl)
                    .Into(ProductImageView);
            }
        }

        /// <summary>
        /// Clears and hides the label when no size is selected. The sold-out, in-stock and low-stock checks
        /// each return early; any other state falls through to the option's own stock text in
        /// black.
        /// </summary>
        void SetUpStockStatusText()
        {
            if (FavouritesItem.HasSelectedOption())
            {
                // With checkout off the label is hidden but keeps whatever text it had.
                if (ClientSession.Current.IsCheckoutEnabled) 
                {
                    AddToBagButton.Enabled = true;
                    AddToBagButton.Alpha = 1;
                    StockStatus.Visibility = ViewStates.Visible;

                    // Regular and sale sell-outs are treated alike: red text and a disabled
                    // button. The return skips the fallback text below.
                    if (ViewModel.CompareSelectedStockOptionInformation("SoldOut") || ViewModel.CompareSelectedStockOptionInformation("SaleSoldOut"))
                    {
                        StockStatus.Text = "Out of Stock";
                        StockStatus.SetTextColor(Color.Red);
                        AddToBagButton.Alpha = 0.5f;
                        AddToBagButton.Enabled = false;

                        return;
                    }
                    else if (ViewModel.CompareSelectedStockOptionInformation("InStock"))
                    {
                        StockStatus.Text = "In Stock";
                        StockStatus.SetTextColor(Color.DarkGreen);

                        return;
                    }
                    else if (ViewModel.CompareSelectedStockOptionInformation("LowStock"))
                    {
                        StockStatus.Text = "Low Stock";
                        StockStatus.SetTextColor(Color.Orange);

                        return;
                    }
                  
                    // Fallback for any other stock state: the text of the option at
                    // SelectedOptionIndex, not of SelectedOption. A null anywhere in the chain, or
                    // an index past the end, leaves the label with null text.
                    StockStatus.Text = FavouritesItem?.OptionsLoader?.ItemOptionInfo?.Options?.ElementAtOrDefault(SelectedOptionIndex)?.Stock?.Text;
                    StockStatus.SetTextColor(Color.Black);
                }
                else
                {
                    StockStatus.Visibility = ViewStates.Invisible;
                }
            }
            else
            {
                StockStatus.Text = string.Empty;
                StockStatus.SetTextColor(Color.Black);
                StockStatus.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Passes the button's current label, which SetUpTitleForAddToBagButton switches to NOTIFY
        /// ME or SUBMIT EMAIL ADDRESS, together with the typed email, so the view model gets both
        /// with the tap.
        /// </summary>
        protected void AddToBagFromFavourites_Click(object sender, EventArgs e)
        {
            if (ClientSession.Current.IsCheckoutEnabled)
            {
                ViewModel.SelectOptionTapped = true;
                ViewModel.DidTapAddToBagButton(AddToBagButton.Text, EmailAddressEditText.Text);
            }
        }

        protected void RemoveItemFromFavourites_Click(object sender, EventArgs e)
        {
            RemoveFromFavouritesAction?.Invoke(FavouritesItem, ItemPosition); 
        }

        /// <summary>
        /// A linked item number selects configurable navigation, which takes the raw item number;
        /// otherwise the plain path takes the item code with dashes added.
        /// </summary>
        protected void ProductImageView_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(FavouritesItem.LinkedItemNumber))
            {
                ShoppingListViewModel.NavigateToSelectedItem(FavouritesItem?.ItemNumber.AddDashesInItemCode());
            }
            else
            {
                ShoppingListViewModel.NavigateToSelectedConfigurableItem(FavouritesItem?.ItemNumber);
            }
        }

        void LoadSizeOptionAlertDialog()
        {
            // When the item or its options loader is null, or Sizes is empty, the comparison is
            // false and the method returns without opening a dialog.
            if (!(FavouritesItem?.OptionsLoader?.Sizes.Count > 0))
            {
                return;
            }
            
            // The row's context is cast to AppCompatActivity to reach the support fragment manager
            // the dialog is shown with.
            SupportFragmentManager = ((AppCompatActivity)base.ItemView.Context).SupportFragmentManager;

            SizeOptionAlertDialog = new SingleChoiceDialogFragment(FavouritesItem?.OptionsLoader?.Sizes.ToArray(),
                base.ItemView.Context, SelectedOptionIndex, base.ItemView.Context.Resources.GetString(Resource.String.OptionsSelect).Translate());

            // The handler detaches itself on the first choice, so each dialog feeds at most one
            // selection back into this holder.
            SizeOptionAlertDialog.ChoiceSelected += SizeOptionAlertDialog_ChoiceSelected;
            
            SizeOptionAlertDialog.Show(SupportFragmentManager, "FavouritesPhoneFragment");
        }

        /// <summary>
        /// Stores the index and sets SelectedOption from it, with a null option for an index out of
        /// range. Then it refreshes the size label, stock text and price, since all three depend on
        /// the option. For example, after a picker opened by add to bag (CalledByAddToBag true),
        /// choosing an in-stock size goes on to DoAddToBag. A coming-soon item with the NotifyMe
        /// feature on turns to notify me first.
        /// </summary>
        private void SizeOptionAlertDialog_ChoiceSelected(object sender, int selectedOptionIndex)
        {
            SelectedOptionIndex = selectedOptionIndex;
            SizeOptionAlertDialog.ChoiceSelected -= SizeOptionAlertDialog_ChoiceSelected;
            FavouritesItem.OptionsLoader.ItemOptionInfo.SelectedOption = FavouritesItem.OptionsLoader.ItemOptionInfo.Options.ElementAtOrDefault(selectedOptionIndex);
            UpdateSelectedButtonText();
            SetUpStockStatusText();
            ProductPrice.Text = FavouritesItem?.GetPrice();

            if (FavouritesItem.OptionsLoader.ItemOptionInfo.IsComingSoon && ClientSession.Current.FeatureEnabled("NotifyMe"))
            {
                ViewModel.DoNotifyMe(true);
            }
            else if (FavouritesItem.OptionsLoader.CalledByAddToBag && ViewModel.CompareSelectedStockOptionInformation("InStock"))
            {
                DoAddToBag();
            }

            // Reports the name of the chosen option as a favourites_size_select event.
            IoCContainer.Current.Resolve<IAnalyticsService>().SendEventToFirebase("favourites", "favourites_size_select", FavouritesItem.OptionsLoader.ItemOptionInfo.SelectedOption.Name);
        }

        private void DoAddToBagOnceSizeOptionVerified()
        {
            // Adds to the bag only once an option is selected; otherwise the call does nothing.
            if (FavouritesItem?.OptionsLoader?.ItemOptionInfo?.SelectedOption == null)
            {
                return;
            }
            AddToBagFromFavouritesAction?.Invoke(FavouritesItem, ItemPosition);
        }

        private void UpdateSelectedButtonText()
        {
            // Only overwrites the size label when an option is selected, so the bind-time
            // placeholder stays otherwise.
            if (FavouritesItem.SelectedOptionCode() != "-1")
            {
                SizeDropDown.Text = FavouritesItem?.SelectedOptionDescription();
            }
        }

        /// <summary>
        /// A tap on the size label clears CalledByAddToBag, so a choice made from the resulting
        /// picker only selects a size and is not followed by add to bag. The options load is
        /// started but not awaited, so this returns before the options arrive.
        /// </summary>
        protected void SelectOption_Click(object sender, EventArgs e)
        {
            ViewModel.SelectOptionTapped = true;
            FavouritesItem.OptionsLoader.CalledByAddToBag = false;
            FavouritesItem.OptionsLoader.LoadAvailableOptions(FavouritesItem.ItemNumber).ConfigureAwait(false);
        }

        #region IOnClickListener

        void View.IOnClickListener.OnClick(View view)
        {
            // Routes by view id to the click handlers, which ignore their sender and arguments;
            // views with other ids do nothing.
            switch (view.Id)
            {
                case Resource.Id.addToBagButton:
                    AddToBagFromFavourites_Click(new object(), EventArgs.Empty);
                    break;
                case Resource.Id.removeItemTextView:
                    RemoveItemFromFavourites_Click(new object(), EventArgs.Empty);
                    break;
                case Resource.Id.imageView:
                    ProductImageView_Click(new object(), EventArgs.Empty);
                    break;
                case Resource.Id.sizeDropDown:
                    SelectOption_Click(new object(), EventArgs.Empty);
                    break;
                // Tapping the email field empties it rather than only focusing it.
                case Resource.Id.emailAddressEditText:
                    ClearEmailAddressText_Click(new object(), EventArgs.Empty);
                    break;
            }
        }

        void ClearEmailAddressText_Click(object sender, EventArgs e) 
        {
            EmailAddressEditText.Text = string.Empty;
        }

        #endregion

        #region IFavouritesCellViewModelDelegate

        public void ShowPicker()
        {
            // Opens the picker only once option info has been loaded. It first copies the item's
            // current selection into SelectedOptionIndex so the dialog opens on it.
            if (FavouritesItem.OptionsLoader.ItemOptionInfo != null)
            {
                SelectedOptionIndex = FavouritesItem.SelectedOptionIndex();
                UpdateSelectedButtonText();
                LoadSizeOptionAlertDialog();
            }
        }

        public void DoAddToBag()
        {
            // Example: with no size chosen, the picker opens and the code check below returns at
            // once. A later choice in that picker calls DoAddToBag again through the dialog
            // handler, but only when CalledByAddToBag is set and the size is in stock.
            if (ClientSession.Current.IsCheckoutEnabled)
            {
                if (AddToBagButton.Text == "Choose Size")
                {
                    ShowPicker();
                }
                
                if(FavouritesItem.SelectedOptionCode() == null || FavouritesItem.SelectedOptionCode() == "-1")
                {
                    return;
                }

                // The stock label is refreshed before the sold-out check, so the row shows "Out of
                // Stock" when nothing is added.
                SetUpStockStatusText();
                 if (ViewModel.CompareSelectedStockOptionInformation("SoldOut") || ViewModel.CompareSelectedStockOptionInformation("SaleSoldOut"))
                {
                    return;
                }
                AddToBagFromFavouritesAction?.Invoke(FavouritesItem, ItemPosition);
            }
        }

        public void SubmitEmailAddressFailed()
        {
            // Keeps the button in its submit role and marks the email box with a red border and
            // the invalid-email text.
            ViewModel.RunOnUIThread(() =>
            {
                InvalidEmailText.Visibility = ViewStates.Visible;
                SetUpTitleForAddToBagButton("SUBMIT EMAIL ADDRESS".Translate().ToUpper());
                EmailAddressEditText.SetBackgroundResource(Resource.Drawable.red_border_white_background);
            });
        }

        public void ShowThankYouMessage(bool resignResponder = false)
        {
            // The thank-you text replaces the email box, the arriving-soon text and the button.
            // The hide-keyboard action from the constructor is called without a null check, so it
            // must be non-null here.
            ViewModel.RunOnUIThread(() =>
            {
                ThankYouText.Visibility = ViewStates.Visible;
                EmailAddressEditText.Visibility = ViewStates.Gone;
                StockArrivingSoonText.Visibility = ViewStates.Gone;
                AddToBagButton.Visibility = ViewStates.Gone;
                InvalidEmailText.Visibility = ViewStates.Gone;
                HideKeyBoardAction();
            });
        }

        public void ShowSubmitEmailAddress()
        {
            ViewModel.RunOnUIThread(() =>
                                    {
                                        // Logged-in users skip the email prompt and go straight to
                                        // the thank-you state.
                                        if (!ClientSession.Current.IsLoggedIn)
                                        {
                                            StockArrivingSoonText.Visibility = ViewStates.Visible;
                                            EmailAddressEditText.Visibility = ViewStates.Visible;
                                            SetUpTitleForAddToBagButton("SUBMIT EMAIL ADDRESS".Translate().ToUpper());
                                        }
                                        else
                                        {
                                            ShowThankYouMessage();
                                        }
                                    });
        }

        public void ShowNotifyMeOptions(bool animate)
        {
            // Turns the button into NOTIFY ME and shows the arriving-soon text; the email box
            // keeps its current visibility.
            ViewModel.RunOnUIThread(() =>
            {
                AddToBagButton.Visibility = ViewStates.Visible;
                StockArrivingSoonText.Visibility = ViewStates.Visible;
                InvalidEmailText.Visibility = ViewStates.Gone;
                SetUpTitleForAddToBagButton("NOTIFY ME".Translate().ToUpper());
            });
        }

        public void UpdateSelectedOptionSize(string optionName)
        {
            // Only the stock label is refreshed; the size label is not changed here.
            SetUpStockStatusText();
        }

        public void SetUpTitleForAddToBagButton(string title)
        {
            // Every title given here is passed through Translate before it is shown.
            AddToBagButton.Text = title.Translate();
        }
        #endregion
    }

    public class FavouritesNotificationViewHolder : RecyclerView.ViewHolder
    {
        TextView Title, Body;
        View LeftMargin, Background;

        /// <summary>
        /// Resolved when the holder is created and read only for MaximumLimit in the exceeded
        /// banner.
        /// </summary>
        FavouritesDataContext favouritesViewModel = IoCContainer.Current.Resolve<FavouritesDataContext>();
        FavouritesPageViewModel FavouritesPageViewModel;

        public FavouritesNotificationViewHolder(View itemView, FavouritesPageViewModel favouritesPageViewModel) : base(itemView)
        {
            // The page model is stored after the views are looked up; NotificationInitViewHolder
            // reads it, so call it only after construction.
            NotificationInitView(itemView);
            FavouritesPageViewModel = favouritesPageViewModel;
        }

        protected void NotificationInitView(View itemView)
        {
            Title = itemView.FindViewById<TextView>(Resource.Id.notificationTitle);
            Body = itemView.FindViewById<TextView>(Resource.Id.notificationBody);
            LeftMargin = itemView.FindViewById(Resource.Id.topNotificationLeftMargin);
            Background = itemView.FindViewById(Resource.Id.topNotification);
        }

        /// <summary>
        /// Notifications init view.
        /// </summary>
        /// <param name="notificationType">The notification type.</param>
        public void NotificationInitViewHolder(FavouritesNotificationType notificationType)
        {
            switch (notificationType)
            {
                
                case FavouritesNotificationType.ExceededNotification:
                {
                    Title.SetText(Resource.String.viewController_text_exceeded);
                    // Items over the limit once invalid ones are discounted: 25 favourites, 2
                    // invalid and a limit of 20 give 3. A null FavouriteItems makes the result
                    // null, which becomes 0 and selects the generic details text.
                    int? removeItemsAmount = FavouritesPageViewModel.FavouriteItems?.Count - FavouritesPageViewModel.NumberOfInvalidItems - favouritesViewModel.MaximumLimit();
                    int removeItems = removeItemsAmount.GetValueOrDefault();

                    // Show Notification 
                    if (removeItems > 0)
                    {
                        Body.Text = "Please remove".Translate() + " " + removeItems.ToString() + " " + "items. These will be replaced by your latest favourites.".Translate();
                    }
                    else
                    {
                        Body.SetText(Resource.String.viewController_text_exceeded_details);
                    }
    
                    Background.SetBackgroundResource(Resource.Drawable.mock_background);
                    LeftMargin.SetBackgroundResource(Resource.Drawable.favourites_notification);
                }
                break;

                case FavouritesNotificationType.SignInNotification:
                {
                    // The resource text is read back and put through Translate, for both the title
                    // and the body.
                    Title.SetText(Resource.String.viewController_text_sign_in);
                    Title.Text = Title.Text.Translate();
                    Body.SetText(Resource.String.viewController_text_sign_in_details);
                    Body.Text = Body.Text.Translate();
                }
                break;

                case FavouritesNotificationType.RemoveItemNotification:
                {
                    Title.Visibility = ViewStates.Gone;

                    // Singular wording only for exactly one invalid item; zero and all larger
                    // counts use the plural sentence.
                    if (FavouritesPageViewModel.NumberOfInvalidItems == 1)
                    {
                        Body.Text = string.Format(FavouritesPageViewModel.NumberOfInvalidItems + " " + "item is no longer available and has been removed from your favourites list.".Translate());
                    }
                    else
                    {
                        Body.Text = string.Format(FavouritesPageViewModel.NumberOfInvalidItems + " " + "items are no longer available and have been removed from your favourites list.".Translate());
                    } 
                }
                break;

                default:
                {
                    // Any other type blanks both labels and leaves the background as it was.
                    Title.Text = string.Empty;
                    Body.Text = string.Empty;
                    break;
                }
            }
        }
    }

    public class FavouritesAlertViewDialog : Dialog
     {
        AlertType AlertType;

        public FavouritesAlertViewDialog(Android.App.Activity activity, AlertType alertType) : base(activity)
        {
            AlertType = alertType;
        }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetAlert();
        }

        void SetAlert()
         {
             // Android requires window features to be requested before SetContentView, which each
             // case below calls.
             RequestWindowFeature((int)WindowFeatures.NoTitle);

             switch (AlertType)
             {
                // Cancel closes the dialog, while sign in and register share one handler that
                // opens the account screen.
                case AlertType.SignInRegister:
                {
                    SetContentView(Resource.Layout.layout_favourites_alert_sign_in_register);
                    var signInTitle = FindViewById<TextView>(Resource.Id.title);
                    var signInDescription = FindViewById<TextView>(Resource.Id.body);

                    signInTitle.Translate();
                    signInDescription.Translate();

                    var cancelButton = FindViewById<Button>(Resource.Id.cancel);
                    cancelButton.Translate();
                    cancelButton.Click += CloseDialog_Click;

                    var signInButton = FindViewById<Button>(Resource.Id.signIn);
                    signInButton.Translate();
                    signInButton.Click += SignInRegister_Click;

                    var registerButton = FindViewById<Button>(Resource.Id.register);
                    registerButton.Translate();
                    registerButton.Click += SignInRegister_Click;
                }
                break;
                case AlertType.FavouritesFull:
                {
                    // In this layout the button stored as manageFavouriteButton only dismisses,
                    // and okButton publishes the favourites message through
                    // ManageFavourites_Click.
                    SetContentView(Resource.Layout.layout_favourites_alert_manage_favourites);

                    var manageFavouriteButton = FindViewById<Button>(Resource.Id.closedDialog);
                    manageFavouriteButton.Translate();
                    manageFavouriteButton.Click += CloseDialog_Click;

                    var title = FindViewById<TextView>(Resource.Id.title);
                    var body = FindViewById<TextView>(Resource.Id.body);

                    body.Translate();
                    title.Translate();

                    var okButton = FindViewById<Button>(Resource.Id.okButton);
                    okButton.Translate();
                    okButton.Click += ManageFavourites_Click;
                }
                break;
                case AlertType.ProcessDeletingSelectedItems: 
                 {
                    // Only the close button is wired; the title and body keep their layout text.
                    SetContentView(Resource.Layout.favourites_deleting_selected_items);

                    FindViewById<TextView>(Resource.Id.title);
                    FindViewById<TextView>(Resource.Id.body);

                    var okButton = FindViewById<Button>(Resource.Id.closedDialog);
                    okButton.Translate();
                    okButton.Click += CloseDialog_Click;
                 }
                break;
             }
         }

        void CloseDialog_Click(object sender, EventArgs e)
        {
            Dismiss();
        }

        void SignInRegister_Click(object sender, EventArgs e)
        {
            // Dismissed before the account message is published, so the dialog is not left on top
            // of the welvalin screen.
            Dismiss();
            // The publish is not awaited, so the analytics event is recorded right after it
            // without waiting for subscribers.
            MessageHub.Current.PublishAsync(new TelmeZo.Messages.MyAccountMessage(MyAccountMessageInstruction.MyAccount));
            Analytics.TrackEvent("Favourites", "Sign In Alert Shown", "Sign In CTA Tapped");
        }

        void ManageFavourites_Click(object sender, EventArgs e)
        {
            // Dismisses first, then publishes a FavouritesMessage for whichever subscriber handles
            // it, and records the manage-list analytics event.
            Dismiss();
            MessageHub.Current.PublishAsync(new FavouritesMessage());
            Analytics.TrackEvent("Favourites", "Exceeded Max Items Alert Shown", "Manage List Tapped");
        }
    }
}
