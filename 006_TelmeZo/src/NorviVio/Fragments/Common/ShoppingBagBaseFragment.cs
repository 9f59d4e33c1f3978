/*
 * Base screen for the shopping bag. Subclasses supply the views and the empty-bag and filled-bag
 * layouts, and this class chooses between those layouts and keeps the checkout button in step with
 * the view model. OnStart registers a BagUpdateInProgress watcher that refreshes the button on the
 * UI thread, and connects both buttons to OnClick. When the bag has no items, the checkout button
 * reads and acts as continue shopping. The row actions for removing, editing and opening items
 * call into the view model, rebuild the rows and send analytics.
 */
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using NorviVio.Fragments.Monetate;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.ViewModels;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using System.Collections.Generic;
using TelmeZo.Providers;
using Android.Views.InputMethods;
using TelmeZo.Enumerations;

namespace NorviVio.Fragments.Common
{
    public abstract class ShoppingBagBaseFragment : BaseViewModelFragment<ShoppingBagViewModel>, View.IOnClickListener
    {
        #region UI

        protected View LoadingSpinnerView { get; set; }
        protected Button ContinueShoppingButton { get; set; }
        protected Button CheckoutButton { get; set; }
        protected TextView ShoppingBagFullTextView { get; set; }
        public TextView SubtotalValueTextView { get; set; }
        public TextView MultibuyTextView { get; set; }
        public TextView MultibuyValueTextView { get; set; }
        public TextView OrderTotalValueTextView { get; set; }
        public RelativeLayout InfoPopupLayout { get; set; }
        public TextView InfoPopupTitle { get; set; }
        public TextView InfoPopupMessage { get; set; }
        public TextView ProductCountSFL { get; set; }
        public TextView SaveForLaterFooterTextView { get; set; }
        public TextView SaveForLaterHeaderTextView { get; set; }
        public MonetateBannerFragment BannerView { get; set; }
        public MonetateBannerFragment BannerViewEmptyBag { get; set; }

        #endregion

        #region FieldVariables

        protected readonly float[] AnimationValues = { 0f, 1f, 1f, 0f };
        protected readonly int AnimationDuration = 4000;
        private readonly IAnalyticsService _analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
        private readonly IFirebaseStrings _firebaseStrings = IoCContainer.Current.Resolve<IFirebaseStrings>();
        #endregion

        #region Abstract Methods

        protected abstract void ContinueShoppingButton_Click(object sender, System.EventArgs e);
        protected abstract void SetupEmptyBagView();
        protected abstract void SetupNonEmptyBagView(bool quantityChanged);
        protected abstract void PrepareForLoadingView();
        protected abstract void ShowMultibuyDescription();
        protected abstract void HideMultibuyDescription();

        #endregion

        #region Lifecycle Events
        
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Bag screens show no header image when presented as a modal.
            ModalHeaderImageType = PopUpHeaderImageType.None;
        }

        /// <summary>
        /// Async void, so callers cannot await the refresh; the button is updated first, from the
        /// state held before the refresh.
        /// </summary>
        public async void UpdateBagSessionState()
        {
            UpdateCheckoutButtonState();

            await ViewModel.RefreshSessionBag();
        }

        /// <summary>
        /// The empty layout is used only when the bag is empty and there are no saved items, so a
        /// bag holding only saved items still gets the filled layout. The soft keyboard is hidden
        /// afterwards.
        /// </summary>
        public virtual void InitShoppingBag(bool quantityChanged)
        {
            PrepareForLoadingView();
            LoadingSpinnerView.Visibility = ViewStates.Gone;

            if (ViewModel.IsBagEmpty && (ViewModel.SavedItems == null || ViewModel.SavedItems.Count == 0))
            {
                SetupEmptyBagView();
            }
            else
            {
                SetupNonEmptyBagView(quantityChanged);
            }

            (Activity.GetSystemService(Android.Content.Context.InputMethodService) as InputMethodManager).HideSoftInputFromWindow(View.WindowToken, 0);
        }
        
        public override void OnStart()
        {
            base.OnStart();
            InitModelWatchers();
            // The fragment itself is the click listener for both buttons; OnClick tells them apart
            // by view id.
            CheckoutButton.SetOnClickListener(this);
            ContinueShoppingButton.SetOnClickListener(this);
        }

        public override void OnStop()
        {
            base.OnStop();
            // Clearing the listeners undoes the subscriptions made in OnStart.
            CheckoutButton.SetOnClickListener(null);
            ContinueShoppingButton.SetOnClickListener(null);

            // On stop the screen is reset to the empty-bag layout, so stale bag contents do not
            // show before the welvalin InitShoppingBag.
            SetupEmptyBagView();
        }

        protected virtual void InitModelWatchers()
        {
            // The watcher can fire off the UI thread, so the button update is posted to the UI
            // thread.
            ViewModel.WatchProperty(nameof(ViewModel.BagUpdateInProgress), () =>
            {
                (Activity as Android.App.Activity)?.RunOnUiThread(() =>
                {
                    UpdateCheckoutButtonState();
                });
            });
        }
       
        #endregion

        #region Event Handlers
        
