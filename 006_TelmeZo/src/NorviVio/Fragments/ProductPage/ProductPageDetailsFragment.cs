/*
 * Drives the option pickers and the add-to-bag or notify-me button of a product page, with a
 * separate reduced layout for clearance items. OnCreateView finds the views and builds the summary
 * view. OnStart then loads fits, colours and the summary, or the clearance layout when
 * ClearanceItemInfoItem is set. Picking a fit, colour or size writes the view model's active
 * sub-style, colour and option, then rebuilds the sections below it. The button's current text
 * selects the branch in AddToBagButton_Click. Click listeners are attached in OnResume and removed
 * in OnPause, so taps are handled only while the fragment is resumed.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using NorviVio.Activities.Start;
using NorviVio.Fragments.CountdownTimer;
using NorviVio.Fragments.PersonalisedItem;
using NorviVio.Fragments.SaleClearance;
using NorviVio.Helpers;
using NorviVio.Platform.Controls;
using NorviVio.Platform.Enumerations;
using TelmeZo;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Models;
using TelmeZo.Models.Monetate;
using TelmeZo.Models.PixelSearch;
using TelmeZo.Services.Interfaces;
using TelmeZo.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Android.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Messages.Personalisation;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Shared.ViewModels;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;
using Xamarin.Forms.Platform.Android;
using Object = Java.Lang.Object;
using IMonetateService = TelmeZo.Services.Interfaces.IMonetateService;

namespace NorviVio.Fragments.ProductPage
{
    /// <summary>
    /// Fragment bound to ProductPageDetailsViewModel. It is its own click listener for every
    /// tappable view, dispatching on view id in OnClick. It also implements
    /// IPersonalisedItemListener, which PersonalisedItemFragment receives when ShowEditSection
    /// embeds it.
    /// </summary>
    public class ProductPageDetailsFragment : BaseViewModelFragment<ProductPageDetailsViewModel>, View.IOnClickListener, IPersonalisedItemListener
    {
        /// <summary>
        /// Callback to provide size and colour selected from
        /// </summary>
        public delegate void SubStyleCallback(SubStyle subStyle, CustomColor colour);

        /// <summary>
        /// Callback to provide colour selected from
        /// </summary>
        public delegate void ColourCallback(CustomColor colour);

        /// <summary>
        /// Row of the fit dialog that starts checked. LoadFitsDropdown sets it with IndexOf, so it
        /// is -1 and no row is checked when the active fit is not in the list. FitOKPrompt_Click
        /// updates it after each confirmed choice.
        /// </summary>
        int fitCheckedIndex = -1;

        /// <summary>
        /// Row preselected when the size dialog opens. LoadSizesForDropDown resets it to 0,
        /// SizeOKPrompt_Click stores the confirmed row, and each single-option shortcut sets it
        /// back to 0.
        /// </summary>
        int sizeCheckedIndex = -1;

        protected override int LayoutResource => Resource.Layout.fragment_product_page_details;

        /// <summary>
        /// These providers are resolved from IoCContainer when the fragment is constructed, so the
        /// container must already be configured before any instance is created.
        /// </summary>
        private readonly IPixelDIPConverterProvider pixelDIPConverter = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
        private readonly IColourProvider colourProvider = IoCContainer.Current.Resolve<TotalPlatformCommon.Shared.Providers.IColourProvider>();
        private IAndroidViewProvider viewProvider = IoCContainer.Current.Resolve<IAndroidViewProvider>();
        public override bool ShouldReattachOnRotate => false;
        protected override bool ShouldRetainInstance => false;

        private IAnalyticsService _analyticsProvider = IoCContainer.Current.Resolve<IAnalyticsService>();
        private IAppCenterLoggingProvider appCenterLoggingProvider = IoCContainer.Current.Resolve<IAppCenterLoggingProvider>();

        private IEmailValidationProvider emailValidationProvider = IoCContainer.Current.Resolve<IEmailValidationProvider>();
        /// <summary>
        /// Static, so it is shared by every instance of this fragment. It holds the last dialog
        /// shown from the fit or size builder, and DismissActiveDialogue closes it when the
        /// fragment pauses.
        /// </summary>
        private static AlertDialog ActiveAlert;
        /// <summary>
        /// SelectFit and SelectColour call these with Invoke and no null check. The owner must
        /// assign both before the user can pick a fit or colour.
        /// </summary>
        public SubStyleCallback SubStyleSelectedCallback { get; set; }
        public ColourCallback ColourSelectedCallback { get; set; }
        /// <summary>
        /// Set in OnCreate by casting the host activity. It is null under any other activity type,
        /// which is why the toolbar and bag lookups use null-conditional access.
        /// </summary>
        public StartPhoneActivity parentPhoneAc;
        private ConstraintLayout rootConstraintLayout;
        private ImageView productThumbnailImageView;
        private TextView PriceHistoryTextView;
        private TextView CompositionTextView;
        private TextView SizesAvailableTextView;

        /// Product Summary
        private View _productSummaryView;
        /// <summary>
        /// Container that receives the inflated summary view. For suit items OnStart moves its
        /// start constraint from the parent onto the thumbnail image.
        /// </summary>
        private LinearLayout _productSummaryViewPlaceHolder;
        /// <summary>
        /// Local model behind the summary view. UpdateSummaryDetails, the clearance variant,
        /// SetupRatingAndReviews and UpdatePrimaryPriceForSaleClearance write their labels into it.
        /// </summary>
        private ProductSummaryViewModel _productSummaryViewModel;

        /// Options/Inputs
        private Group thanksGroup;
        private LinearLayout personalisedItemMainLayout;

        public ViewStates PausedReviewVisibiliy;
        /// <summary>
        /// When true, UpdateSummaryDetails writes the product name into the host toolbar. The
        /// parameterless constructor sets it to true.
        /// </summary>
        private bool updateSummary;

        ImageView GrayLineForSuit;

        TextView fitHeaderTextView;
        FlowLayout fitChipsContainer;
        TextView fitSelectButton;
        /// <summary>
        /// Fit currently shown. It is compared with fitsArray entries to find the chip to
        /// highlight, and SelectFit uses it to detect whether the fit actually changed.
        /// </summary>
        string selectedFit;
        /// <summary>
        /// Marks an add-to-bag tap that found no size selected. Once a buyable size is chosen,
        /// SelectSize replays the tap and clears the flag. SizeOKPrompt_Click clears it when the
        /// replay did not happen.
        /// </summary>
        public bool AddToBagSelected;
        /// <summary>
        /// Built only in LoadFitsDropdown. The fit button is made visible only on the same path in
        /// LoadFits, so OnClick can call Show on it.
        /// </summary>
        AlertDialog.Builder fitDialogBuilder;
        /// <summary>
        /// Fit of each sub-style of the lead style, in order. Chip tags and dialog rows are both
        /// indexes into this array, and SelectFit maps the index back to the fit string.
        /// </summary>
        string[] fitsArray;

        TextView colourHeaderTextView;
        FlowLayout colourChipsContainer;

        TextView sizeHeaderTextView;
        FlowLayout sizeChipsContainer;
        TextView selectSizeButton;

        TextView stockMessageLabel;
        TextView stockArrivingSoon;
        /// <summary>
        /// Built in LoadSizesForDropDown. SizeSelectButton_Click replaces its item list each time
        /// before showing it, so the rows reflect the current colour's options.
        /// </summary>
        AlertDialog.Builder sizeDialogBuilder;

        public TextView SizingGuideTxt;
        public ImageView SizingGuideBtn;

        public LinearLayout NotifyMeLayoutContainer;
        public EditTextWithCustomFont NotifyMeEmailTextEntry;
        public TextView NotifyMeErrorText;

        TextView addToBagButton;

        ImageView shareImageView;
        TextView shareTextView;

        TextView DescriptionAndSizingInfoTextView;
        TextView ReviewsTextView;

        /// <summary>
        /// Created once by LoadCountdownTimerFragment. The null check there stops a second child
        /// fragment from being added on every resume.
        /// </summary>
        protected CountdownTimerFragment countdownTimerFragment;

        public ProductPageDetailsFragment()
        {
            this.updateSummary = true;
        }

        public ProductPageDetailsFragment(bool updateSummary)
        {
            this.updateSummary = updateSummary;
        }

        /// <summary>
        /// The flags are set before base.OnCreate runs, and IsComingSoon is cleared on each
        /// creation. AdjustPan pans the window so that a focused input, such as the notify-me email
        /// field, stays visible above the keyboard instead of the window being resized.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            HidePrimaryNavigation = true;
            ViewModel.IsComingSoon = false;
            parentPhoneAc = Activity as StartPhoneActivity;
            base.OnCreate(savedInstanceState);
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base class inflates LayoutResource. The root must be a ConstraintLayout:
            // otherwise the cast yields null and FindViewByIds fails on its first lookup.
            rootConstraintLayout = base.OnCreateView(inflater, container, savedInstanceState) as ConstraintLayout;
            FindViewByIds();

            PriceHistoryTextView.Translate();
            SizingGuideTxt.Translate();
            shareTextView.Translate();
            DescriptionAndSizingInfoTextView.Translate();
            ReviewsTextView.Translate();

            // For right-to-left languages the chevron is drawn in the left drawable slot and
            // points left. Otherwise it goes in the right slot and points right.
            if (ClientSession.Current.Country?.SelectedLanguage?.IsRightToLeft == true)
            {
                DescriptionAndSizingInfoTextView.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.ic_chevron_left, 0, 0, 0);
                ReviewsTextView.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.ic_chevron_left, 0, 0, 0);
            }
            else
            {
                DescriptionAndSizingInfoTextView.SetCompoundDrawablesWithIntrinsicBounds(0, 0, Resource.Drawable.ic_chevron_right, 0);
                ReviewsTextView.SetCompoundDrawablesWithIntrinsicBounds(0, 0, Resource.Drawable.ic_chevron_right, 0);
            }

            return rootConstraintLayout;
        }

        /// <summary>
        /// Favourites are refreshed first. Then the fragment branches: normal products get the
        /// review listener, the share icon, the thumbnail and the option sections, and clearance
        /// items get the reduced layout. In both cases a review fetch starts at the end.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            CheckIfFavouriteWithNoOption(ViewModel.ActiveCustomColor);
            CheckFavouritesForAllOptions();

            if (ViewModel.ClearanceItemInfoItem == null)
            {
                // A new handler is added each time OnStart runs for a non-clearance item. Whenever
                // ReviewResponse changes it rebuilds the rating in the summary.
                ViewModel.PropertyChanged += new PropertyChangedEventHandler((sender, e) =>
                {
                    if (e.PropertyName == "ReviewResponse")
                    {
                        SetupRatingAndReviews();
                    }
                });
            }
            // Any language code other than "en-gb" gets the international sizing guide icon. Both
            // icons are cast to NGraphics.BitmapImage so their Android Bitmap can be used.
            if (ClientSession.Current.Country.SelectedLanguage.LanguageCode != "en-gb")
            {
                SizingGuideBtn.SetImageBitmap((ViewModel.SizingGuideInternationalIcon as NGraphics.BitmapImage).Bitmap);
            }
            else
            {
                SizingGuideBtn.SetImageBitmap((ViewModel.SizingGuideIcon as NGraphics.BitmapImage).Bitmap);
            }
            if (ViewModel.ClearanceItemInfoItem == null)
            {
                string thumbnailImageUrl = ViewModel?.GetThumbnailImageUrl();
                shareImageView.SetImageBitmap((ViewModel.SharePlaceHolder as NGraphics.BitmapImage).Bitmap);
                shareImageView.SetScaleType(ImageView.ScaleType.Center);

                // Passing false hides every option section but keeps the three headers visible.
                // LoadFits, LoadColours and the size callback then reopen the sections each one
                // needs.
                HideAllLayout(false);
                // An item counts as a suit when the view model has set items. A thumbnail is shown
                // only when such an item also has a thumbnail URL. The cloned ConstraintSet then
                // drops the placeholder's start-to-start link and pins its start to the
                // thumbnail's end, so the summary sits beside the image.
                if (IsSuitItem() && !string.IsNullOrEmpty(thumbnailImageUrl))
                {
                    Glide.With(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity).Load(thumbnailImageUrl).Into(productThumbnailImageView);
                    productThumbnailImageView.Visibility = ViewStates.Visible;
                    GrayLineForSuit.Visibility = ViewStates.Visible;

                    var set = new ConstraintSet();
                    set.Clone(rootConstraintLayout);
                    set.Clear(_productSummaryViewPlaceHolder.Id, ConstraintSet.StartToStart);
                    set.Connect(_productSummaryViewPlaceHolder.Id, ConstraintSet.StartToEnd, productThumbnailImageView.Id, ConstraintSet.EndToEnd);
                    set.ApplyTo(rootConstraintLayout);
                }
                else
                {
                    productThumbnailImageView.Visibility = ViewStates.Gone;
                    GrayLineForSuit.Visibility = ViewStates.Gone;
                }

                // Assigned before LoadColours starts LoadSizeData, so the view model already holds
                // SizeLoadCallback when size data is loaded.
                ViewModel.UpdateSizes = new Action(SizeLoadCallback);
                try
                {
                    //Only show the notify me little text welvalin to the field when the user is logged in
                    loggedInUserEmailAddress = ClientSession.Current.IsLoggedIn ? ClientSession.Current.NotificationEmailAddress : null;
                    // The order matters. LoadFits sets selectedFit and fitsArray, LoadColours
                    // builds the colour chips and starts the size load, and UpdateSummaryDetails
                    // fills the summary from the active colour those steps leave in place.
                    Activity.RunOnUiThread(() =>
                    {
                        LoadFits();
                        LoadColours();
                        UpdateSummaryDetails();
                    });
                }
                catch (Exception ex)
                {
                    IoCContainer.Current.Resolve<IAppCenterLoggingProvider>().TrackEvent("ProductPageDetailsFragment", ex.Message, ViewModel?.ItemNumber, "OnStart");
                }

                // The fit button text and selectedFit are taken again from the active sub-style
                // after the posted work has been queued.
                selectedFit = ViewModel?.ActiveSubStyle?.Fit;
                fitSelectButton.Text = ViewModel?.ActiveSubStyle?.Fit;

            }
            else
            {
                LoadSaleClearanceItemInfo();
            }
            // Not awaited. For normal items the result reaches the screen through the
            // ReviewResponse handler above and through SetupRatingAndReviews in OnResume.
            ViewModel.GetReview().FireAndForget();
        }

        private string loggedInUserEmailAddress;

        /// <summary>
        /// With at least one review result, the summary gets the result count in brackets, for
        /// example 12 results give "(12)", together with an image from the average overall rating,
        /// and the reviews link is shown. With no results or no response, Rating is reset to 0 and
        /// the link is hidden.
        /// </summary>
        private void SetupRatingAndReviews()
        {
            if (ViewModel.ReviewResponse?.Results?.Count > 0)
            {
                _productSummaryViewModel.Rating = ViewModel.ReviewResponse.Results.Count();
                _productSummaryViewModel.RatingCount = $"({ViewModel.ReviewResponse.Results.Count()})";
                _productSummaryViewModel.RatingImageView = ViewModel.ReviewResponse.ReviewItem.ReviewStatistics.AverageOverallRatingImage() as NGraphics.BitmapImage;
                ReviewsTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                _productSummaryViewModel.Rating = default(decimal);
                ReviewsTextView.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Listeners are attached here and removed in OnPause, so taps are only handled while the
        /// fragment is resumed. The sizing guide button is enabled again here because
        /// SizingGuideBtn_Click disables it until the user returns.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            SetupRatingAndReviews();
            HideKeyboard();
            shareTextView.SetOnClickListener(this);
            shareImageView.SetOnClickListener(this);
            addToBagButton.SetOnClickListener(this);
            selectSizeButton.SetOnClickListener(this);
            fitSelectButton.SetOnClickListener(this);
            SizingGuideBtn.SetOnClickListener(this);
            SizingGuideTxt.SetOnClickListener(this);
            PriceHistoryTextView.SetOnClickListener(this);
            DescriptionAndSizingInfoTextView.SetOnClickListener(this);
            ReviewsTextView.SetOnClickListener(this);

            ShowAddToBagButton();
            SetAddToBagTextButton();

            SizingGuideBtn.Enabled = true;
            if (ClientSession.Current.FeatureIncluded("CountDownTimers"))
            {
                LoadCountdownTimerFragment();
            }

            // The product view is tracked only for non-clearance items. Missing title or item
            // number values are sent as empty strings.
            if (ViewModel.ClearanceItemInfoItem == null)
            {
                Analytics.PixelSearchTrack(new PixelTrackData(PixelTrackType.Product, true, ViewModel?.DynamicTitle ?? string.Empty, PixelTrackType.Product.ToString())
                {
                    ProductID = ViewModel?.ItemNumber ?? string.Empty,
                    ProductName = ViewModel?.DynamicTitle ?? string.Empty,
                    ProductSKU = ViewModel?.ItemNumber ?? string.Empty
                });
            }
        }

        /// <summary>
        /// The notify-me field and any open dialog are torn down before the listeners are detached.
        /// HideKeyboard runs before base.OnPause, while Activity is still available.
        /// </summary>
        public override void OnPause()
        {
            ToggleNotifyMeView(false);
            DismissActiveDialogue();

            addToBagButton.SetOnClickListener(null);
            selectSizeButton.SetOnClickListener(null);
            fitSelectButton.SetOnClickListener(null);
            SizingGuideBtn.SetOnClickListener(null);
            SizingGuideTxt.SetOnClickListener(null);
            PriceHistoryTextView.SetOnClickListener(null);
            shareTextView.SetOnClickListener(null);
            shareImageView.SetOnClickListener(null);
            DescriptionAndSizingInfoTextView.SetOnClickListener(null);
            ReviewsTextView.SetOnClickListener(null);

            HideKeyboard();
            base.OnPause();
        }

        /// <summary>
        /// Removes the toolbar title that UpdateSummaryDetails added.
        /// </summary>
        public override void OnStop()
        {
            base.OnStop();
            parentPhoneAc?.RemoveToolbarTitleText();
        }

        /// <summary>
        /// Adds the timer as a child fragment into CountdownTimerContainer, at most once per
        /// instance. Any exception during the transaction is caught and dropped, and the page loads
        /// without the timer.
        /// </summary>
        public void LoadCountdownTimerFragment()
        {
            try
            {
                if (countdownTimerFragment == null)
                {
                    countdownTimerFragment = new CountdownTimerFragment(CountdownTimerViewstateCallback);
                    var ft = ChildFragmentManager.BeginTransaction();
                    ft.Add(Resource.Id.CountdownTimerContainer, countdownTimerFragment);
                    ft.Commit();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Passed to CountdownTimerFragment as its view-state callback. The body ignores the state
        /// it receives.
        /// </summary>
        public void CountdownTimerViewstateCallback(ViewStates countdownTimerViewState)
        {

        }
        /// <summary>
        /// Must run right after inflation, before any Update method. It creates the summary view
        /// model that those methods write to, builds the summary view through the view provider,
        /// adds it to the placeholder, and then caches every view the fragment touches.
        /// </summary>
        private void FindViewByIds()
        {
            // These ones belong to the product summary partial view
            _productSummaryViewModel = new ProductSummaryViewModel();
            _productSummaryViewModel.ShowReviewsCommand = this.ViewModel.ShowReviewsCommand;
            _productSummaryView = viewProvider.CreateAndroidView<IProductSummaryViewModel>(Context, _productSummaryViewModel);
            _productSummaryViewPlaceHolder = rootConstraintLayout.FindViewById<LinearLayout>(Resource.Id.productSummaryViewContainer);
            _productSummaryViewPlaceHolder.AddView(_productSummaryView);
            productThumbnailImageView = rootConstraintLayout.FindViewById<ImageView>(Resource.Id.productSummaryThumbnailImageView);
            GrayLineForSuit = rootConstraintLayout.FindViewById<ImageView>(Resource.Id.grayLineForSuit);
            PriceHistoryTextView = rootConstraintLayout.FindViewById<TextView>(Resource.Id.priceHistoryTextView);
            SizesAvailableTextView = rootConstraintLayout.FindViewById<TextView>(Resource.Id.clearanceItemSizeAvailability);
            fitHeaderTextView = rootConstraintLayout.FindViewById<TextView>(Resource.Id.fitHeaderTextView);
            fitChipsContainer = rootConstraintLayout.FindViewById<FlowLayout>(Resource.Id.fitChipsContainer);
            fitSelectButton = rootConstraintLayout.FindViewById<TextView>(Resource.Id.fitSelectButton);
            colourHeaderTextView = rootConstraintLayout.FindViewById<TextView>(Resource.Id.colourHeaderTextView);
            colourChipsContainer = rootConstraintLayout.FindViewById<FlowLayout>(Resource.Id.colourChipsContainer);
            sizeHeaderTextView = rootConstraintLayout.FindViewById<TextView>(Resource.Id.sizeHeaderTextView);
            sizeChipsContainer = rootConstraintLayout.FindViewById<FlowLayout>(Resource.Id.sizeChipsContainer);
            selectSizeButton = rootConstraintLayout.FindViewById<TextView>(Resource.Id.selectSizeButton);
            SizingGuideTxt = rootConstraintLayout.FindViewById<TextView>(Resource.Id.sizingGuideTxt);
            SizingGuideBtn = rootConstraintLayout.FindViewById<ImageView>(Resource.Id.sizingGuideBtn);
            stockMessageLabel = rootConstraintLayout.FindViewById<TextView>(Resource.Id.stockMessageTextView);
            stockArrivingSoon = rootConstraintLayout.FindViewById<TextView>(Resource.Id.stockArrivingSoonTextView);
            NotifyMeLayoutContainer = rootConstraintLayout.FindViewById<LinearLayout>(Resource.Id.notifyMeFieldContainer);
            thanksGroup = rootConstraintLayout.FindViewById<Group>(Resource.Id.thankyouGroup);
            personalisedItemMainLayout = rootConstraintLayout.FindViewById<LinearLayout>(Resource.Id.personalise_item_main_layout);
            addToBagButton = rootConstraintLayout.FindViewById<TextView>(Resource.Id.addToBagButton);
            shareImageView = rootConstraintLayout.FindViewById<ImageView>(Resource.Id.share_image_view);
            shareTextView = rootConstraintLayout.FindViewById<TextView>(Resource.Id.share_text_view);
            DescriptionAndSizingInfoTextView = rootConstraintLayout.FindViewById<TextView>(Resource.Id.descriptionHeaderTextView);
            ReviewsTextView = rootConstraintLayout.FindViewById<TextView>(Resource.Id.reviewsTextView);
            CompositionTextView = rootConstraintLayout.FindViewById<TextView>(Resource.Id.compositionTextView);
        }

        /// <summary>
        /// Dispatches on the id of the tapped view. Several ids share one branch, for example the
        /// sizing guide icon and its text link.
        /// </summary>
        public void OnClick(View view)
        {
            switch (view.Id)
            {
                case Resource.Id.addToBagButton:
                    AddToBagButton_Click(null, EventArgs.Empty);
                    break;
                case Resource.Id.selectSizeButton:
                    SizeSelectButton_Click();
                    break;
                case Resource.Id.fitSelectButton:
                    ActiveAlert = fitDialogBuilder.Show();
                    break;
                case Resource.Id.sizingGuideBtn:
                case Resource.Id.sizingGuideTxt:
                    SizingGuideBtn_Click();
                    break;
                // The rating and review ids all open the reviews page. Its navigation data is
                // built from the current review response, item number and product name, and the
                // keyboard is hidden after navigating.
                case Resource.Id.ratingImageView:
                case Resource.Id.reviewsTextView:
                case Resource.Id.countOfReview:
                    var navigationProvider = IoCContainer.Current.Resolve<INavigationProvider>();
                    var data = ProductReviewViewModel.GetNavData(ViewModel.ReviewResponse, ViewModel.ItemNumber, ViewModel.ProductName);
                    _analyticsProvider.SendEventToFirebase("pdp", "Reviews", "opened");
                    navigationProvider.Navigate(typeof(ProductReviewViewModel), data);
                    HideKeyboard();
                    break;
                case Resource.Id.priceHistoryTextView:
                    PriceHistoryTextView_Click();
                    break;
                case Resource.Id.share_image_view:
                case Resource.Id.share_text_view:
                    // When the deep-link sharing feature is enabled, a generated product link is
                    // shared, and nothing happens if the link comes back empty. Otherwise
                    // ShareProduct is used, and only when the colour's API URL, the style name,
                    // the item number and the page reference are all non-empty.
                    if (ClientSession.Current.FeatureEnabled("BranchIODeepLinkSharing"))
                    {
                        string branchShareUrl = CreateShareUrl(ViewModel.ActiveCustomColor.ItemNumber, ViewModel.LeadStyle.Name, ViewModel.GetThumbnailImageUrl());
                        if (!string.IsNullOrEmpty(branchShareUrl))
                        {
                            AppViewModelBase.ShareUrl("I'm thinking of buying this from Contoso Store - " + ViewModel.LeadStyle.Name, branchShareUrl);
                            _analyticsProvider.SendEventToFirebase("pdp", "pdp_item_share_open", "opened");
                            Analytics.TrackEvent("Product Page", "Share Item", ViewModel?.ItemNumber);
                        }
                    }
                    else
                    {
                        if (ViewModel?.ActiveCustomColor?.ApiUrl.IsNullOrEmpty() == false && ViewModel?.LeadStyle?.Name.IsNullOrEmpty() == false && ViewModel?.ActiveCustomColor?.ItemNumber.IsNullOrEmpty() == false && ViewModel?.PageReference.IsNullOrEmpty() == false)
                        {
                            _analyticsProvider.SendEventToFirebase("pdp", "pdp_item_share_open", "opened");
                            AppViewModelBase.ShareProduct(ViewModel.ActiveCustomColor.ApiUrl, ViewModel.LeadStyle.Name, ViewModel.ActiveCustomColor.ItemNumber, ViewModel.PageReference);
                        }
                    }
                    break;
                // Opens the product description and tags the event with the dashed lead product
                // number. When ViewModel is null, the failure is only logged.
                case Resource.Id.descriptionHeaderTextView:
                    if (ViewModel != null)
                    {
                        ViewModel.ShowProductDescription();
                        IDictionary<string, string> trackData = new Dictionary<string, string>
                    {
                        { "State", "Opened by User" },
                        { "Product Page", ViewModel.LeadProductWithDash }
                    };
                        Analytics.TagEvent("Product Page", "Viewed Product Description", trackData);
                        Analytics.TrackEvent("Product Page", "Description", ViewModel?.ItemNumber);
                    }
                    else
                    {
                        System.Console.WriteLine($"Unable to click Description Header because productPageDetailsFragment.ViewModel is {ViewModel}");
                        IoCContainer.Current.Resolve<IAppCenterLoggingProvider>().TrackEvent("ProductPageDetailsFragment", $"Unable to click Description Header because productPageDetailsFragment: ");
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns an empty string unless the item number, title and image URL are all non-empty.
        /// Otherwise it asks BranchUniversalObject for a product link with the current Context.
        /// </summary>
        public string CreateShareUrl(string itemNumber, string title, string imageUrl)
        {
            if (!string.IsNullOrEmpty(itemNumber) && !string.IsNullOrEmpty(title) && !string.IsNullOrEmpty(imageUrl))
            {
                return new IO.Branch.Indexing.BranchUniversalObject().GetBranchURLForProduct(Context, title, imageUrl, itemNumber);
            }
            return string.Empty;
        }

        /// <summary>
        /// The chip currently drawn as selected in each chip row. The click handlers compare the
        /// tapped chip with it to ignore repeat taps, and use it to remove the old highlight.
        /// </summary>
        ChipTextButton previousSelectedFitChipButton { get; set; }
        ChipTextButton previousSelectedSizeChipButton { get; set; }

        /// <summary>
        /// Builds one fit per sub-style. The section is shown only for more than one fit whose
        /// first entry is non-empty. More than five fits, or a clearance item, use a dropdown;
        /// otherwise chips are used. For example, 3 fits give chips and 7 give the dropdown. One
        /// fit or none hides the section. With several fits and an empty first fit, neither branch
        /// runs, and the section stays as HideAllLayout left it.
        /// </summary>
        private void LoadFits()
        {
            var inputFits = ViewModel.LeadStyle?.SubStyle?.Select(x => x.Fit).ToList();
            fitsArray = inputFits?.ToArray();
            selectedFit = ViewModel.ActiveSubStyle?.Fit;
            if (inputFits?.Count() > 1)
            {
                if (!string.IsNullOrEmpty(inputFits.ElementAt(0)))
                {
                    if (fitsArray?.Count() > 5 || ViewModel.ClearanceItemInfoItem != null)
                    {
                        fitChipsContainer.Visibility = ViewStates.Gone;
                        fitSelectButton.Visibility = ViewStates.Visible;
                        LoadFitsDropdown(inputFits);
                    }
                    else
                    {
                        fitSelectButton.Visibility = ViewStates.Gone;
                        fitChipsContainer.Visibility = ViewStates.Visible;
                        LoadFitsChips();
                    }
                }
            }
            else
            {
                ToggleFitSection(ViewStates.Gone);
            }
        }

        /// <summary>
        /// Shows or hides the colour chips according to ShouldShowColourSection, then starts the
        /// size load. That task is not awaited, so LoadColours returns before the sizes are known.
        /// </summary>
        private void LoadColours()
        {
            if (ViewModel.ShouldShowColourSection)
            {
                ToggleColourSection(ViewStates.Visible);
                CreateColourChipCollection();
            }
            else
            {
                ToggleColourSection(ViewStates.Gone);
            }

            ViewModel.LoadSizeData().ConfigureAwait(false);
        }

        /// <summary>
        /// Runs when sizes arrive for the active colour. A null Context means the fragment is no
        /// longer attached, so it stops before touching views.
        /// </summary>
        private void SizeLoadCallback()
        {
            if (Context == null)
            {
                // Halt if the context is null, otherwise the app will crash.
                return;
            }
            // Options are keyed by the active colour's raw item number, with the view model's item
            // number as fallback. SelectSize and SizeSelectButton_Click use the same key.
            ViewModel.ActiveOptions = ViewModel.ItemSizes[ViewModel.ActiveCustomColor?.RawItemNumber ?? ViewModel.ItemNumber];
            LoadSizes();
            var availableSize = ViewModel.ActiveOptions.FirstOrDefault();
            // Stock state for the add-to-bag button is chosen in this order: a single option named
            // "ONE" counts as selected; otherwise the active option is used; with neither, the
            // button is enabled until a size is picked.
            if (availableSize != null && availableSize.Name == "ONE")
            {
                SetAddToBagVisibilityForStock(availableSize);
            }
            else if (ViewModel?.ActiveOption != null)
            {
                SetAddToBagVisibilityForStock(ViewModel.ActiveOption);
            }
            else
            {
                SetAddToBagVisibility(true);
            }

            // Unless the item is coming soon, the button text is refreshed and the arriving-soon
            // label is hidden. Coming-soon items keep their notify-me wording.
            if (!ViewModel.IsComingSoon)
            {
                SetAddToBagTextButton();
                stockArrivingSoon.Visibility = ViewStates.Gone;
            }
        }

        // Display the sizes available for a chosen colour
        private void LoadSizes()
        {
            // The stock label and the size header selection are cleared first, so a previous
            // colour's size text does not carry over.
            stockMessageLabel.Text = string.Empty;
            stockMessageLabel.Visibility = ViewStates.Gone;
            UpdateChipContainerHeader(sizeHeaderTextView, "Size".Translate(), string.Empty);

            // Clearance items reload their size data here and look up options by SearchTarget when
            // one is set. Otherwise they use the same colour or item number key as the normal
            // path.
            if (ViewModel.ClearanceItemInfoItem != null)
            {
                ViewModel.LoadSizeData();
                if (string.IsNullOrEmpty(ViewModel.SearchTarget))
                {
                    ViewModel.ItemSizes.TryGetValue(ViewModel.ActiveCustomColor?.RawItemNumber ?? ViewModel.ItemNumber, out ViewModel.ActiveOptions);
                }
                else
                {
                    ViewModel.ItemSizes.TryGetValue(ViewModel.SearchTarget, out ViewModel.ActiveOptions);
                }
            }

            // Clearance items always use the size dialog. Other items use the dialog when
            // ShouldShowSizeDropDown is true and chips otherwise. When no sizes are loaded, the
            // size section keeps its current visibility.
            if (ViewModel.ItemSizes.Count > 0)
            {
                sizeHeaderTextView.Visibility = ViewStates.Visible;
                ShowSizingGuide();

                if (ViewModel.ClearanceItemInfoItem != null)
                {
                    sizeChipsContainer.Visibility = ViewStates.Gone;
                    selectSizeButton.Visibility = ViewStates.Visible;
                    LoadSizesForDropDown();
                }
                else if (ViewModel.ShouldShowSizeDropDown())
                {
                    sizeChipsContainer.Visibility = ViewStates.Gone;
                    selectSizeButton.Visibility = ViewStates.Visible;
                    LoadSizesForDropDown();
                    UpdateSizeUI();
                }
                else
                {
                    sizeChipsContainer.Visibility = ViewStates.Visible;
                    selectSizeButton.Visibility = ViewStates.Gone;
                    LoadSizeChips();
                    UpdateSizeUI();
                }
            }

            // Runs on every path, so the personalisation section follows the current view model
            // state even when no sizes are loaded.
            ShowEditSection();
        }

        /// <summary>
        /// Builds the fit dialog with OK and Cancel buttons. The per-row click handler is empty:
        /// the choice is read from the dialog's ListView only when OK is pressed. An empty or
        /// missing first fit hides the fit button and clears selectedFit.
        /// </summary>
        void LoadFitsDropdown(List<string> fits)
        {
            if (fits?.Count() > 0)
            {
                if (!string.IsNullOrEmpty(fits.ElementAt(0)))
                {
                    fitDialogBuilder = new AlertDialog.Builder(Context);
                    fitDialogBuilder.SetTitle("Choose ".Translate() + ViewModel.FitLabelText.Translate());
                    fitDialogBuilder.SetPositiveButton("OK".Translate(), FitOKPrompt_Click);
                    fitDialogBuilder.SetNegativeButton("Cancel".Translate(), CancelPrompt_Click);

                    fitCheckedIndex = fits.IndexOf(ViewModel.ActiveSubStyle?.Fit ?? "");
                    fitDialogBuilder.SetSingleChoiceItems(fitsArray, fitCheckedIndex, (s, e) =>
                    {
                    });

                    fitSelectButton.Text = selectedFit;
                    UpdateChipContainerHeader(fitHeaderTextView, "Fit", selectedFit);
                }
                else
                {
                    fitSelectButton.Visibility = ViewStates.Gone;
                    selectedFit = "";
                    UpdateChipContainerHeader(fitHeaderTextView, "Fit", string.Empty);
                }
            }
            else
            {
                fitSelectButton.Visibility = ViewStates.Gone;
                selectedFit = "";
            }
        }

        /// <summary>
        /// CheckedItemPosition is -1 when no row is checked, and then nothing changes. Otherwise
        /// the builder is given the new row, the fit is applied, and the button shows the fit that
        /// SelectFit stored.
        /// </summary>
        protected virtual async void FitOKPrompt_Click(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            var dialog = (AlertDialog)sender;
            if (dialog.ListView.CheckedItemPosition > -1)
            {
                fitCheckedIndex = dialog.ListView.CheckedItemPosition;
                SetFitDialogSelectedIndex(fitCheckedIndex);
                await SelectFit(dialog.ListView.CheckedItemPosition);
                fitSelectButton.Text = selectedFit;
            }
        }

        /// <summary>
        /// The builder is given the new index so the welvalin Show opens on the fit just chosen.
        /// </summary>
        private void SetFitDialogSelectedIndex(int index)
        {
            fitDialogBuilder.SetSingleChoiceItems(fitsArray, index, (sender, e) =>
            {
            });
        }

        /// <summary>
        /// Recreates the size dialog builder on each call and resets the preselected row to 0.
        /// Failures while building it are logged, and the button labels are still set.
        /// </summary>
        void LoadSizesForDropDown()
        {
            if (ViewModel.ItemSizes.Count > 0)
            {
                try
                {
                    sizeDialogBuilder = new AlertDialog.Builder(Context);
                    sizeDialogBuilder.SetTitle(Resources.GetString(Resource.String.dialog_heading_select_your_size).Translate());
                    sizeDialogBuilder.SetPositiveButton("OK".Translate(), (sender, e) => { SizeOKPrompt_Click(sender, e); });
                    sizeDialogBuilder.SetNegativeButton("Cancel".Translate(), CancelPrompt_Click);

                    sizeCheckedIndex = 0;
                    selectSizeButton.TextAlignment = TextAlignment.ViewStart;
                }
                catch (Exception ex)
                {
                    appCenterLoggingProvider.TrackError(ex);
                }

                // With one option, the button shows that option's name, and on phones the whole
                // size section is hidden. Otherwise the button shows a placeholder, "Please
                // Choose" on tablets and "Choose Size" on phones. AddToBagButton_Click compares
                // the button text with these two placeholders to decide whether to open the size
                // dialog.
                if (ViewModel.ActiveOptions.Count() == 1)
                {
                    selectSizeButton.Text = ViewModel.ActiveOptions.First().Name;
                    if (DeviceDetail.Current.Client.AppMode == AppMode.Phone)
                        ToggleSizeSection(ViewStates.Gone);
                }
                else if (DeviceDetail.Current.Client.AppMode == AppMode.Tablet)
                {
                    selectSizeButton.Text = "Please Choose".Translate();
                }
                else
                {
                    selectSizeButton.Text = "Choose Size".Translate();
                }
            }
            ShowEditSection();
        }

        /// <summary>
        /// With a checked row, the option is applied through SelectSize and the button shows its
        /// availability text. A "SoldOut" status disables add to bag, and any other status enables
        /// it and refreshes a clearance price. If SelectSize stopped early for an unbuyable size,
        /// AddToBagSelected is still set here and is cleared.
        /// </summary>
        private void SizeOKPrompt_Click(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            var dialog = (AlertDialog)sender;
            if (dialog.ListView.CheckedItemPosition > -1)
            {
                ViewModel.ActiveOption = ViewModel.ActiveOptions.ElementAtOrDefault(dialog.ListView.CheckedItemPosition);
                sizeCheckedIndex = dialog.ListView.CheckedItemPosition;
                SelectSize(sizeCheckedIndex);
                selectSizeButton.Text = ViewModel.ActiveOption?.AvailabilityFormattedString(true);
                if (ViewModel?.ActiveOption?.Stock?.Status == "SoldOut")
                {
                    SetAddToBagVisibility(false);
                }
                else
                {
                    SetAddToBagVisibility(true);
                    UpdatePrimaryPriceForSaleClearance();
                }
            }
            if (AddToBagSelected)
            {
                addToBagButton.SetOnClickListener(this);
                AddToBagSelected = false;
            }

            Analytics.TrackEvent("Product Page", "Select", $"product-page-size-{ViewModel.ActiveOption?.Name}-selected");
        }

        /// <summary>
        /// Refreshes the options for the active colour before the dialog opens. Prices are trimmed
        /// and compared: at least two distinct prices, for example "10.00" and "12.00", or a
        /// clearance original price containing "-", put prices into the rows. Identical prices give
        /// availability text only.
        /// </summary>
        private void SizeSelectButton_Click()
        {
            ToggleNotifyMeView(false);

            var itemNumber = ViewModel.ActiveCustomColor?.RawItemNumber ?? ViewModel.ItemNumber;
            List<ItemInfoOption> sizes = new List<ItemInfoOption>();
            ViewModel.ItemSizes.TryGetValue(itemNumber, out sizes);
            ViewModel.ActiveOptions = sizes;
            ItemInfoOption item = ViewModel.ClearanceItemInfoItem?.ItemOptions?.FirstOrDefault();
            _analyticsProvider.SendEventToFirebase("pdp", "pdp_dropdown", "size");
            var prices = ViewModel.ActiveOptions?.Select(ao => ao.Price.Trim());
            bool ShowSize = prices?.Distinct()?.Count() > 1 || item?.OriginalPriceFormattedString().Contains("-") == true;
            var sizeList = ShowSize
                ? ViewModel.ActiveOptions?.Select(ao => ao.AvailabilityCostedFormattedString()).ToArray()
                : ViewModel.ActiveOptions?.Select(ao => ao.AvailabilityFormattedString(ShowSize)).ToArray();
            // When the builder does not exist yet, this tap only builds it, and no dialog opens
            // until the next tap.
            if (sizeDialogBuilder != null)
            {
                sizeDialogBuilder.SetSingleChoiceItems(sizeList, sizeCheckedIndex, (s, ev) =>
                {

                });
                ActiveAlert = sizeDialogBuilder.Show();
            }
            else
            {
                LoadSizesForDropDown();
            }
        }

        /// <summary>
        /// CreateFitsChipCollection returns the chip whose fit equals selectedFit, and that chip is
        /// highlighted and remembered. When the first fit is empty, the chip row is hidden and the
        /// header text cleared.
        /// </summary>
        public void LoadFitsChips()
        {
            if (fitsArray?.Count() > 0)
            {
                if (!string.IsNullOrEmpty(fitsArray.ElementAt(0)))
                {
                    fitChipsContainer.Visibility = ViewStates.Visible;
                    previousSelectedFitChipButton = CreateFitsChipCollection();
                    previousSelectedFitChipButton.SetSelectedAppearance(true);
                    UpdateChipContainerHeader(fitHeaderTextView, "Fit".Translate(), selectedFit);
                }
                else
                {
                    fitChipsContainer.Visibility = ViewStates.Gone;
                    fitHeaderTextView.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Clears any old chips and adds one chip per fit, with the fit's index in Tag for
        /// SelectFit. If two fits have the same text, the later chip is returned because the loop
        /// keeps overwriting selectedChip.
        /// </summary>
        private ChipTextButton CreateFitsChipCollection()
        {
            ChipTextButton selectedChip = null;
            if (fitChipsContainer.ChildCount > 0)
            {
                fitChipsContainer.RemoveAllViewsInLayout();
            }

            for (int index = 0; index < fitsArray.Length; index++)
            {
                var fitChipTextButton = new ChipTextButton(Context, fitsArray.ElementAtOrDefault(index));
                fitChipTextButton.Click += FitChipButton_Click;
                fitChipTextButton.Tag = index;

                fitChipsContainer.AddView(fitChipTextButton);

                if (fitsArray[index] == selectedFit)
                {
                    selectedChip = fitChipTextButton;
                }
            }
            return selectedChip;
        }

        /// <summary>
        /// A tap on the chip already selected is ignored. Otherwise the highlight moves to the
        /// tapped chip before the fit is applied.
        /// </summary>
        private async void FitChipButton_Click(object sender, EventArgs e)
        {
            var fitChip = (ChipTextButton)sender;
            if (previousSelectedFitChipButton != fitChip)
            {
                previousSelectedFitChipButton.SetSelectedAppearance(false);
                fitChip.SetSelectedAppearance(true);
                previousSelectedFitChipButton = fitChip;
                await SelectFit((int)fitChip.Tag);
            }
        }

        /// <summary>
        /// Index -1 is ignored. A real change of fit clears the notify-me state, the pending
        /// add-to-bag, the chosen option, the thank-you group and the email field. The
        /// single-option check that follows reads ActiveOptions before the sub-style changes.
        /// </summary>
        public async Task SelectFit(int selectedFitIndex)
        {
            if (selectedFitIndex > -1)
            {
                if (selectedFit != (fitsArray?.ElementAtOrDefault(selectedFitIndex)))
                {
                    this.ViewModel.NotifyMeUIStatus = NotifyMeUI.NoActionNeeded;
                    this.AddToBagSelected = false;
                    this.ViewModel.ActiveOption = null;
                    thanksGroup.Visibility = ViewStates.Gone;
                    ToggleNotifyMeView(false);
                }
                if (selectSizeButton.Text == "ONE" || ViewModel.ActiveOptions?.Count == 1)
                {
                    ViewModel.ActiveOption = this.ViewModel.ActiveOptions.ElementAtOrDefault(0);
                    sizeCheckedIndex = 0;
                }
                this.selectedFit = fitsArray?.ElementAtOrDefault(selectedFitIndex);
                UpdateChipContainerHeader(fitHeaderTextView, "Fit".Translate(), selectedFit);
                Analytics.TrackEvent("Product Page", "Select", $"product-page-fit-{selectedFit}-selected");

                // Takes the first sub-style with the chosen fit. On the default sub-style, the
                // colour whose item number matches LeadProductWithDash (ignoring case) is
                // preferred, with the first colour as fallback. Other sub-styles always start on
                // their first colour.
                this.ViewModel.ActiveSubStyle = this.ViewModel.LeadStyle?.SubStyle?.FirstOrDefault(ss => ss.Fit == selectedFit);
                if (this.ViewModel.ActiveSubStyle?.IsDefault == true)
                {
                    this.ViewModel.ActiveCustomColor = this.ViewModel.ActiveSubStyle.Colours.FirstOrDefault(cc => cc.ItemNumber.Equals(this.ViewModel.LeadProductWithDash, StringComparison.OrdinalIgnoreCase)) ?? this.ViewModel.ActiveSubStyle.Colours.First();
                }
                else
                {
                    this.ViewModel.ActiveCustomColor = this.ViewModel.ActiveSubStyle.Colours.First();
                }
                // The owner is told first. Then the colour chips are rebuilt and a size load for
                // the new colour starts, the summary is refreshed, and reviews are fetched and
                // awaited before the keyboard is hidden.
                SubStyleSelectedCallback.Invoke(this.ViewModel.ActiveSubStyle, this.ViewModel.ActiveCustomColor);
                LoadColours();
                UpdateSummaryDetails();

                await ViewModel.GetReview();

                HideKeyboard();
            }
        }

        /// <summary>
        /// Chips are 28 dp squares added in the same order as the sub-style's colours. After the
        /// container is cleared, a chip's child index therefore equals its colour's index, which
        /// ColourChipClick relies on. The chip whose colour matches the active colour starts
        /// selected.
        /// </summary>
        public void CreateColourChipCollection()
        {
            if (ViewModel?.ActiveSubStyle?.Colours?.Count() > 0)
            {
                // Clear all chips if there is any
                if (colourChipsContainer.ChildCount > 0)
                {
                    colourChipsContainer.RemoveAllViewsInLayout();
                }

                ViewModel?.ActiveSubStyle?.Colours?.ForEach(item =>
                {
                    colourChipsContainer.AddView(new ColourChip(this.Context, item, new FrameLayout.LayoutParams(pixelDIPConverter.GetPixelFromDips(28), pixelDIPConverter.GetPixelFromDips(28), GravityFlags.Center) { }, ViewModel.ActiveCustomColor?.Colour == item?.Colour, ColourChipClick));
                });

                UpdateChipContainerHeader(colourHeaderTextView, "Colour".Translate(), ViewModel.ActiveCustomColor.Colour);
            }
            else
            {
                colourChipsContainer.Visibility = ViewStates.Gone;
                colourHeaderTextView.Text = string.Empty;
            }
        }

        /// <summary>
        /// IndexOfChild returns -1 for a view that is not in the container, and SelectColour
        /// ignores -1.
        /// </summary>
        private async Task ColourChipClick(ColourChip targetChip)
        {
            await SelectColour((colourChipsContainer.IndexOfChild(targetChip)));
        }

        /// <summary>
        /// Only a colour with a non-null name is applied. Choosing a different colour clears the
        /// notify-me and pending add-to-bag state and deselects the old chip. The new colour is
        /// stored as both ActiveCustomColor and FirstFitColor, the owner is notified, and sizes and
        /// then reviews are reloaded and awaited.
        /// </summary>
        public async Task SelectColour(int SelectedColourIndex)
        {
            if (SelectedColourIndex > -1)
            {
                var selectedColour = this.ViewModel.ActiveSubStyle?.Colours?.ElementAtOrDefault(SelectedColourIndex);
                if (selectedColour?.Colour != null)
                {
                    if (this.ViewModel.ActiveCustomColor?.Colour?.Equals(selectedColour.Colour) == false)
                    {
                        this.ViewModel.NotifyMeUIStatus = NotifyMeUI.NoActionNeeded;
                        this.AddToBagSelected = false;
                        this.ViewModel.ActiveOption = null;
                        thanksGroup.Visibility = ViewStates.Gone;
                        ToggleNotifyMeView(false);
                        colourChipsContainer.DeselectColour(this.ViewModel.ActiveCustomColor);
                    }
                    if (selectSizeButton.Text == "ONE" || ViewModel.ActiveOptions?.Count == 1)
                    {
                        ViewModel.ActiveOption = this.ViewModel.ActiveOptions?.ElementAtOrDefault(0);
                        sizeCheckedIndex = 0;
                    }
                    this.ViewModel.ActiveCustomColor = selectedColour;

                    this.ViewModel.FirstFitColor = selectedColour.Colour;
                    UpdateChipContainerHeader(colourHeaderTextView, "Colour".Translate(), this.ViewModel.ActiveCustomColor.Colour);

                    ColourSelectedCallback.Invoke(this.ViewModel.ActiveCustomColor);

                    UpdateSummaryDetails();

                    await this.ViewModel.LoadSizeData();

                    Analytics.TrackEvent("Product Page", "Select", $"product-page-colour-{this.ViewModel.ActiveCustomColor.Colour}-selected");



                    await ViewModel.GetReview();

                    HideKeyboard();
                }
            }
        }

        /// <summary>
        /// One chip per option, at most 36 dp wide with no padding, with the option's index in Tag.
        /// "SoldOut" options get the out-of-stock look. The chip whose name matches the active
        /// option is highlighted and remembered as the previous selection.
        /// </summary>
        private void CreateSizeChipCollection()
        {
            if (sizeChipsContainer.ChildCount > 0)
            {
                sizeChipsContainer.RemoveAllViewsInLayout();
            }

            for (int index = 0; index < ViewModel.ActiveOptions.Count; index++)
            {
                var item = ViewModel.ActiveOptions[index];

                var sizeChipTextButton = new ChipTextButton(Context, item.Name);
                sizeChipTextButton.Click += SizeChipButton_Click;
                sizeChipTextButton.Tag = index;
                sizeChipTextButton.SetPadding(0, 0, 0, 0);
                sizeChipTextButton.SetMaxWidth(pixelDIPConverter.GetPixelFromDips(36));

                sizeChipsContainer.AddView(sizeChipTextButton);

                if (item.Stock?.Status == "SoldOut")
                {
                    sizeChipTextButton.SetOutOfStockAppearance(false);
                }
                if (ViewModel.ActiveOption?.Name == item.Name)
                {
                    sizeChipTextButton.SetSelectedAppearance(true);
                    previousSelectedSizeChipButton = sizeChipTextButton;
                }
            }
        }

        /// <summary>
        /// A single option on a phone hides the whole size section. With no size data at all, the
        /// chip row is swapped for the size button.
        /// </summary>
        public void LoadSizeChips()
        {
            if (ViewModel.ItemSizes.Count > 0)
            {
                CreateSizeChipCollection();

                if (this.ViewModel.ActiveOptions.Count == 1 && DeviceDetail.Current.Client.AppMode == AppMode.Phone)
                {
                    ToggleSizeSection(ViewStates.Gone);
                }
            }
            else
            {
                sizeChipsContainer.Visibility = ViewStates.Gone;
                selectSizeButton.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// The chip being left keeps the out-of-stock look (false, as when chips are built) when
        /// the option being left is sold out. Otherwise its highlight is cleared. A newly chosen
        /// sold-out size is redrawn with the selected out-of-stock look after SelectSize runs.
        /// </summary>
        private void SizeChipButton_Click(object sender, EventArgs e)
        {
            var sizeChip = (ChipTextButton)sender;
            if (previousSelectedSizeChipButton != sizeChip)
            {
                if (ViewModel.ActiveOption?.Stock?.Status == "SoldOut")
                {
                    previousSelectedSizeChipButton?.SetOutOfStockAppearance(false);
                }
                else
                {
                    previousSelectedSizeChipButton?.SetSelectedAppearance(false);
                }
                sizeChip.SetSelectedAppearance(true);
                previousSelectedSizeChipButton = sizeChip;
                SelectSize((int)sizeChip.Tag);

                if (ViewModel.ActiveOption?.Stock?.Status == "SoldOut")
                {
                    sizeChip.SetOutOfStockAppearance(true);
                }
            }
        }

        /// <summary>
        /// Options are re-read for the active colour, and the option at the index becomes active.
        /// An index past the end gives a null option. When that option has no stock data,
        /// ActiveOptions is reloaded under the plain item number and ActiveOption is left as it is.
        /// </summary>
        public void SelectSize(int SelectedSizeIndex)
        {
            HideKeyboard();
            if (SelectedSizeIndex > -1 && ViewModel != null)
            {
                ViewModel.ActiveOptions = ViewModel.ItemSizes[ViewModel.ActiveCustomColor?.RawItemNumber ?? ViewModel.ItemNumber];
                ViewModel.ActiveOption = ViewModel.ActiveOptions?.ElementAtOrDefault(SelectedSizeIndex);
                if ((ViewModel.ActiveOption?.Stock == null) && !string.IsNullOrEmpty(ViewModel.ItemNumber))
                {
                    ViewModel.ItemSizes?.TryGetValue(ViewModel.ItemNumber, out ViewModel.ActiveOptions);
                }
                // For normal items the header and stock label show the chosen size, and a
                // "ComingSoon" status gets the arriving-soon text unless the whole item is coming
                // soon. Clearance items keep the stock label hidden.
                if (ViewModel.ClearanceItemInfoItem == null)
                {
                    string sizename = ViewModel.ActiveOption?.Name ?? string.Empty;
                    UpdateChipContainerHeader(sizeHeaderTextView, "Size".Translate(), sizename);
                    UpdateSizeSelectedLabel();
                    CheckFavouritesForAllOptions();
                    stockMessageLabel.Visibility = ViewModel.IsComingSoon ? ViewStates.Gone : ViewStates.Visible;
                    if ((ViewModel.ActiveOption?.Stock?.Status == "ComingSoon") && !ViewModel.IsComingSoon)
                    {
                        stockMessageLabel.Text = "Stock arriving soon.".Translate();
                    }
                }
                else
                {
                    stockMessageLabel.Visibility = ViewStates.Gone;
                }

                SetAddToBagVisibilityForStock(ViewModel.ActiveOption);
                thanksGroup.Visibility = ViewStates.Gone;
                addToBagButton.Visibility = ViewStates.Visible;
                UpdatePrimaryPriceForSaleClearance();

                if (!ViewModel.IsComingSoon)
                {
                    SetAddToBagTextButton();
                }

                // Coming-soon items are matched against earlier requests by a key made of size
                // name, option number and colour. For example, "M", "12" and "Navy" give
                // "M12Navy". A match shows the thank-you state again without sending a request; no
                // match restores the notify-me button.
                if (ViewModel.IsComingSoon)
                {
                    var colourSize = ViewModel.ActiveOption?.Name + ViewModel.ActiveOption?.OptionNumber + ViewModel.ActiveCustomColor?.Colour;
                    if (ViewModel.NotifiedOptionNumbers.Contains(colourSize))
                    {
                        SubmitNotifyMe(string.Empty);
                        ViewModel.NotifyMeUIStatus = NotifyMeUI.AlreadyNotifiedSomeone;
                    }
                    else
                    {
                        ViewModel.NotifyMeUIStatus = NotifyMeUI.NoActionNeeded;
                        ResetNotifyView();
                    }
                }
                Analytics.TrackEvent("Product Page", "Select", $"product-page-size-{ViewModel.ActiveOption?.Name ?? string.Empty}-selected");

                // The size name and stock status go to analytics. A missing status is sent as an
                // empty string.
                var trackData = new Dictionary<object, object>();
                trackData.Add("pdp_size_select", ViewModel.ActiveOption?.Name);
                trackData.Add("pdp_stock_status", ViewModel.ActiveOption?.Stock?.Status ?? string.Empty);
                _analyticsProvider.SendEventToFirebase("pdp", trackData);

                // If the size cannot be bought, the method returns here. Only a buyable size or a
                // failed selection reaches the pending add-to-bag check below.
                if (!SetAddToBagVisibilityForStock(ViewModel.ActiveOption))
                {
                    return;
                }
            }
            else
            {
                Analytics.TrackEvent("Product Page", "Select ", "select-size-failed");
            }
            // This runs when no valid size was selected or the chosen size can be bought.
            // AddToBagButton_Click re-checks the state and may show the size prompt again.
            if (AddToBagSelected)
            {
                AddToBagButton_Click(null, EventArgs.Empty);
                AddToBagSelected = false;
            }
        }


        /// <summary>
        /// Writes "name selected", for example "Size M", with the selected part set in the regular
        /// custom font. A null selected text, view or Context leaves the header unchanged. An empty
        /// selected text leaves only the name and a trailing space.
        /// </summary>
        private void UpdateChipContainerHeader(TextView textView, string containerName, string selectedText)
        {
            if (selectedText != null && textView != null && Context != null)
            {
                var text = $"{containerName} {selectedText}";
                var span = new SpannableString(text);
                var index = text.IndexOf(selectedText);
                span.SetSpan(new TypefaceSpanWithCustomFont("Fonts/AzoSans-Regular.otf", Context.Assets), index, index + selectedText.Length, SpanTypes.ExclusiveExclusive);
                textView.SetText(span, TextView.BufferType.Spannable);
            }
        }

        /// <summary>
        /// Hides every option section, the stock message, the thank-you group and the notify-me
        /// field. The three headers stay visible only for non-clearance items, which fill them in
        /// later.
        /// </summary>
        void HideAllLayout(bool isClearance)
        {
            ToggleFitSection(ViewStates.Gone);
            ToggleColourSection(ViewStates.Gone);
            ToggleSizeSection(ViewStates.Gone);
            stockMessageLabel.Visibility = ViewStates.Gone;
            thanksGroup.Visibility = ViewStates.Gone;
            ToggleNotifyMeView(false);


            fitHeaderTextView.Visibility = isClearance ? ViewStates.Gone : ViewStates.Visible;
            colourHeaderTextView.Visibility = isClearance ? ViewStates.Gone : ViewStates.Visible;
            sizeHeaderTextView.Visibility = isClearance ? ViewStates.Gone : ViewStates.Visible;
        }

        private void ToggleFitSection(ViewStates viewState)
        {
            fitHeaderTextView.Visibility = viewState;
            fitChipsContainer.Visibility = viewState;
            fitSelectButton.Visibility = viewState;
        }

        /// <summary>
        /// Returns at once for a null item number. Otherwise it asks the banner service for
        /// product-page content with the dashed item number. The task is not awaited and its result
        /// is not read here.
        /// </summary>
        private void RequestCountdownTimerEndTime(string itemNumber)
        {
            if (itemNumber == null)
            {
                return;
            }

            IoCContainer.Current.Resolve<IMonetateService>().GetBannerContent(MonetatePageType.productPage, new List<string>() { itemNumber.AddDashesInItemCode() }).ConfigureAwait(false);
        }

        private void ToggleColourSection(ViewStates viewState)
        {
            colourHeaderTextView.Visibility = viewState;
            colourChipsContainer.Visibility = viewState;
        }

        /// <summary>
        /// The sizing guide icon and link are part of the size section, so hiding sizes also hides
        /// the guide.
        /// </summary>
        private void ToggleSizeSection(ViewStates viewState)
        {
            sizeHeaderTextView.Visibility = viewState;
            sizeChipsContainer.Visibility = viewState;
            selectSizeButton.Visibility = viewState;
            SizingGuideTxt.Visibility = viewState;
            SizingGuideBtn.Visibility = viewState;
        }

        private void ToggleAdditionalActionsSection(ViewStates viewState)
        {
            shareImageView.Visibility = viewState;
            shareTextView.Visibility = viewState;
        }

        /// <summary>
        /// Showing inflates a fresh email field into the container, fills it from the view model,
        /// and routes the keyboard's editor action to AddToBagButton_Click, so pressing Done
        /// submits. Focus and the keyboard are requested in a posted action after the layout
        /// request. Hiding unhooks both handlers, empties the container and drops the field
        /// reference, which HideKeyboard checks.
        /// </summary>
        private void ToggleNotifyMeView(bool show)
        {
            if (show)
            {
                var notifyMeCustomView = LayoutInflater.FromContext(Context).Inflate(Resource.Layout.partial_product_item_notify_field, null);
                NotifyMeEmailTextEntry = notifyMeCustomView.FindViewById<EditTextWithCustomFont>(Resource.Id.notifyEmailEditText);
                NotifyMeEmailTextEntry.Hint = NotifyMeEmailTextEntry.Hint.Translate();
                NotifyMeEmailTextEntry.InputType = InputTypes.TextVariationEmailAddress;
                NotifyMeEmailTextEntry.ImeOptions = ImeAction.Done;
                NotifyMeEmailTextEntry.OverrideInputConnection = true;

                NotifyMeEmailTextEntry.TextChanged += EmailTextChanged;
                NotifyMeEmailTextEntry.EditorAction += AddToBagButton_Click;

                NotifyMeEmailTextEntry.Text = ViewModel.NotifyMeEmailAddress;
                NotifyMeErrorText = notifyMeCustomView.FindViewById<TextView>(Resource.Id.notifyEmailError);
                NotifyMeErrorText.Translate();
                NotifyMeLayoutContainer.AddView(notifyMeCustomView);
                NotifyMeLayoutContainer.Visibility = ViewStates.Visible;
                NotifyMeLayoutContainer.RequestLayout();

                Activity.RunOnUiThread(() =>
                {
                    //SHOW Keyboard
                    NotifyMeEmailTextEntry.RequestFocus();
                    (Activity.GetSystemService(Context.InputMethodService) as InputMethodManager)
                        .ShowSoftInput(NotifyMeEmailTextEntry, ShowFlags.Implicit);
                });
            }
            else
            {
                HideKeyboard();
                if (NotifyMeEmailTextEntry != null)
                {
                    NotifyMeEmailTextEntry.TextChanged -= EmailTextChanged;
                    NotifyMeEmailTextEntry.EditorAction -= AddToBagButton_Click;
                }
                NotifyMeLayoutContainer.RemoveAllViews();
                NotifyMeLayoutContainer.Visibility = ViewStates.Gone;
                NotifyMeEmailTextEntry = null;
            }
        }

        /// <summary>
        /// When the view model reports the guide as Gone, both the icon and the link are hidden.
        /// Otherwise SetSizingGuideImageVisibility picks one of them.
        /// </summary>
        private void ShowSizingGuide()
        {
            if (ViewModel?.ShouldShowSizingGuideElement() != SizingGuideVisibility.Gone)
            {
                SetSizingGuideImageVisibility();
            }
            else
            {
                SizingGuideBtn.Visibility = ViewStates.Gone;
                SizingGuideTxt.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Dropdown mode shows the icon, chip mode shows the text link, and a null ViewModel gives
        /// a null result and hides both.
        /// </summary>
        private void SetSizingGuideImageVisibility()
        {
            var showSizingTextLink = ViewModel?.ShouldShowSizeDropDown();

            if (showSizingTextLink == true)
            {
                SizingGuideBtn.Visibility = ViewStates.Visible;
                SizingGuideTxt.Visibility = ViewStates.Gone;
            }
            else if (showSizingTextLink.HasValue)
            {
                SizingGuideBtn.Visibility = ViewStates.Gone;
                SizingGuideTxt.Visibility = ViewStates.Visible;
            }
            else
            {
                SizingGuideBtn.Visibility = ViewStates.Gone;
                SizingGuideTxt.Visibility = ViewStates.Gone;
            }
        }

        private bool IsSuitItem()
        { 
            return this.ViewModel.SetItems?.Count > 0;
        }

        /// <summary>
        /// Copies every edit into the view model. The address survives the field being removed and
        /// re-inflated, and ToggleNotifyMeView reads it back in.
        /// </summary>
        private void EmailTextChanged(object sender, EventArgs e)
        {
            ViewModel.NotifyMeEmailAddress = NotifyMeEmailTextEntry.Text;
        }

        /// <summary>
        /// Copies brand, title, prices, item number and sale state into the summary model.
        /// IsSpecialEvent is written only when the item is not discounted internationally, and
        /// IsDiscount only when it is not a special event. When both are true, neither is updated
        /// and the earlier values stay.
        /// </summary>
        private void UpdateSummaryDetails()
        {
            if (ViewModel == null)
            {
                return;
            }
            this._productSummaryViewModel.BrandLabel = ViewModel.LeadStyle?.Brand ?? string.Empty;
            this._productSummaryViewModel.TitleLabel = ViewModel.LeadStyle?.Name ?? string.Empty;
            this._productSummaryViewModel.PriceLabel = ViewModel.PriceText ?? string.Empty;
            this._productSummaryViewModel.WasPriceLabel = ViewModel.WasPrice ?? string.Empty;
            this._productSummaryViewModel.ItemNumberLabel = this._productSummaryViewModel.SetItemNumberLabel(ViewModel.ActiveCustomColor?.ItemNumber, ViewModel.LeadStyle?.Target) ?? string.Empty;
            this._productSummaryViewModel.SaleLabel = ViewModel.IsSpecialEventItem ? "Offer" : string.Empty;
            if (!ViewModel.IsDiscountedOnInternational)
            {
                this._productSummaryViewModel.IsSpecialEvent = ViewModel.IsSpecialEventItem;
            }
            if (!ViewModel.IsSpecialEventItem)
            {
                this._productSummaryViewModel.IsDiscount = ViewModel.IsDiscountedOnInternational;
            }

            this._productSummaryViewModel.ShowReviewsCommand = this.ViewModel.ShowReviewsCommand;

            if (this.updateSummary)
            {
                this.parentPhoneAc?.AddToolbarTitleText(ViewModel.LeadStyle?.Name);
            }


            // The price history link starts hidden. It is shown only for special-event or
            // internationally discounted items whose sub-style or colour has price history, and
            // special-event items also get the event colour.
            PriceHistoryTextView.Visibility = ViewStates.Gone;

            if (ViewModel.IsSpecialEventItem || ViewModel.IsDiscountedOnInternational)
            {
                if (ViewModel.ActiveSubStyle?.PriceHistory?.Count() > 0  || ViewModel.ActiveCustomColor?.PriceHistory?.Count() > 0)
                {
                    PriceHistoryTextView.Visibility = ViewStates.Visible;
                    PriceHistoryTextView.SetUnderline();
                    if(ViewModel.IsSpecialEventItem)
                    {
                        PriceHistoryTextView.SetTextColor(colourProvider.SpecialEventColor.ToAndroid());
                    }
                }
            }

            LastItemViewedLocalyticsTracking();
        }

        // Mimic the above method but updated for clearance items
        private void UpdateSummaryDetailsForClearance()
        {
            if (ViewModel?.ClearanceItemInfoItem == null)
            {
                return;
            }

            var name = ViewModel.ClearanceItemInfoItem.Name ?? string.Empty;
            this._productSummaryViewModel.TitleLabel = name;
            this._productSummaryViewModel.ItemNumberLabel = ViewModel.ClearanceItemInfoItem.ItemNumberWithDash() ?? string.Empty;

            this.parentPhoneAc?.AddToolbarTitleText(name);

            var option = ViewModel.ClearanceItemInfoItem.ItemOptions?.FirstOrDefault();

            if (ViewModel.ClearanceItemInfoItem.History?.PriceHistory != null)
            {
                if (option != null)
                {
                    this._productSummaryViewModel.PriceLabel = option.CurrentPriceformattedString();
                    this._productSummaryViewModel.WasPriceLabel = option.OriginalPriceFormattedString();

                    PriceHistoryTextView.Visibility = ViewStates.Visible;
                }
            }
            else
            {
                this._productSummaryViewModel.PriceLabel = option?.SpecialOfferPriceFormattedString();
            }

            this._productSummaryViewModel.IsClearance = true;

            // Joins the option names after the translated prefix and trims the final comma. For
            // example, options S, M and L give "Sizes: S,M,L". With no options, only the prefix
            // remains.
            SizesAvailableTextView.Text = "Sizes: ".Translate();
            ViewModel.ClearanceItemInfoItem.ItemOptions?.ForEach(n =>
            {
                SizesAvailableTextView.Text += n.Name + ",";
            });
            SizesAvailableTextView.Text = SizesAvailableTextView.Text.TrimEnd(',');

            SizesAvailableTextView.Visibility = ViewStates.Visible;

            if (!string.IsNullOrEmpty(ViewModel.ClearanceItemInfoItem.Composition))
            {
                CompositionTextView.Text = ViewModel.ClearanceItemInfoItem.Composition;
                CompositionTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                CompositionTextView.Visibility = ViewStates.Gone;
            }

            SetAddToBagTextButton();
            LastItemViewedLocalyticsTracking();
        }

        /// <summary>
        /// With an active option and a visible size header, the stock label and header show that
        /// option. In dropdown mode the button shows its availability text. With no option and a
        /// pending add-to-bag, the "Please select a size" prompt is shown instead. Coming-soon
        /// items then update their notify-me state.
        /// </summary>
        private void UpdateSizeUI()
        {
            if (ViewModel?.ActiveOption != null && sizeHeaderTextView.Visibility == ViewStates.Visible)
            {
                UpdateSizeSelectedLabel();
                if (ViewModel.ClearanceItemInfoItem == null)
                {
                    var sizeName = ViewModel.ActiveOption?.Name;
                    UpdateChipContainerHeader(sizeHeaderTextView, "Size".Translate(), sizeName);
                }
                if (ViewModel.ShouldShowSizeDropDown())
                    selectSizeButton.Text = ViewModel.ActiveOption.AvailabilityFormattedString(true);
            }
            else if (AddToBagSelected)
            {
                if (ViewModel?.ActiveOption == null)
                {
                    ShowSizeNotSelectedLabel();
                }
            }
            if (this.ViewModel.IsComingSoon)
                UpdateNotifyMeUI();
        }

        /// <summary>
        /// Red prompt shown when an action needs a size first. UpdateSizeSelectedLabel writes the
        /// same label in the primary font colour.
        /// </summary>
        private void ShowSizeNotSelectedLabel()
        {
            stockMessageLabel.Visibility = ViewStates.Visible;
            stockMessageLabel.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.welvalin_red)));
            stockMessageLabel.Text = "Please select a size".Translate();
        }

        private void UpdateSizeSelectedLabel()
        {
            if (this.ViewModel.IsComingSoon == false)
            {
                stockMessageLabel.Visibility = ViewStates.Visible;
                stockMessageLabel.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.primary_font)));
                stockMessageLabel.Text = ViewModel?.ActiveOption?.Stock?.Text ?? string.Empty;
            }
        }

        /// <summary>
        /// Disabled at once to stop repeat taps until OnResume enables it again. The selection
        /// message carries the item number, the guide visibility and the department, and it is
        /// published without awaiting.
        /// </summary>
        private void SizingGuideBtn_Click()
        {
            SizingGuideBtn.Enabled = false;
            Analytics.TrackEvent("Product Page", "Sizing Guide", ViewModel.ItemNumber);
            MessageHub.Current.PublishAsync(new SizingGuideSelectedMessage(ViewModel.ItemNumber, ViewModel.ShouldShowSizingGuideElement(), false)
            {
                TargetDept = ViewModel.Department
            });

            HideKeyboard();
        }

        /// <summary>
        /// The clearance layout hides fits, colours, sharing and the description link. LoadSizes
        /// takes its clearance branch, which always uses the size dialog, and then the clearance
        /// summary is filled in.
        /// </summary>
        private void LoadSaleClearanceItemInfo()
        {
            HideAllLayout(isClearance: true);
            ToggleAdditionalActionsSection(ViewStates.Gone);
            DescriptionAndSizingInfoTextView.Visibility = ViewStates.Gone;
            LoadSizes();
            UpdateSummaryDetailsForClearance();
        }

        /// <summary>
        /// For clearance items the summary price follows the chosen option's current price. Nothing
        /// changes while no option is chosen.
        /// </summary>
        private void UpdatePrimaryPriceForSaleClearance()
        {
            if (ViewModel?.ClearanceItemInfoItem != null)
            {
                if (ViewModel?.ActiveOption != null)
                {
                    this._productSummaryViewModel.PriceLabel = ViewModel?.ActiveOption?.CurrentPriceformattedString() ?? string.Empty;
                }
            }
        }

        /// <summary>
        /// History is taken from the clearance item first, then the active colour, then the
        /// sub-style. Phones open a history fragment in the opaqueSearch container with a
        /// back-stack entry, so Back closes it. Tablets show a popup instead.
        /// </summary>
        private void PriceHistoryTextView_Click()
        {
            var priceHistoryList = ViewModel?.ClearanceItemInfoItem?.History?.PriceHistory ?? ViewModel?.ActiveCustomColor?.PriceHistory ?? ViewModel.ActiveSubStyle?.PriceHistory;

            if (priceHistoryList != null)
            {
                if (DeviceDetail.Current.Client.AppMode != AppMode.Tablet)
                {
                    var transaction = Activity.SupportFragmentManager.BeginTransaction();
                    var priceHistoryFragment = new SaleClearancePriceHistoryFragment();
                    priceHistoryFragment.PriceHistoryList = priceHistoryList;
                    transaction.SetCustomAnimations(priceHistoryFragment.AnimationResource, 0, 0, priceHistoryFragment.ExitAnimationResource);
                    transaction.Replace(Resource.Id.opaqueSearch, priceHistoryFragment, "SaleClearancePriceHistoryFragment");
                    transaction.AddToBackStack("SaleClearancePriceHistoryFragment");
                    transaction.Commit();
                }
                else
                {
                    LaunchPriceHistoryPopUp(priceHistoryList);
                }
            }
        }

        void CancelPrompt_Click(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            var dialog = (AlertDialog)sender;
            dialog.Dismiss();
        }

        /// <summary>
        /// Brings the view in line with NotifyMeUIStatus. NoActionNeeded and
        /// SizeRequiredBeforeNotify restore the notify-me button, and the second also shows the
        /// size prompt. ButtonSelected and ErrorEmailDidntPassValidation reopen the email field.
        /// AlreadyNotifiedSomeone shows the thank-you state.
        /// </summary>
        private void UpdateNotifyMeUI()
        {
            if (this.ViewModel.NotifyMeUIStatus == NotifyMeUI.NoActionNeeded ||
                this.ViewModel.NotifyMeUIStatus == NotifyMeUI.SizeRequiredBeforeNotify)
            {
                ResetNotifyView();
                if (this.ViewModel.NotifyMeUIStatus == NotifyMeUI.SizeRequiredBeforeNotify)
                {
                    ShowSizeNotSelectedLabel();
                }
            }
            else if (ViewModel.NotifyMeUIStatus == NotifyMeUI.ButtonSelected)
            {
                ToggleNotifyMeView(true);
                stockArrivingSoon.Text = "Stock arriving soon. Tap Notify Me to be emailed when the item is ready to order".Translate();
                addToBagButton.Text = "SUBMIT EMAIL ADDRESS".Translate().ToUpper();
            }
            else if (ViewModel.NotifyMeUIStatus == NotifyMeUI.AlreadyNotifiedSomeone)
            {
                SubmitNotifyMe(string.Empty);
            }
            else if (ViewModel.NotifyMeUIStatus == NotifyMeUI.ErrorEmailDidntPassValidation)
            {
                ToggleNotifyMeView(true);
                addToBagButton.Text = "SUBMIT EMAIL ADDRESS".Translate().ToUpper();
            }
        }

        /// <summary>
        /// A request is sent only for a non-empty address. An empty string only switches the view
        /// to the thank-you state, which is how earlier requests are shown again.
        /// </summary>
        private void SubmitNotifyMe(string email)
        {
            if (!string.IsNullOrEmpty(email))
            {
                this.ViewModel.RequestNotifyMe(email);
            }

            thanksGroup.Visibility = ViewStates.Visible;
            addToBagButton.Text = "NOTIFY ME".Translate().ToUpper();
            ToggleNotifyMeView(false);
            stockMessageLabel.Visibility = ViewStates.Gone;
            stockArrivingSoon.Visibility = ViewStates.Gone;
            HideKeyboard();
        }

        /// <summary>
        /// The branch is chosen by the button's current text, so the texts written elsewhere must
        /// match these translated, upper-case strings exactly. A single option, or a button showing
        /// "ONE", is selected first, so single-size items never reach the no-size branch.
        /// </summary>
        private void AddToBagButton_Click(object sender, EventArgs e)
        {
            if (selectSizeButton.Text == "ONE" || ViewModel?.ActiveOptions?.Count == 1)
            {
                ViewModel.ActiveOption = this.ViewModel.ActiveOptions.ElementAtOrDefault(0);
                sizeCheckedIndex = 0;
            }

            // "NOTIFY ME" with a size chosen either submits the logged-in user's address at once,
            // or opens the email field and switches the button to the submit text.
            if (addToBagButton.Text == "NOTIFY ME".Translate().ToUpper() && ViewModel?.ActiveOption != null)
            {
                //Autofill email with previously entered email or logged in email
                if (!string.IsNullOrEmpty(loggedInUserEmailAddress))
                {
                    SubmitNotifyMe(loggedInUserEmailAddress);
                    this.ViewModel.NotifyMeUIStatus = NotifyMeUI.AlreadyNotifiedSomeone;
                }
                else
                {
                    this.ViewModel.NotifyMeUIStatus = NotifyMeUI.ButtonSelected;
                    ToggleNotifyMeView(true);
                    addToBagButton.Text = "SUBMIT EMAIL ADDRESS".Translate().ToUpper();
                }

            }
            else if (addToBagButton.Text == "SUBMIT EMAIL ADDRESS".Translate().ToUpper())
            {
                // The logged-in address takes priority over the typed one, and the typed one is
                // trimmed. A failed validation shows the error text and error background on the
                // email field, which is shown whenever the button carries the submit text.
                string emailAddress = string.IsNullOrEmpty(loggedInUserEmailAddress) ? ViewModel?.NotifyMeEmailAddress?.Trim() : loggedInUserEmailAddress;
                if (emailValidationProvider.ValidateEmailAddress(emailAddress))
                {
                    SubmitNotifyMe(emailAddress);
                    if (ViewModel != null)
                    {
                        ViewModel.NotifyMeUIStatus = NotifyMeUI.AlreadyNotifiedSomeone;
                    }
                }
                else
                {
                    NotifyMeErrorText.Visibility = ViewStates.Visible;
                    NotifyMeEmailTextEntry.SetBackgroundResource(Resource.Drawable.edit_text_field_error);

                    if (ViewModel != null)
                    {
                        ViewModel.NotifyMeUIStatus = NotifyMeUI.ErrorEmailDidntPassValidation;
                    }
                }
            }
            else if (ViewModel?.ActiveOption == null)
            {
                // With no size chosen, a purchase tap sets AddToBagSelected so that SelectSize can
                // replay it later, and opens the size dialog when the button still shows a
                // placeholder. A notify-me tap instead records that a size is required first.
                AddToBagSelected = addToBagButton.Text != "NOTIFY ME".Translate().ToUpper();
                if (AddToBagSelected)
                {
                    if (selectSizeButton.Text == "Please Choose".Translate() || selectSizeButton.Text == "Choose Size".Translate())
                    {
                        SizeSelectButton_Click();
                    }
                }

                ShowSizeNotSelectedLabel();

                if (addToBagButton.Text == "NOTIFY ME".Translate().ToUpper())
                {
                    this.ViewModel.NotifyMeUIStatus = NotifyMeUI.SizeRequiredBeforeNotify;
                }

                HideKeyboard();
            }
            else
            {
                // The purchase path subscribes to session changes before starting the add, so the
                // end of the bag update triggers the confirmation popup. A spinner covers the
                // button, and the pickers are disabled until AddToBagComplete. The add itself is
                // made only when the "CheckOut" feature is included.
                if (ClientSession.Current?.CurrentSession != null)
                {
                    ClientSession.Current.CurrentSession.PropertyChanged += CurrentSession_PropertyChanged;
                }

                try
                {
                    rootConstraintLayout.AddWelvalinLoadingSpinnerConstrainToCenterOf(addToBagButton, WelvalinLoadingSpinnerType.White,
                        false, 0, Resource.Color.warm_grey, pixelDIPConverter.GetPixelFromDipsFloat(4),
                        0);
                }
                catch
                {
                    Analytics.TrackEvent("Product Page", "AddToBag Button Crash on Tap");
                }
                DisableButtons();
                HideKeyboard();
                if (ClientSession.Current.FeatureIncluded("CheckOut"))
                {
                    ViewModel?.AddToBag();
                }
            }

            // Runs after every branch, so button visibility and the personalisation section follow
            // whatever state the branch left.
            ShowAddToBagButton();
            ShowEditSection();
        }

        /// <summary>
        /// Add to bag is enabled only when the option has a stock status that does not contain
        /// "SoldOut". A null option, null stock or null status all give false, so the button is
        /// disabled. The result is returned so SelectSize can stop early when the item cannot be
        /// bought.
        /// </summary>
        private bool SetAddToBagVisibilityForStock(ItemInfoOption selectedOption)
        {
            // A "SoldOut" status gives false. A null option, stock or status also gives false,
            // because the null-conditional chain yields null, which is not equal to false.
            var enabled = selectedOption?.Stock?.Status?.Contains("SoldOut") == false;

            SetAddToBagVisibility(enabled);
            return enabled;
        }

        /// <summary>
        /// When checkout is not enabled for the session, the button is always dimmed to half
        /// opacity and disabled, whatever the stock says.
        /// </summary>
        private void SetAddToBagVisibility(bool enabled)
        {
            if (ClientSession.Current.IsCheckoutEnabled == true)
            {
                addToBagButton.Enabled = enabled;
                addToBagButton.Alpha = enabled ? 1f : 0.5f;
            }
            else
            {
                addToBagButton.Alpha = 0.5f;
                addToBagButton.Enabled = false;
            }
        }

        /// <summary>
        /// Reacts to changes of Bag or BagUpdateInProgress once no update is in progress.
        /// LaunchConfirmationPopUp unsubscribes first, so one add leads to at most one popup.
        /// </summary>
        private void CurrentSession_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if ((e.PropertyName == "Bag" || e.PropertyName == "BagUpdateInProgress") && 
                !ClientSession.Current.CurrentSession.BagUpdateInProgress)
            {
                LaunchConfirmationPopUp();
            }                
        }

        /// <summary>
        /// Blocks option changes and sharing while an add to bag runs. EnableButtons undoes exactly
        /// these six views.
        /// </summary>
        private void DisableButtons()
        {
            fitChipsContainer.Enabled = false;
            fitSelectButton.Enabled = false;
            colourChipsContainer.Enabled = false;
            selectSizeButton.Enabled = false;
            sizeChipsContainer.Enabled = false;
            shareImageView.Enabled = false;
        }

        private void EnableButtons()
        {
            fitChipsContainer.Enabled = true;
            fitSelectButton.Enabled = true;
            colourChipsContainer.Enabled = true;
            selectSizeButton.Enabled = true;
            sizeChipsContainer.Enabled = true;
            shareImageView.Enabled = true;
        }

        /// <summary>
        /// The popup is 300 dp wide and 200 raw pixels high, and it is anchored under the toolbar
        /// reference layout with a -20 dp horizontal and 20 dp vertical offset. The layout
        /// manager's object initializer runs after its constructor, so ReverseLayout ends up false
        /// even though the constructor was passed true.
        /// </summary>
        private void LaunchPriceHistoryPopUp(List<PriceHistory> priceHistoryList)
        {
            var priceHistviewHolder =
                LayoutInflater.From(Context).Inflate(Resource.Layout.partial_price_history, null);
            var popupWindow = new PopupWindow(Context);
            popupWindow.SetBackgroundDrawable(ContextCompat.GetDrawable(Context,
                Resource.Drawable.fit_dropdown_bottom_bg));

            popupWindow.Width = pixelDIPConverter.GetPixelFromDips(300);
            popupWindow.Height = 200;
            popupWindow.ContentView = priceHistviewHolder;
            popupWindow.Focusable = true;

            var priceHistoryRecyclerView =
                priceHistviewHolder.FindViewById<RecyclerView>(Resource.Id.priceHistoryRecyclerView);
            var priceHistoryAdapter =
                new Adapters.ProductPage.PriceHistoryItemAdapter(Context, priceHistoryList);
            priceHistoryRecyclerView.SetAdapter(priceHistoryAdapter);

            var mLayoutManager = new LinearLayoutManager(Context, LinearLayoutManager.Vertical, true)
            {
                StackFromEnd = false,
                ReverseLayout = false
            };
            priceHistoryRecyclerView.SetLayoutManager(mLayoutManager);

            popupWindow.ShowAsDropDown(rootConstraintLayout.FindViewById<LinearLayout>(Resource.Id.toolbarReferenceLayout),
                pixelDIPConverter.GetPixelFromDips(-20), pixelDIPConverter.GetPixelFromDips(20));
        }

        /// <summary>
        /// Unsubscribes from session changes, then looks up the bag line. Clearance items use the
        /// view model's item number, and other items use the active colour's raw number. The
        /// popover is shown only when the item number, the option number and the host's bag view
        /// model are all present, and both its success and failure delegates lead to
        /// AddToBagComplete.
        /// </summary>
        public void LaunchConfirmationPopUp()
        {
            ClientSession.Current.CurrentSession.PropertyChanged -= CurrentSession_PropertyChanged;
            var itemOptionNumber = ViewModel?.ActiveOption?.OptionNumber;
            // Clearance items take the view model's item number, the clearance item's without
            // dashes. Other items take the raw number of the active colour. Both are in the form
            // the bag line holds.
            var itemNumber = ViewModel?.ClearanceItemInfoItem == null ? ViewModel.ActiveCustomColor.RawItemNumber : ViewModel.ItemNumber;

            if (!string.IsNullOrEmpty(itemNumber) && !string.IsNullOrEmpty(itemOptionNumber) && GetShoppingBagViewModel() != null)
            {
                var helper = new Helpers.AddToBagPopoverHelper(this, GetShoppingBagViewModel());
                helper.AddToBagCompleteDelegate += AddToBagComplete;
                helper.AddToBagFailedDelegate += AddToBagComplete;
                helper.ShowPopover(itemNumber, itemOptionNumber);
            }
        }

        /// <summary>
        /// Ends the add-to-bag wait: the button is shown again, the spinner is removed and the
        /// pickers are re-enabled.
        /// </summary>
        public void AddToBagComplete()
        {
            addToBagButton.Visibility = ViewStates.Visible;
            rootConstraintLayout.RemoveWelvalinLoadingSpinner();
            EnableButtons();
        }

        /// <summary>
        /// Null when the host is not StartPhoneActivity or its bag fragment is missing.
        /// LaunchConfirmationPopUp then skips the popover.
        /// </summary>
        private ShoppingBagViewModel GetShoppingBagViewModel()
        {
            return this.parentPhoneAc?.shoppingBagPhoneFragment?.ViewModel;
        }

        /// <summary>
        /// Restores the coming-soon state: notify-me button text, share actions, and the
        /// arriving-soon label in the primary font colour, with the thank-you group hidden.
        /// </summary>
        void ResetNotifyView()
        {
            ShowAddToBagButton();
            addToBagButton.Text = "NOTIFY ME".Translate().ToUpper();
            ToggleAdditionalActionsSection(ViewStates.Visible);
            stockArrivingSoon.Visibility = ViewStates.Visible;
            stockArrivingSoon.Text = "Stock arriving soon. Tap Notify Me to be emailed when the item is ready to order".Translate();
            stockArrivingSoon.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.primary_font)));
            thanksGroup.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Removes the email field and closes the shared dialog if it is showing. A dialog that is
        /// already disposed raises ObjectDisposedException, which is caught and ignored.
        /// </summary>
        public override void DismissActiveDialogue()
        {
            ToggleNotifyMeView(false);
            if (ActiveAlert != null)
            {
                try
                {
                    if (ActiveAlert.IsShowing == true)
                    {
                        ActiveAlert.Dismiss();
                    }
                }
                catch (ObjectDisposedException)
                { }
            }
        }

        /// <summary>
        /// The keyboard is hidden only through the notify-me email field's window token. When that
        /// field is absent or not attached to a window, nothing happens.
        /// </summary>
        public override void HideKeyboard()
        {
            InputMethodManager inputMethodService = Activity?.GetSystemService(Context.InputMethodService) as InputMethodManager;
            if (inputMethodService != null)
            {
                if ((NotifyMeEmailTextEntry)?.WindowToken != null)
                {
                    inputMethodService?.HideSoftInputFromWindow(NotifyMeEmailTextEntry?.WindowToken, 0);
                }
            }
        }

        /// <summary>
        /// Updates the favourite flag for a colour with no option chosen. A null colour is skipped.
        /// </summary>
        public void CheckIfFavouriteWithNoOption(CustomColor color)
        {
            if (color != null)
            {
                IoCContainer.Current.Resolve<FavouritesDataContext>()?.UpdateFavouritePropertyWhenNoOption(color);
            }
        }

        public void CheckFavouritesForAllOptions()
        {
            if (ViewModel != null)
            {
                IoCContainer.Current.Resolve<FavouritesDataContext>()?.UpdateFavouritePropertyForPDP(ViewModel);
            }
        }

        /// <summary>
        /// Visibility follows the view model's ShouldShowAddToBagButton flag alone.
        /// </summary>
        private void ShowAddToBagButton()
        {
            addToBagButton.Visibility = ViewModel.ShouldShowAddToBagButton ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Shows the personalisation area when the view model asks for it. On Android 9 (API 28)
        /// the item details are published in a portal-launch message instead, the section flag is
        /// cleared and the add-to-bag button is shown. On other versions a
        /// PersonalisedItemFragment, initialised from the view model, replaces the section's
        /// content.
        /// </summary>
        private void ShowEditSection()
        {
            personalisedItemMainLayout.Visibility = ViewModel.ShouldShowNonLivePersonalisationSection ? ViewStates.Visible : ViewStates.Gone;

            if (ViewModel.ShouldShowNonLivePersonalisationSection)
            {
                if (Build.VERSION.SdkInt == BuildVersionCodes.P)
                {
                    MessageHub.Current.PublishAsync(new LaunchPersonalisationPortalMessage()
                    {
                        ItemNumber = ViewModel.ClearanceItemInfoItem != null ? ViewModel.ClearanceItemInfoItem.ItemNumber : ViewModel.ActiveCustomColor?.ItemNumber ?? ViewModel.LeadStyle.Target,
                        OptionNumber = ViewModel.ActiveOption?.OptionNumber,
                        Chain = ViewModel.LeadStyle.Chain,
                        IsPersonalised = ViewModel.LeadStyle.Personalisation,
                        PersonalisedGiftTheme = ViewModel.LeadStyle.PersonalisedGiftTheme,
                        DDFulfiller = ViewModel.ActiveCustomColor?.DDFulfiller,
                        ItemPrice = ViewModel.ActiveOption?.Price,
                        ItemDescription = ViewModel.LeadStyle.Name,
                        FulfilmentType = ViewModel.LeadStyle.FulfilmentType
                    });

                    ViewModel.ShouldShowNonLivePersonalisationSection = false;
                    ViewModel.ShouldShowAddToBagButton = true;
                    ShowAddToBagButton();
                    return;
                }

                PersonalisedItemFragment pif = new PersonalisedItemFragment(this);
                pif.ViewModel.Init(ViewModel.PersonalisedItem);
                Activity.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.personalise_item_main_layout, pif).Commit();
                personalisedItemMainLayout.Visibility = ViewStates.Visible;
            }
            else
            {
                personalisedItemMainLayout.Visibility = ViewStates.Gone;
            }

        }

        /// <summary>
        /// Sets the text of the add to bag button
        /// If property AddToBagButtonText has an Opening parenthesis then in light font weight
        /// </summary>
        private void SetAddToBagTextButton()
        {
            // Everything from the first "(" to the end is drawn in the light custom font. For
            // example, in "Add to bag (x)" the "(" is at index 11, so characters 11 to 14 are
            // light. Text without "(" is set as it is, and nothing happens while the fragment has
            // no Context.
            var context = Context;
            if (context != null)
            {
                var propertyValue = ViewModel?.AddToBagButtonText ?? String.Empty;
                if (propertyValue.Contains("("))
                {

                    var firstOpeningIndex = propertyValue.IndexOf('(');
                    var span = new SpannableString(propertyValue);
                    span.SetSpan(new TypefaceSpanWithCustomFont("Fonts/AzoSans-Light.otf", context.Assets), firstOpeningIndex, propertyValue.Length, SpanTypes.ExclusiveExclusive);
                    addToBagButton.SetText(span, TextView.BufferType.Spannable);
                }
                else
                {
                    addToBagButton.Text = ViewModel?.AddToBagButtonText;
                }

            }
        }

        /// <summary>
        /// Lets the view model record the non-live personalised item, clears the loading state,
        /// then re-evaluates the add-to-bag button and the personalisation section from the updated
        /// flags.
        /// </summary>
        public void AddedToBag()
        {
            ViewModel.AddedNonLivePersonalisedItemToBag();
            AddToBagComplete();
            ShowAddToBagButton();
            ShowEditSection();
        }

        /// <summary>
        /// Each value falls back in order and ends at "Blank". For example, the item number comes
        /// from the active colour, then the lead style's target, then "Blank". The price prefers
        /// the chosen option over the lead style and also feeds the customer profile entry.
        /// </summary>
        private void LastItemViewedLocalyticsTracking()
        {
            IDictionary<string, string> trackData = new Dictionary<string, string>();
            trackData.Add("Item Number", ViewModel.ActiveCustomColor?.ItemNumber ?? ViewModel.LeadStyle?.Target ?? "Blank");
            trackData.Add("Item Price", ViewModel?.ActiveOption?.Price ?? ViewModel?.LeadStyle?.Price ?? "Blank");
            trackData.Add("Item Description", ViewModel?.LeadStyle?.Description ?? "Blank");

            IoCContainer.Current.Resolve<IAnalyticsService>().TagEvent("product_page_category", "LastItemViewedEvent", trackData);
            Analytics.AddCustomerProfile("LastItemViewedEvent", ViewModel?.ActiveOption?.Price ?? ViewModel?.LeadStyle?.Price ?? "Blank");
        }
    }
}
