/*
 * Shows the user's favourites in a vertical RecyclerView, with a header giving the item count
 * against a limit, a footer shown while the list is empty, a loading spinner, and a sign-in prompt
 * for anonymous sessions. The view model builds the row list, and the adapter calls back into this
 * fragment for add-to-bag, remove and keyboard hiding. OnStart attaches message hub subscriptions
 * and a watch on FavouriteItems, and OnStop, OnBackPressed and Dispose detach them. Adding to the
 * bag is a staged flow: the data context is asked to add the item, session property changes are
 * then watched until the bag update ends, and a popover is shown whose success callback removes
 * the item from favourites. ItemAddedToBag and AddToBagPopoverHelper carry state between those
 * stages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NorviVio.Activities.Start;
using NorviVio.Adapters.Favourites.Phone;
using NorviVio.Helpers;
using NorviVio.Platform.Controls;
using TelmeZo;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using TelmeZo.ViewModels.ShoppingListViewModels;
using TinyMessenger;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Messages.Favourites;
using TelmeZo.Models.ShoppingList;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TelmeZo.Messages;
using Debug = System.Diagnostics.Debug;

namespace NorviVio.Fragments.Favourites.Phone
{
    public class FavouritesPhoneFragment : BaseViewModelFragment<FavouritesPageViewModel>, View.IOnClickListener
    {
		private StartPhoneActivity parentPhoneAc;
		private RecyclerView FavouritesRecyclerView;
		private FavouritesPhoneAdapter FavouritesAdapter;
		private TextView FavouritesItemCountHeader;
		private TextView FavouritesItemCountTextHeader;
		private TextView FavouritesLoginRegisterHeader;
        private TextView FavouritesTitle;
        private Button AddToBagButton;
		private WelvalinLoadingSpinnerView LoadingSpinner;
		private RelativeLayout.LayoutParams HeaderCountLayoutParams;
		private LinearLayout FavouritesFooterLayout;
        /// <summary>
        /// Resolved when the fragment is constructed. It supplies the count and limit shown in the
        /// header and footer, and is the target of AddToBag and RemoveFavourite.
        /// </summary>
        private FavouritesDataContext FavouritesDataContext = IoCContainer.Current.Resolve<FavouritesDataContext>();
        private TinyMessageSubscriptionToken RemovedFromShoppingListToken;
        private TinyMessageSubscriptionToken DisplayLoadingSpinnerToken;
        private TinyMessageSubscriptionToken ShoppingListUpdatedMessageToken;
        private TinyMessageSubscriptionToken LoginStateChangedMessageToken;
		/// <summary>
		/// Holds the last item sent to the bag, so the popover and the success handler act on that
		/// same item after the asynchronous bag update finishes.
		/// </summary>
		private ShoppingListItem ItemAddedToBag;
        private AddToBagPopoverHelper AddToBagPopoverHelper;
        private IFirebaseStrings _firebaseStrings;

		public override bool IsStaticViewModel
		{
			get
			{
				return false;
			}
		}

		protected override int LayoutResource => Resource.Layout.fragment_favourites;

        /// <summary>
        /// Elapsed-realtime milliseconds of the last accepted tap on the sign-in header; it starts
        /// at 0, so the first tap passes the 3000 ms check unless the device booted less than three
        /// seconds ago.
        /// </summary>
        private long lastClickTime = 0;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Null when the host activity is not a StartPhoneActivity, which is why the toolbar
            // calls below use the null-conditional operator.
            parentPhoneAc = Activity as StartPhoneActivity;
            HidePrimaryNavigation = true;
            _firebaseStrings = IoCContainer.Current.Resolve<IFirebaseStrings>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            FavouritesItemCountHeader = view.FindViewById<TextView>(Resource.Id.FavouritesItemCountHeader);
            FavouritesItemCountTextHeader = view.FindViewById<TextView>(Resource.Id.FavouritesItemCountTextHeader);
            FavouritesLoginRegisterHeader = view.FindViewById<TextView>(Resource.Id.FavouritesLoginRegisterHeader);
            FavouritesFooterLayout = view.FindViewById<LinearLayout>(Resource.Id.FavouritesFooterLayout);
            FavouritesTitle = view.FindViewById<TextView>(Resource.Id.FavouritesTitle);
            LoadingSpinner = view.FindViewById<WelvalinLoadingSpinnerView>(Resource.Id.SpinnerView);

            TextViewHelpers.Translate(FavouritesTitle);

            FavouritesLoginRegisterHeader.SetOnClickListener(this);
			AddToBagButton = view.FindViewById<Button>(Resource.Id.AddToBagButton);
			FavouritesRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.FavouritesRecyclerView);

			// Rows are built before the adapter is created, so the adapter's first bind sees a
			// populated view model.
			this.ViewModel.BuildFavouriteTableViewItems();
			this.UpdateFavouritesHeaderCount();
			UpdateFavouritesFooter();

            // The lambdas route each row's add-to-bag, remove and keyboard actions back to this
            // fragment, together with the row position.
            FavouritesAdapter = new FavouritesPhoneAdapter(

                (favouritesItem, position) => AddToBagFromFavouritesAction(favouritesItem, position),
                (FavouritesItem, position) => RemoveFromFavouritesAction(FavouritesItem, position),
                this.ViewModel,
                () => HideKeyBoardAction()
            );

            // OnStart calls this again. Each call reattaches the adapter, installs a new layout
            // manager and scrolls back to the top.
            SetUpFavouritesContentRecyclerView();

            return view;
        }

		IAnalyticsService _analyticsProvider { get; set; }

        public override void OnStart()
        {
            base.OnStart();
            // Resolved here rather than in OnCreate, so AddToBagFromFavouritesAction relies on
            // OnStart having run before any row is tapped.
            _analyticsProvider = IoCContainer.Current.Resolve<IAnalyticsService>();

            parentPhoneAc?.EditTitleToolbar(Resources.GetString(Resource.String.title_Favourites), true);

            SetFavouritesHeaderText();
			UpdateFavouritesFooter();
            SetUpFavouritesContentRecyclerView();
            // Subscriptions are added after the views are configured, so handlers that touch the
            // header, footer or adapter find them ready.
            EnableMessageSubscriptions();

            ClientSession.Current.UpdateApplicationCookies();
        }

        public override void OnStop()
        {
            base.OnStop();
            // Cell models are cleared on both pause and stop, so the list is rebuilt the welvalin time
            // the screen is shown.
            ViewModel.RemoveAllCellModel();
            DisableMessageSubscriptions();
			parentPhoneAc?.RemoveToolbarTitleText();
			// Re-enables the activity's favourites toolbar button when the screen stops.
			parentPhoneAc.FavouritesImageButton.Enabled = true;
            HideKeyboard();
        }

		public override void OnResume()
        {
            base.OnResume();
            HideKeyboard();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            parentPhoneAc.FavouritesImageButton.Enabled = true;
            // Because the tokens are set to null here, the later call from OnStop skips the hub
            // unsubscribes for them.
            DisableMessageSubscriptions();
        }

        public override void OnPause()
        {
            base.OnPause();
            // Detaching here means that if the user leaves while a bag update is still pending, no
            // confirmation popover is shown for it.
            ViewModel.RemoveAllCellModel();
            ClientSession.Current.CurrentSession.PropertyChanged -= CurrentSession_PropertyChanged;
        }

		protected override void Dispose(bool disposing)
		{
            base.Dispose(disposing);

            // Unsubscribing runs whatever the disposing flag, so the hub stops calling into a
            // fragment that is being torn down.
            DisableMessageSubscriptions();

            if (disposing)
            {
                FavouritesAdapter?.Dispose(); 
            }
		}

        private void EnableMessageSubscriptions()
        {
            // Whenever the view model raises a change for FavouriteItems, the adapter is told to
            // redraw every row.
            ViewModel.WatchProperty(nameof(FavouritesPageViewModel.FavouriteItems), ReloadRecyclerView);         

            // The ??= operator stops a repeated OnStart from adding duplicate subscriptions.
            // DisableMessageSubscriptions sets each token back to null so the welvalin start can
            // subscribe again.
            RemovedFromShoppingListToken ??= MessageHub.Current.Subscribe<RemovedFromShoppingListMessage>((message) => RemovedFromShoppingListMessageRecieved(message));
            DisplayLoadingSpinnerToken ??= MessageHub.Current.Subscribe<DisplayLoadingSpinnerMessage>((message) => DisplayLoadingSpinnerMessageRecieved(message));
            LoginStateChangedMessageToken ??= MessageHub.Current.Subscribe<LoginStateChangeMessage>((message) => LoginStateChangeMessageRecieved(message));
            ShoppingListUpdatedMessageToken ??= MessageHub.Current.Subscribe<ShoppingListUpdatedMessage>((message) => ShoppingListUpdatedMessageRecieved(message));
        }

        private void ShoppingListUpdatedMessageRecieved(ShoppingListUpdatedMessage obj)
        {
            RebuildFavourites();
        }

        /// <summary>
        /// Used for both shopping list updates and login changes. It resets the RecyclerView,
        /// rebuilds the rows, hides the sign-in prompt, then refreshes the count and footer, all on
        /// the UI thread.
        /// </summary>
        private void RebuildFavourites()
        {
            Activity.RunOnUiThread(() =>
            {
                ResetFavouritesContentRecyclerView();
                ViewModel.BuildFavouriteTableViewItems();
                CentrePositionFavouritesHeaderCount();
                UpdateFavouritesHeaderCount();
                UpdateFavouritesFooter();
            });
        }

        private void LoginStateChangeMessageRecieved(LoginStateChangeMessage message)
        {
            RebuildFavourites();
		}

        private void ReloadRecyclerView()
        {
            this.ViewModel.RunOnUIThread(() =>
            {
                FavouritesAdapter.NotifyDataSetChanged();

            });
        }

        /// <summary>
        /// Detaching the adapter and layout manager before attaching them again makes the
        /// RecyclerView drop its cached views and bind every row from scratch.
        /// </summary>
        private void ResetFavouritesContentRecyclerView()
        {
            this.ViewModel.RunOnUIThread(() =>
            {
                FavouritesRecyclerView.SetAdapter(null);
                FavouritesRecyclerView.SetLayoutManager(null);
                SetUpFavouritesContentRecyclerView();
                FavouritesAdapter.NotifyDataSetChanged();
            });
        }

        private void DisableMessageSubscriptions()
        {
            // Each block unsubscribes from the hub, disposes the token and clears the field, so a
            // later EnableMessageSubscriptions can subscribe again.
            if (RemovedFromShoppingListToken != null)
            {
                MessageHub.Current.Unsubscribe<RemovedFromShoppingListMessage>(RemovedFromShoppingListToken);
                RemovedFromShoppingListToken?.Dispose();
                RemovedFromShoppingListToken = null;
            }

            if (DisplayLoadingSpinnerToken != null)
            {
                MessageHub.Current.Unsubscribe<DisplayLoadingSpinnerMessage>(DisplayLoadingSpinnerToken);
                DisplayLoadingSpinnerToken?.Dispose();
                DisplayLoadingSpinnerToken = null;
            }

            if (LoginStateChangedMessageToken != null)
            {
                MessageHub.Current.Unsubscribe<LoginStateChangeMessage>(LoginStateChangedMessageToken);
                LoginStateChangedMessageToken?.Dispose();
                LoginStateChangedMessageToken = null;
            }

            if (ShoppingListUpdatedMessageToken != null)
            {
                MessageHub.Current.Unsubscribe<ShoppingListUpdatedMessage>(ShoppingListUpdatedMessageToken);
                ShoppingListUpdatedMessageToken?.Dispose();
                ShoppingListUpdatedMessageToken = null;
            }

            ViewModel.UnwatchProperty(nameof(FavouritesPageViewModel.FavouriteItems), ReloadRecyclerView);
		}

		private void UpdateFavouritesFooter()
        {
            ViewModel.RunOnUIThread(() =>
            {
                // The lifted comparison with null yields false, so the footer is visible when the
                // list is empty or when any link in the chain is null. For example, 3 items give
                // Gone, and a null list gives Visible.
                FavouritesFooterLayout.Visibility = FavouritesDataContext?.Favourites?.ShoppingListItems?.Count > 0 ? ViewStates.Gone : ViewStates.Visible;
            });
		}

        private void SetUpFavouritesContentRecyclerView()
        {
            FavouritesRecyclerView.SetAdapter(FavouritesAdapter);
            // The layout manager is vertical and not reversed, so the first item sits at the top.
            FavouritesRecyclerView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));
            FavouritesRecyclerView.ScrollToPosition(0);
        }

        /// <summary>
        /// Anonymous sessions see the sign-in prompt. Signed-in sessions have it hidden.
        /// </summary>
        private void SetFavouritesHeaderText()
        {
            UpdateFavouritesHeaderCount();

            if (ClientSession.Current.IsAnonymous)
			{
                ShowSignInRegisterButton();
			}
            else
			{
                CentrePositionFavouritesHeaderCount();
			}
        }

		private void UpdateFavouritesHeaderCount()
		{
            ViewModel.RunOnUIThread(() =>
			{
				FavouritesItemCountHeader.Text = $"{StringExtensions.Translate("Favourites")}";
				// The count defaults to 0 and the limit to 150. For example, 12 items with no
				// limit set produce "  (12/150)", and missing favourites produce "  (0/150)".
				FavouritesItemCountTextHeader.Text = $"  ({FavouritesDataContext?.Favourites?.ShoppingListItems?.Count ?? 0}/{FavouritesDataContext?.Favourites?.MaximumLimit ?? 150})";
			});
		}

		private void ShowSignInRegisterButton()
		{
            ViewModel.RunOnUIThread(() =>
			{
				FavouritesLoginRegisterHeader.Text = Resources.GetString(Resource.String.favourites_empty_SigninRegisterDescription).Translate();
				FavouritesLoginRegisterHeader.Visibility = ViewStates.Visible;
			});
		}

		private void CentrePositionFavouritesHeaderCount()
        {
            ViewModel.RunOnUIThread(() =>
            {
	            FavouritesLoginRegisterHeader.Visibility = ViewStates.Gone;
            });
        }

        /// <summary>
        /// Shows the spinner before starting the add. AddToBagFailed hides it again, and
        /// AddToBagSuccess does not.
        /// </summary>
        protected void AddToBagFromFavouritesAction(ShoppingListItem favouritesItem, int position)
        {
            ChangeSpinnerVisibility(true);

            FavouritesDataContext.AddToBag(favouritesItem?.OptionsLoader?.ItemOptionInfo?.ItemNumber, favouritesItem.SelectedOptionCode(), favouritesItem.OptionCode);

            _analyticsProvider.SendEventToFirebase(_firebaseStrings.AddToCart, new List<ShoppingListItem> { favouritesItem }, null);
            ItemAddedToBag = favouritesItem;
            // The handler is attached only after the add has been requested. It detaches itself in
            // LaunchConfirmationPopUp, and OnPause also detaches it.
            ClientSession.Current.CurrentSession.PropertyChanged += CurrentSession_PropertyChanged;
        }

        private void CurrentSession_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only changes to Bag or BagUpdateInProgress are considered, and the popover opens
            // once the in-progress flag reads false.
            if (e.PropertyName == "Bag" || e.PropertyName == "BagUpdateInProgress")
            {
                if (ClientSession.Current.CurrentSession.BagUpdateInProgress == false)
                {
                    LaunchConfirmationPopUp();
                }
            }
        }

        public void LaunchConfirmationPopUp()
        {
            // Unsubscribing first stops any further bag property changes from opening a second
            // popover for the same add.
            ClientSession.Current.CurrentSession.PropertyChanged -= CurrentSession_PropertyChanged;
            ShoppingBagViewModel ShoppingBagPhoneViewModel = null;
            // If this view model is null, no new helper is created, and the helper from an earlier
            // add, if there is one, is used below.
            ShoppingBagPhoneViewModel = parentPhoneAc?.shoppingBagPhoneFragment.ViewModel;
            if (ShoppingBagPhoneViewModel != null)
            {
                AddToBagPopoverHelper = new AddToBagPopoverHelper(this, ShoppingBagPhoneViewModel);
            }
            if (AddToBagPopoverHelper != null)
            {
                // Both handlers are added on every popover, and AddToBagSuccess and AddToBagFailed
                // each remove both, so handlers do not pile up across repeated adds.
                AddToBagPopoverHelper.AddToBagCompleteDelegate += AddToBagSuccess;
                AddToBagPopoverHelper.AddToBagFailedDelegate += AddToBagFailed;
                AddToBagPopoverHelper.ShowPopover(ItemAddedToBag?.ItemNumber, ItemAddedToBag?.SelectedOptionCode());
            }
        }

        public void AddToBagSuccess()
        {
            if (AddToBagPopoverHelper != null)
            {
                AddToBagPopoverHelper.AddToBagCompleteDelegate -= AddToBagSuccess;
                AddToBagPopoverHelper.AddToBagFailedDelegate -= AddToBagFailed;
            }

            if (ItemAddedToBag != null)
            {
                // A successful add moves the item out of favourites, using the item number and
                // option code that were captured when the add began.
                FavouritesDataContext.RemoveFavourite(ItemAddedToBag.ItemNumber, ItemAddedToBag.OptionCode);
            }
        }

        public void AddToBagFailed()
        {
            if (AddToBagPopoverHelper != null)
            {
                AddToBagPopoverHelper.AddToBagCompleteDelegate -= AddToBagSuccess;
                AddToBagPopoverHelper.AddToBagFailedDelegate -= AddToBagFailed;
            }

            // Hides the spinner that AddToBagFromFavouritesAction showed.
            ChangeSpinnerVisibility(false);
        }

        protected void RemoveFromFavouritesAction(ShoppingListItem FavouritesItem, int position)
        {
            // The event label is the item number and description joined by one space.
            IoCContainer.Current.Resolve<IAnalyticsService>().SendEventToFirebase("favourites", "remove_from_favourites", FavouritesItem.ItemNumber + " " + FavouritesItem.ItemDescription);
            FavouritesDataContext.RemoveFavourite(FavouritesItem?.ItemNumber, FavouritesItem?.OptionCode);
        }

        private void RemovedFromShoppingListMessageRecieved(RemovedFromShoppingListMessage message)
        {
			Activity.RunOnUiThread(() =>
			{
				// The index is looked up before the item is removed, because NotifyItemRemoved
				// needs the row's old position. A value of -1 means the item is not listed and
				// nothing changes.
				var shoppingListItemIndex = ViewModel.ShoppingListItemIndex(message.Item);
				if (shoppingListItemIndex > -1)
				{
					SetFavouritesHeaderText();
					ViewModel.RemoveShoppingListItem(message.Item);
					FavouritesAdapter.NotifyItemRemoved(shoppingListItemIndex);

					UpdateFavouritesFooter();
				}
			});

			// This check runs on the thread that delivered the message, and it runs even when the
			// item was not found above.
			if (ViewModel.NotificationCells.Contains(FavouritesNotificationType.ExceededNotification))
			{
                UpdateItemsExceededNotification();
			}
		}

        private void UpdateItemsExceededNotification()
        {
            Activity.RunOnUiThread(() =>
            {
                // The exceeded notice is removed only once the count is at or under the limit. For
                // example, with a limit of 150, dropping from 151 items to 150 removes it.
                var notificationIndex = ViewModel.NotificationCells.FindIndex(x => x.Equals(FavouritesNotificationType.ExceededNotification));

                if (notificationIndex > -1)
                {
                    if (ViewModel.FavouriteItems?.Count <= FavouritesDataContext.MaximumLimit())
                    {
                        ViewModel.RemoveNotificationCell(FavouritesNotificationType.ExceededNotification);
                        FavouritesAdapter.NotifyItemRemoved(notificationIndex);
                    }
                }
            });
        }
        protected void HideKeyBoardAction()
        {
            HideKeyboard();
        }

        private void ShowEmptyNotification()
        {
            ViewModel.NotificationCells.Add(FavouritesNotificationType.EmptyFavouritesNotification);
            // The empty-favourites cell is added first, and the rows are then rebuilt on the UI
            // thread so that they include it.
            Activity.RunOnUiThread(ViewModel.BuildFavouriteTableViewItems);
        }

        private void DisplayLoadingSpinnerMessageRecieved(DisplayLoadingSpinnerMessage message)
        {
            ChangeSpinnerVisibility(message.DisplayState);
        }

        private void ChangeSpinnerVisibility(bool visible)
        {
            Activity.RunOnUiThread(() =>
            {
                // Gone rather than Invisible, so the spinner takes up no layout space while
                // hidden.
                LoadingSpinner.Visibility = visible ? ViewStates.Visible : ViewStates.Gone;
            });
        }

        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.FavouritesLoginRegisterHeader)
            {
                // Taps within 3000 ms of the last accepted one are ignored. For example, a tap at
                // 10000 ms is accepted, one at 12000 ms is dropped, and one at 13000 ms is
                // accepted.
                if (SystemClock.ElapsedRealtime() - lastClickTime < 3000) return;
                lastClickTime = SystemClock.ElapsedRealtime();

                HideKeyboard();

                // The fragment does not navigate itself. It publishes asynchronously, asking
                // listeners to close the navigation and show the account page.
                MessageHub.Current.PublishAsync(new MyAccountMessage(MyAccountMessageInstruction.CloseNavigationAndShowPage));
                Analytics.TrackEvent("Favourites", "Favourite Screen", "Sign In CTA Tapped");
            }
        }
    }
}