        protected void CheckoutButton_Click(object sender, System.EventArgs e)
        {
            // A disabled button, meaning items in the bag but a zero total quantity, does nothing.
            if (CheckoutButton.Enabled)
            {
                UpdateCheckoutButtonState();

                MessageHub.Current.PublishAsync(new CheckoutMessage());

                //Analytics for CTA tap
                Dictionary<string, string> attributes = new Dictionary<string, string>();
                attributes.Add("No. Items in Bag", ViewModel.ItemCount.ToString());
                attributes.Add("Order Total Excl. Delivery", ViewModel.SessionBag.FinalOrderValue.ToString());
                TelmeZo.Analytics.TrackEvent("Shop Bag", "Checkout CTA", ViewModel.SessionBag.FinalOrderValue.ToString());
            }
        }

        /// <summary>
        /// Text and enabled state follow the bag. With no items the button reads "CONTINUE
        /// SHOPPING" and is enabled. With items and a quantity above zero it reads "CHECKOUT" and
        /// is enabled. With items but a quantity of zero it is disabled and drawn at half opacity.
        /// A null item list gives the "CHECKOUT" text with the enabled state.
        /// </summary>
        public void UpdateCheckoutButtonState()
        {
            (Activity as Android.App.Activity).RunOnUiThread(() =>
            {
                CheckoutButton.Text = ViewModel?.BagItems?.Count == 0 ? "CONTINUE SHOPPING".Translate().ToUpper() : "CHECKOUT".Translate().ToUpper();

                if (ViewModel?.BagItems?.Count > 0)
                {
                    if (ViewModel?.ItemQtyCount > 0)
                    {
                        CheckoutButton.Enabled = true;
                        CheckoutButton.Alpha = 1;
                    }
                    else
                    {
                        CheckoutButton.Enabled = false;
                        CheckoutButton.Alpha = 0.5f;
                    }
                }
                else
                {
                    CheckoutButton.Enabled = true;
                    CheckoutButton.Alpha = 1;
                }
            });
        }

        public async Task RefreshAync()
        {
            await ViewModel.RefreshSessionBag();
        }

        #endregion

        #region ViewHolder Action Events

        protected void ViewHolderAction_NavigateToProductPage(ShoppingBagItemViewModel itemViewModel)
        {
            ViewModel.NavigateToProductPage(itemViewModel.BagItem);
        }

        protected void ViewHolderAction_SavedItemProductImageClicked(AppSavedItem savedItem)
        {
            ViewModel.NavigateToProductPage(savedItem);
            // Goes back once after starting the product navigation.
            Activity.OnBackPressed();
        }

        protected async Task ViewHolderAction_RemoveFromBag(ShoppingBagItemViewModel itemViewModel)
        {
            TelmeZo.Analytics.TrackEvent("Shop Bag", "Edit Item", "Remove");

            // The rows are rebuilt only after the removal has been awaited, so they reflect the
            // updated bag.
            await ViewModel.RemoveItemFromBag(itemViewModel.BagItem.ItemID, TelmeZo.Enumerations.SourceContextType.Bag);
            ViewModel.BuildTableViewItems();

            if (itemViewModel?.BagItem != null)
            {
                // A price that fails to parse counts as 0; for example, "12.50" with a quantity of
                // 2 reports a value of 25.
                double.TryParse(itemViewModel.BagItem.Price, out double itemPrice);
                double price = itemPrice * itemViewModel.BagItem.Quantity;
                IDictionary<object, object> param = new Dictionary<object, object>()
                {
                    {_firebaseStrings.Currency, itemViewModel.Currency},
                    {_firebaseStrings.Value,price}
                };
                _analytics.SendEventToFirebase(_firebaseStrings.RemoveFromCart, itemViewModel, param);
            }
        }

        protected async Task ViewHolderAction_UpdateItem(ShoppingBagItemViewModel itemViewModel, int? quantity, string optionNumber)
        {
            itemViewModel.SendFirebaseDoneEditingEvent();

            // Only the fields that changed are passed on, with null meaning unchanged; for
            // example, the same option with the quantity changed from 1 to 3 sends (null, 3). If
            // nothing changed, the method returns before any analytics or update.
            string sizeOptionNumberChange = itemViewModel.BagItem.OptionNo != optionNumber ? optionNumber : null;
            int? quantityChange = itemViewModel.BagItem.Quantity != quantity ? quantity : null;

            if (sizeOptionNumberChange == null && quantityChange == null)
            {
                return;
            }

            // analytics
            if (sizeOptionNumberChange != null)
            {
                TelmeZo.Analytics.TrackEvent("Shop Bag", "Edit Item", "Size Changed");
            }

            if (quantityChange != null)
            {
                TelmeZo.Analytics.TrackEvent("Shop Bag", "Edit Item", "Quantity Changed");
            }
            
            await ViewModel.UpdateItem(itemViewModel.BagItem, sizeOptionNumberChange, quantityChange);
            ViewModel.BuildTableViewItems();
        }


        protected virtual void ViewHolderAction_ItemEditClicked(int position)
        {
        }

        #endregion

        #region Interface Methods

        public void OnClick(View view)
        {
            switch (view.Id)
            {
                case Resource.Id.checkoutButton:
                    // Matches the button text set in UpdateCheckoutButtonState: with no items, or
                    // a null item list, the checkout button acts as continue shopping.
                    if (ViewModel.BagItems?.Count > 0) { CheckoutButton_Click(new object(), System.EventArgs.Empty); }
                    else { ContinueShoppingButton_Click(new object(), System.EventArgs.Empty); }
                    break;

                case Resource.Id.continueShoppingButton:
                    ContinueShoppingButton_Click(new object(), System.EventArgs.Empty);
                    break;
            }
        }
        #endregion
    }
}
