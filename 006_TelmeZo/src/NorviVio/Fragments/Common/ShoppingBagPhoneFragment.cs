/*
 * Runs the phone shopping bag screen: it inflates the bag layout, binds and translates its views,
 * and switches between the empty, non-empty and loading states according to the shared bag view
 * model. Watchers on view model properties rebuild the bag rows and refresh the recycler view on
 * the UI thread, so changes from item count, discrepancy flags, recommendations or navigation show
 * up without user action. Row actions from the item adapter (edit, save for later, move to bag,
 * remove a saved item) await view model calls and then show an animated info popup and update the
 * adapter. Monetate banners are added as child fragments in portrait and removed in landscape or
 * when the banner has no image. OnCreateView must bind the views before OnStart calls
 * InitShoppingBag, and the analytics services are only resolved in OnStart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Newtonsoft.Json;
using NorviVio.Adapters.Common;
using NorviVio.Fragments.Monetate;
using NorviVio.Helpers;
using NorviVio.Platform.Controls;
using TelmeZo;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.Models.Monetate;
using TelmeZo.Services;
using TelmeZo.ViewModels;
using TinyMessenger;
using TotalPlatformCommon.Android.Providers;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Android.Views;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Models.Styles;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Shared.ViewModels;
using Xamarin.Essentials;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace NorviVio.Fragments.Common
{
    /// <summary>
    /// Bag fragment for phones; it also listens to animations, showing the loading spinner while an
    /// animation runs and hiding it when the animation ends.
    /// </summary>
    public class ShoppingBagPhoneFragment : ShoppingBagBaseFragment, Animation.IAnimationListener
    {
        /// <summary>
        /// Created lazily the first time the non-empty bag is shown, then reused for the life of
        /// the fragment and disposed in Dispose.
        /// </summary>
        private ShoppingBagPhoneItemAdapter                       shoppingBagPhoneItemAdapter;
        /// <summary>
        /// Created in OnCreateView and attached to the recycler view together with the adapter each
        /// time the adapter is (re)attached.
        /// </summary>
        private RecyclerView.LayoutManager                        recyclerViewLinearLayoutManager;
        private LinearLayout                                     personalisedItemWarningLayout;
        private TextView                                         personalisedItemWarningTextView;
        /// <summary>
        /// Tapping this image, or the root layout around the bag, triggers a back press.
        /// </summary>
        public ImageView                                         CloseBagImageView;
        private ConstraintLayout                                 rootConstraintLayout;
        private ImageView                                        SaveForLaterSeparater;
        private TextView                                         SaveForLaterTitleTextView;
        private TextView                                         SaveForLaterInfoTextView;
        private TinyMessageSubscriptionToken                      loginStateMessageToken;
        /// <summary>
        /// Supplied through the constructor; the parameterless constructor resolves both from the
        /// IoC container.
        /// </summary>
        private readonly IAndroidButtonStyleApplicator            buttonStyleApplicator;
        private readonly IAndroidLabelStyleApplicator             labelStyleApplicator;

        /// <summary>
        /// Null until OnStart runs; the item edit analytics in ViewHolderAction_ItemEditClicked
        /// uses it together with _firebaseStrings.
        /// </summary>
        private IAnalyticsService _analyticsProvider;
        private IFirebaseStrings  _firebaseStrings;

        protected override int LayoutResource   => Resource.Layout.fragment_shoppingbag;
        public override    bool IsStaticViewModel => true;
        public override    bool AdsSupported     => true;
        public    ListView CategoryListView { get; set; }

        public RelativeLayout BagControlsRelativeLayout { get; set; }

        public LinearLayout EmptyBagLinearLayout { get; set; }

        public RelativeLayout NonEmptyBagRelativeLayout { get; set; }

        public TextView TitleTextView { get; set; }

        public RecyclerView ItemsInBagRecyclerView { get; set; }

        public TextViewWithCustomFont ValueTextView { get; set; }

        public TextViewWithCustomFont ExcludingTextView { get; set; }

        public TextViewWithCustomFont EmptyBagTextView { get; set; }
        public TextViewWithCustomFont ExcludingTextViewBelow { get; set; }

        public TextView SubtotalTextView { get; set; }

        /// <summary>
        /// Android recreates fragments through a public parameterless constructor, so this one
        /// resolves the style applicators itself and delegates to the injecting constructor.
        /// </summary>
        public ShoppingBagPhoneFragment()
            : this(IoCContainer.Current.Resolve<IAndroidButtonStyleApplicator>(), IoCContainer.Current.Resolve<IAndroidLabelStyleApplicator>())
        {
        }

        /// <summary>
        /// Sets the enter and exit animations so the bag slides up from the bottom when shown and
        /// back down when closed.
        /// </summary>
        public ShoppingBagPhoneFragment(IAndroidButtonStyleApplicator buttonStyleApplicator, IAndroidLabelStyleApplicator labelStyleApplicator)
        {
            this.buttonStyleApplicator = buttonStyleApplicator;
            this.labelStyleApplicator  = labelStyleApplicator;
            AnimationResource = Resource.Animation.slide_in_up;
            ExitAnimationResource = Resource.Animation.slide_out_down;
        }

        /// <summary>
        /// Binds views first, because every translate and style call below needs the bound fields.
        /// The "Excluding" label is built with a leading space and parentheses so it can sit inline
        /// after the value.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            FindViewsById(view);
            ContinueShoppingButton.Translate();
            MultibuyTextView.Translate();
            MultibuyValueTextView.Translate();
            ShoppingBagFullTextView.Translate();
            ValueTextView.Translate();
            string val = " (" + Context.GetString(Resource.String.Excluding).Translate() + ")";
            ExcludingTextView.Text = val;
            EmptyBagTextView.Translate();
            recyclerViewLinearLayoutManager = new LinearLayoutManager(Context);
            // The language code comes from the selected language, then the country's default, then
            // "en-gb", and is lower-cased for the comparison below.
            var language = (ClientSession.Current?.Country?.Languages?.FirstOrDefault(l => l.IsSelected))?.LanguageCode?.ToLower();

            if (language == null)
            {
                language = (ClientSession.Current?.Country?.Languages?.FirstOrDefault(l => l.IsDefault))?.LanguageCode?.ToLower() ?? "en-gb";
            }

            // Only "en-gb" keeps the inline label. For example, a selected code "fr-FR" becomes
            // "fr-fr", so the inline label is hidden and the text is shown below instead, with its
            // leading space trimmed so it starts at the left edge.
            if (language != "en-gb")
            {
                ExcludingTextView.Visibility = ViewStates.Gone;
                ExcludingTextViewBelow.Visibility = ViewStates.Visible;
                ExcludingTextViewBelow.Text = val.TrimStart();
            }
            // Runs once per view creation; the click handlers it adds are attached to the freshly
            // inflated views.
            ApplyGELToView();
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            // When a bag update fails, the non-empty bag is set up again with quantityChanged
            // true, so the rows are rebuilt from the view model.
            ViewModel.UpdateFailiureCallback = () =>
                {
                    SetupNonEmptyBagView(true);
                };

            _analyticsProvider = TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<IAnalyticsService>();
            _firebaseStrings   = TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<IFirebaseStrings>();
            // false is passed here, while the ItemCount watcher and the saved-item removal pass
            // true.
            InitShoppingBag(false);
        }

        protected override void InitModelWatchers()
        {
            base.InitModelWatchers();

            // Set before the watchers are registered.
            ViewModel.GoogleAdLoaded = true;
            // The department list is built with an ArrayAdapter on a view, so the work is posted
            // to the UI thread.
            ViewModel.WatchProperty("Navigation", () =>
                {
                    Activity.RunOnUiThread(InitDeptItems);
                });
            // Either discrepancy flag, or new recommendations, triggers a full row rebuild through
            // UpdateShoppingBag.
            ViewModel.WatchProperty("isRegularDescrepancy", () =>
                {
                    UpdateShoppingBag();
                });
            ViewModel.WatchProperty("isStaffDescrepancy", () =>
                {
                    UpdateShoppingBag();
                });
            ViewModel.WatchProperty("IntelRecsItems", () =>
                {
                    UpdateShoppingBag();
                });
            // A change in item count rebuilds the table rows before InitShoppingBag(true), so the
            // bag set-up sees the new rows.
            ViewModel.WatchProperty("ItemCount", () =>
                {
                    Activity.RunOnUiThread(() =>
                        {
                            ViewModel.BuildTableViewItems();
                            InitShoppingBag(true);
                        });
                });
            ViewModel.WatchProperty("BannerContent", SetupBannerContent);
            // Fills the department list at once if navigation data is already present when the
            // watchers are registered.
            if (ViewModel.Navigation != null)
            {
                InitDeptItems();
            }
            ViewModel.WatchProperty("IsBagFull", () =>
                {
                    Activity.RunOnUiThread(() =>
                        {
                            // The cast needs the bag controls to sit in a RelativeLayout parent;
                            // otherwise it throws.
                            var layoutParams = (RelativeLayout.LayoutParams)BagControlsRelativeLayout.LayoutParameters;

                            if (ViewModel.IsBagFull)
                            {
                                // When the bag is full, the controls are anchored above the "bag
                                // full" message. Passing 0 as the anchor on the welvalin line clears
                                // the AlignParentTop rule, so the two rules never apply together.
                                layoutParams.AddRule(LayoutRules.Above, ShoppingBagFullTextView.Id);
                                layoutParams.AddRule(LayoutRules.AlignParentTop, 0);
                                ShoppingBagFullTextView.Visibility = ViewStates.Visible;
                            }
                            else
                            {
                                // The reverse of the full-bag case: pin the controls to the parent
                                // top and clear the Above rule by passing 0.
                                layoutParams.AddRule(LayoutRules.AlignParentTop);
                                layoutParams.AddRule(LayoutRules.Above, 0);
                                ShoppingBagFullTextView.Visibility = ViewStates.Gone;
                            }
                            // Assigning the parameters back makes the view lay itself out again
                            // with the changed rules.
                            BagControlsRelativeLayout.LayoutParameters = layoutParams;
                        });
                });
        }

        /// <summary>
        /// Does nothing unless the MonetateBanners feature is on. In portrait with banner content,
        /// if either banner is missing, both fragments are created for the non-empty and empty bag
        /// containers and the method returns without calling LoadData on that pass.
        /// </summary>
        private void SetupBannerContent()
        {
            if (ClientSession.Current.FeatureIncluded("MonetateBanners"))
            {
                if (Activity.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait && ViewModel.BannerContent != null)
                {
                    if (BannerView == null || BannerViewEmptyBag == null)
                    {
                        BannerView = new MonetateBannerFragment(false, false);
                        BannerView.bannerContent = ViewModel.BannerContent;
                        BannerViewEmptyBag = new MonetateBannerFragment(false, false);
                        BannerViewEmptyBag.bannerContent = ViewModel.BannerContent;
                        // CommitAllowingStateLoss lets the add go through even after the activity
                        // has saved its state, at the cost that the change may not survive a state
                        // restore.
                        ChildFragmentManager.BeginTransaction().Add(Resource.Id.BannerView, BannerView).CommitAllowingStateLoss();
                        ChildFragmentManager.BeginTransaction().Add(Resource.Id.BannerViewEmptyBag, BannerViewEmptyBag).CommitAllowingStateLoss();
                        return;
                    }
                }

                // A null banner, a null URL or an empty URL all count as "no image", so both
                // banners are removed and their fields cleared so the next call can create them
                // again.
                if (ViewModel.BannerContent?.imageURL?.IsNullOrEmpty() ?? true)
                {
                    if (BannerView != null)
                    {
                        ChildFragmentManager.BeginTransaction().Remove(BannerView).CommitAllowingStateLoss();
                    }
                    if (BannerViewEmptyBag != null)
                    {
                        ChildFragmentManager.BeginTransaction().Remove(BannerViewEmptyBag).CommitAllowingStateLoss();
                    }
                    BannerView = null;
                    BannerViewEmptyBag = null;
                }
                else
                {
                    // Banners that already exist reload their data rather than being recreated.
                    BannerView?.LoadData();
                    BannerViewEmptyBag?.LoadData();
                }
            }
        }

        /// <summary>
        /// In landscape, existing banners are removed and the fields nulled. In any other
        /// orientation, SetupBannerContent decides whether to create, remove or reload them. The
        /// orientation comes from the activity's current resources rather than from newConfig.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            if (ClientSession.Current.FeatureIncluded("MonetateBanners"))
            {
                if (Activity.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape && BannerView != null)
                {
                    ChildFragmentManager.BeginTransaction().Remove(BannerView).CommitAllowingStateLoss();
                    ChildFragmentManager.BeginTransaction().Remove(BannerViewEmptyBag).CommitAllowingStateLoss();
                    BannerView = null;
                    BannerViewEmptyBag = null;
                }
                else
                {
                    SetupBannerContent();
                }
            }
            base.OnConfigurationChanged(newConfig);
        }


        /// <summary>
        /// Assigns both this class's view properties and those of the base class (checkout button,
        /// totals, popup, spinner). The layout must contain every id used here, because later calls
        /// use the results without null checks.
        /// </summary>
        private void FindViewsById(View view)
        {
            CheckoutButton                  = view.FindViewById<Button>(Resource.Id.checkoutButton);
            ContinueShoppingButton          = view.FindViewById<Button>(Resource.Id.continueShoppingButton);
            TitleTextView                   = view.FindViewById<TextView>(Resource.Id.headerTitleShoppingBag);
            CategoryListView                = view.FindViewById<ListView>(Resource.Id.categoryListView);
            EmptyBagLinearLayout            = view.FindViewById<LinearLayout>(Resource.Id.emptyBagLinearLayout);
            NonEmptyBagRelativeLayout       = view.FindViewById<RelativeLayout>(Resource.Id.nonEmptyBagRelativeLayout);
            LoadingSpinnerView              = view.FindViewById(Resource.Id.loadingSpinnerView);
            SaveForLaterSeparater           = view.FindViewById<ImageView>(Resource.Id.SaveForLaterSeparater);
            SaveForLaterTitleTextView       = view.FindViewById<TextView>(Resource.Id.SaveForLaterTitleText);
            SaveForLaterInfoTextView        = view.FindViewById<TextView>(Resource.Id.SaveForLaterInfoText);
            BagControlsRelativeLayout       = view.FindViewById<RelativeLayout>(Resource.Id.bagControlsRelativeLayout);
            ItemsInBagRecyclerView          = view.FindViewById<global::AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.itemsInBagRecyclerView);
            ValueTextView                   = view.FindViewById<TextViewWithCustomFont>(Resource.Id.valueTextView);
            ExcludingTextView               = view.FindViewById<TextViewWithCustomFont>(Resource.Id.excludingTextView);
            SubtotalTextView                = view.FindViewById<TextView>(Resource.Id.subtotalTextView);
            SubtotalValueTextView           = view.FindViewById<TextView>(Resource.Id.subtotalValueTextView);
            OrderTotalValueTextView         = view.FindViewById<TextView>(Resource.Id.orderTotalValueTextView);
            MultibuyTextView                = view.FindViewById<TextView>(Resource.Id.multibuyTextView);
            MultibuyValueTextView           = view.FindViewById<TextView>(Resource.Id.multibuyValueTextView);
            ShoppingBagFullTextView         = view.FindViewById<TextView>(Resource.Id.shoppingBagFullTextView);
            InfoPopupLayout                 = view.FindViewById<RelativeLayout>(Resource.Id.PopupLayout);

            // Raises the popup above its siblings so the saved/added/removed messages draw over
            // the bag contents.
            InfoPopupLayout.BringToFront();
            InfoPopupTitle                  = view.FindViewById<TextView>(Resource.Id.popupTitle);
            InfoPopupMessage                = view.FindViewById<TextView>(Resource.Id.popupMessage);
            EmptyBagTextView                = view.FindViewById<TextViewWithCustomFont>(Resource.Id.emptyBagTextView);
            ExcludingTextViewBelow          = view.FindViewById<TextViewWithCustomFont>(Resource.Id.excludingTextView_Below);
            CloseBagImageView               = view.FindViewById<ImageView>(Resource.Id.close_image);
            // Accessibility text for the close image, translated like the visible labels.
            CloseBagImageView.ContentDescription = "Close".Translate();
            rootConstraintLayout            = view.FindViewById<ConstraintLayout>(Resource.Id.rootConstraintLayout);
        }

        /// <summary>
        /// Walks the table rows and reverts edit mode only for rows of type BagItem.
        /// FindViewHolderForLayoutPosition gives no holder for rows that are not laid out, so only
        /// on-screen rows are reverted. A null row list makes the loop condition false, so nothing
        /// runs.
        /// </summary>
        public void TurnOffEditModeForAll()
        {
            for (int i = 0; i < ViewModel.BagTableViewItems?.Count; i++)
            {
                if (ViewModel.BagTableViewItems[i].Type == BagCellType.BagItem)
                {
                    (ItemsInBagRecyclerView.FindViewHolderForLayoutPosition(i) as ShoppingBagPhoneItemViewHolder)?.TurnOffEditModeAndRevertChanges();
                }
            }
        }

        /// <summary>
        /// The base is disposed first; then, only for managed disposal, the adapter and the shared
        /// view model are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                shoppingBagPhoneItemAdapter?.Dispose();
                ViewModel.Dispose(disposing);
            }
        }

        /// <summary>
        /// Both buttons get the same primary style. The root layout shares the close handler, so a
        /// tap on the area around the bag also closes it.
        /// </summary>
        void ApplyGELToView()
        {           
            buttonStyleApplicator.ApplyStyle(ContinueShoppingButton, "PrimaryPushButton");
            buttonStyleApplicator.ApplyStyle(CheckoutButton, "PrimaryPushButton");
            CloseBagImageView.Click += CloseBagTextView_Click;
            rootConstraintLayout.Click += CloseBagTextView_Click;
            labelStyleApplicator.ApplyStyle(TitleTextView, "TitleLabel");
        }

        void CloseBagTextView_Click(object sender, EventArgs e)
        {
            Activity.OnBackPressed();
        }

        /// <summary>
        /// Continue shopping simply closes the bag the same way as the close image.
        /// </summary>
        protected override void ContinueShoppingButton_Click(object sender, EventArgs e)
        {
            Activity.OnBackPressed();
        }

        /// <summary>
        /// Shows the empty-bag layout with the upper-cased title and hides the non-empty layout.
        /// The three save-for-later views follow the SavedForLater feature flag.
        /// </summary>
        protected override void SetupEmptyBagView()
        {
            TitleTextView.Text = Context.GetString(Resource.String.Shopping_Bag).ToUpper();
            TitleTextView.Translate();
            EmptyBagLinearLayout.Visibility = ViewStates.Visible;
            NonEmptyBagRelativeLayout.Visibility = ViewStates.Gone;
            if (ClientSession.Current.FeatureEnabled("SavedForLater"))
            {
                SaveForLaterSeparater.Visibility = ViewStates.Visible;
                SaveForLaterTitleTextView.Visibility = ViewStates.Visible;
                SaveForLaterInfoTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                SaveForLaterSeparater.Visibility = ViewStates.Gone;
                SaveForLaterTitleTextView.Visibility = ViewStates.Gone;
                SaveForLaterInfoTextView.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// On the first call it creates the adapter with all row callbacks and the ad view, then
        /// attaches it. After that, rows are rebuilt and the adapter is reattached only when
        /// quantityChanged is true; otherwise the existing rows stay as they are.
        /// </summary>
        protected override void SetupNonEmptyBagView(bool quantityChanged)
        {
            UpdateCheckoutButtonState();

            NonEmptyBagRelativeLayout.Visibility    = ViewStates.Visible;
            EmptyBagLinearLayout.Visibility         = ViewStates.Gone;
            // End gravity right-aligns the three money values in their columns.
            MultibuyValueTextView.Gravity           = GravityFlags.End;
            SubtotalValueTextView.Gravity           = GravityFlags.End;
            OrderTotalValueTextView.Gravity         = GravityFlags.End;

            if (shoppingBagPhoneItemAdapter == null)
            {
                shoppingBagPhoneItemAdapter = new ShoppingBagPhoneItemAdapter(ViewModel, ViewHolderAction_RemoveFromBag, ViewHolderAction_UpdateItem, ViewHolderAction_NavigateToProductPage, ViewHolderAction_ItemEditClicked, ViewHolderAction_SaveForLaterClicked, ViewHolderAction_MoveToBagClicked, ViewHolderAction_RemoveSaveForLaterClicked, ViewHolderAction_SavedItemProductImageClicked, AdView);
                ItemsInBagRecyclerView.SetAdapter(shoppingBagPhoneItemAdapter);
                ItemsInBagRecyclerView.SetLayoutManager(recyclerViewLinearLayoutManager);
            }
            else
            {
                if (quantityChanged)
                {
                    ViewModel.BuildTableViewItems();
                    shoppingBagPhoneItemAdapter.NotifyDataSetChanged();
                    ItemsInBagRecyclerView.SetAdapter(shoppingBagPhoneItemAdapter);
                    ItemsInBagRecyclerView.SetLayoutManager(recyclerViewLinearLayoutManager);
                }
            }

            if (ViewModel.ItemQtyCount <= 1)
            {
                Context.GetString(Resource.String.Item).Translate();
            }
            else
            {
                Context.GetString(Resource.String.Items).Translate();
            }

            TitleTextView.Text = Context.GetString(Resource.String.Shopping_Bag).Translate().ToUpper();

            // The multibuy rows are shown or hidden on every set-up, so they follow the current
            // bag's discount state.
            if (ViewModel.HasMultibuyDiscount)
            {
                ShowMultibuyDescription();
            }
            else
            {
                HideMultibuyDescription();
            }

            // The null-conditional chain leaves the total text null rather than throwing when the
            // session, config, currency or bag is missing.
            OrderTotalValueTextView.Text = ClientSession.Current?.ContentConfig?.Currency?.FormattedPrice(ViewModel?.SessionBag?.FinalOrderValue.ToCurrency());

            ViewModel.GetIntelRecs().ConfigureAwait(false);

            // When a scroll target is set, the last bag row with the same item number is scrolled
            // to, and the target is cleared so the scroll happens once. Position is null only when
            // BagItems is null, and then the target is kept. With no target, the list returns to
            // the top.
            if (ViewModel.ScrollItem != null)
            {
                var position = ViewModel.BagItems?.FindLastIndex(bagItemViewModel => bagItemViewModel.BagItem.ItemNumber == ViewModel.ScrollItem.ItemNumber);
                if (position != null)
                {
                    ItemsInBagRecyclerView.SmoothScrollToPosition(position.Value);
                    ViewModel.ScrollItem = null;
                }
            }
            else
            {
                ItemsInBagRecyclerView.ScrollToPosition(0);
            }
        }

        /// <summary>
        /// The subtotal shows the goods value before the discount, and the discount is prefixed
        /// with "-". For example, a discount that formats as "5.00" is shown as "-5.00" under the
        /// multibuy description.
        /// </summary>
        protected override void ShowMultibuyDescription()
        {
            SubtotalTextView.Visibility = ViewStates.Visible;
            SubtotalValueTextView.Visibility = ViewStates.Visible;
            SubtotalValueTextView.Text = ClientSession.Current.ContentConfig.Currency.FormattedPrice(ViewModel.SessionBag.OrderGoodsValue.ToCurrency());

            MultibuyTextView.Visibility = ViewStates.Visible;
            MultibuyTextView.Text = ViewModel.SessionBag.MultiBuyDescription;

            MultibuyValueTextView.Visibility = ViewStates.Visible;
            MultibuyValueTextView.Text = "-" + ClientSession.Current.ContentConfig.Currency.FormattedPrice(ViewModel.SessionBag.MultiBuyDiscount.ToCurrency());
        }

        /// <summary>
        /// Hides all four subtotal and multibuy views together, so no partial summary stays on
        /// screen.
        /// </summary>
        protected override void HideMultibuyDescription()
        {
            SubtotalTextView.Visibility = ViewStates.Gone;
            SubtotalValueTextView.Visibility = ViewStates.Gone;
            MultibuyTextView.Visibility = ViewStates.Gone;
            MultibuyValueTextView.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Builds the category list from department display names in department order, so a clicked
        /// position is the department index passed on in Category_ItemClick. The handler is removed
        /// before it is added, so repeated Navigation changes never attach it twice.
        /// </summary>
        void InitDeptItems()
        {
            var _itemSource = ViewModel?.Navigation?.Departments?.Select(d => d.GetDisplayNameForPrimaryNav())?.ToList();

            if (_itemSource != null)
            {
                var arrayAdapter = new ArrayAdapter<string>(Context, Resource.Drawable.shopping_bag_category_list_item, _itemSource);

                if (CategoryListView != null)
                {
                    CategoryListView.Adapter = arrayAdapter;
                    CategoryListView.ItemClick -= Category_ItemClick;
                    CategoryListView.ItemClick += Category_ItemClick;
                    CategoryListView.Invalidate();
                }
            }
        }

        /// <summary>
        /// Rebuilds the table rows every time the fragment resumes, so returning from another
        /// screen shows the current bag.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            ViewModel.BuildTableViewItems();
        }

        /// <summary>
        /// Navigates by list position, then publishes the category-selected message without
        /// awaiting it.
        /// </summary>
        void Category_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            ViewModel.NavigateToDepartmentLandingPage(e.Position);
            MessageHub.Current.PublishAsync(new TelmeZo.Messages.ShoppingBagCategorySelectedMessage());
        }

        /// <summary>
        /// Shows only the spinner; the spinner is hidden again when an animation ends.
        /// </summary>
        protected override void PrepareForLoadingView()
        {
            LoadingSpinnerView.Visibility = ViewStates.Visible;
            NonEmptyBagRelativeLayout.Visibility = ViewStates.Gone;
            EmptyBagLinearLayout.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Redraws the row so it can show its edit state, scrolls it into view, then sends a
        /// "shoppingbag" event with the item number and description read at the same position in
        /// BagItems.
        /// </summary>
        protected override void ViewHolderAction_ItemEditClicked(int position)
        {
            shoppingBagPhoneItemAdapter.NotifyItemChanged(position);
            ItemsInBagRecyclerView.SmoothScrollToPosition(position);

            var parameters = new Dictionary<object, object>()
            {
                { "item_edit", "Open" },
                { _firebaseStrings.ItemId, ViewModel.BagItems?.ElementAtOrDefault(position).BagItem.ItemNumber },
                { _firebaseStrings.ItemName, ViewModel.BagItems?.ElementAtOrDefault(position).BagItem.Description },
            };

            _analyticsProvider.SendEventToFirebase("shoppingbag", parameters);
        }
        /// <summary>
        /// Closing the active dialogue means reverting every visible bag row out of edit mode.
        /// </summary>
        public override void DismissActiveDialogue()
        {
            TurnOffEditModeForAll();
        }


        /// <summary>
        /// Removes the item from the bag before adding it to saved items, then shows a popup: the
        /// alternative description plus the saved-for-later suffix when one exists, otherwise the
        /// plain description. When the bag is valid and the adapter count already matches the table
        /// rows, it returns without a refresh. Otherwise it refreshes the session bag unless
        /// another bag update is running. Any exception is only written out and logged.
        /// </summary>
        protected async Task ViewHolderAction_SaveForLaterClicked(ShoppingBagItemViewModel itemViewModel, int? position)
        {
            try
            {
                var bagItem = itemViewModel.BagItem;
                await ViewModel.RemoveItemFromBag(bagItem.ItemID, SourceContextType.ShoppingBagPhone);
                await ViewModel.AddToSavedForLater(bagItem);
                Activity.RunOnUiThread(() =>
                {
                    InfoPopupTitle.Text = Resources.GetString(Resource.String.Saved);
                    InfoPopupMessage.Text = !string.IsNullOrEmpty(itemViewModel?.BagItem?.AlternativeDescription) ? (itemViewModel?.BagItem?.AlternativeDescription ?? string.Empty) + Resources.GetString(Resource.String.IsSavedForLater) : itemViewModel?.BagItem?.Description;
                    PopupAnimationHelper.PopupAnimation(AnimationValues, InfoPopupLayout, AnimationDuration, 0);
                });

                if (!ViewModel.invalidBag && shoppingBagPhoneItemAdapter.ItemCount == ViewModel.BagTableViewItems.Count)
                {
                    var removedItem = ViewModel.BagTableViewItems.FirstOrDefault(b => b.SavedDataItem?.ItemNumber?.Replace("-", string.Empty) == bagItem.ItemNumber && b.SavedDataItem?.OptionCode == bagItem.OptionNo);
                    var itemIndex = ViewModel.BagTableViewItems.IndexOf(removedItem);
                    return;
                }

                if (!ClientSession.Current.CurrentSession.BagUpdateInProgress)
                {
                    await ViewModel.RefreshSessionBag();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                IoCContainer.Current.Resolve<IAppCenterLoggingProvider>().TrackEvent(nameof(ShoppingBagPhoneFragment), ex.Message, key: nameof(ViewHolderAction_SaveForLaterClicked));
            }
        }

        /// <summary>
        /// Once the saved item is removed on the server with the MoveToBag action, the row at
        /// position is removed and a popup is shown on the UI thread. Then the item is moved into
        /// the bag in the view model and the rows are rebuilt. position must have a value, or the
        /// UI step throws.
        /// </summary>
        protected async Task ViewHolderAction_MoveToBagClicked(AppSavedItem savedItem, int? position)
        {
            try
            {
                await ViewModel.RemoveFromSavedForLater(savedItem, NotificationMessageAction.MoveToBag);
                Activity.RunOnUiThread(() =>
                {
                    shoppingBagPhoneItemAdapter.NotifyItemRemoved(position.Value);
                    InfoPopupTitle.Text = Resources.GetString(Resource.String.Added);
                    InfoPopupMessage.Text = savedItem.ItemDescription + Resources.GetString(Resource.String.ToShoppingBagSavedItem);
                    PopupAnimationHelper.PopupAnimation(AnimationValues, InfoPopupLayout, AnimationDuration, 0);
                });
                ViewModel.MoveSavedItemToBag(savedItem);
                ViewModel.BuildTableViewItems();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                IoCContainer.Current.Resolve<IAppCenterLoggingProvider>().TrackEvent(nameof(ShoppingBagPhoneFragment), ex.Message, key: nameof(ViewHolderAction_MoveToBagClicked));
            }

        }

        /// <summary>
        /// position must have a value for the row removal. Errors are logged through the awaited
        /// AppCenter helper rather than the resolved provider used by the other actions.
        /// </summary>
        protected async Task ViewHolderAction_RemoveSaveForLaterClicked(AppSavedItem savedItem, int? position)
        {
            try
            {
                // In removal, the server call completes first, and only then are the popup and
                // the row removal posted. The bag is then set up again and the rows rebuilt from the view
                // model.
                await ViewModel.RemoveFromSavedForLater(savedItem, NotificationMessageAction.Remove);

                Activity.RunOnUiThread(() =>
                {
                    InfoPopupTitle.Text = Resources.GetString(Resource.String.Removed);
                    InfoPopupMessage.Text = savedItem.ItemDescription + Resources.GetString(Resource.String.ToShoppingBagSavedItem);
                    PopupAnimationHelper.PopupAnimation(AnimationValues, InfoPopupLayout, AnimationDuration, 0);
                    shoppingBagPhoneItemAdapter.NotifyItemRemoved(position.Value);
                });

                InitShoppingBag(true);
                ViewModel.BuildTableViewItems();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                await AppCenterLoggingHelper.Instance.TrackEventAsync(nameof(ShoppingBagPhoneFragment), ex.Message, methodName: nameof(ViewHolderAction_RemoveSaveForLaterClicked));
            }
        }

        /// <summary>
        /// The spinner is hidden at animation end and shown at animation start, so it stays visible
        /// exactly while an animation runs.
        /// </summary>
        public void OnAnimationEnd(Animation animation)
        {
            LoadingSpinnerView.Visibility = ViewStates.Gone;
        }

        public void OnAnimationRepeat(Animation animation)
        {
        }

        public void OnAnimationStart(Animation animation)
        {
            LoadingSpinnerView.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Posts to the UI thread and rebuilds the rows, then clears the recycled view pool so
        /// holders built for the old rows are not reused before the adapter rebinds everything. The
        /// null checks make this do nothing when the views or adapter are not created yet.
        /// </summary>
        void UpdateShoppingBag()
        {
            Activity.RunOnUiThread(() =>
                {
                    ViewModel.BuildTableViewItems();
                    ItemsInBagRecyclerView?.GetRecycledViewPool()?.Clear();
                    shoppingBagPhoneItemAdapter?.NotifyDataSetChanged();
                });
        }
    }
}
