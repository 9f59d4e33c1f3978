/*
 * Shows one product page whose data lives in the shared SBCDataContext.Current, not in the
 * fragment. OnCreateView looks up the views, builds the further-info list with a
 * size-and-description header, and puts a centred loading spinner over the page. OnResume
 * subscribes to content and session property changes and attaches click listeners; OnPause removes
 * both, so events reach the fragment only while it is resumed. Every change of Content fills the
 * page through LoadUIComponents and SetSwatchImageView. Add-to-bag and order-swatch taps set a
 * spinner flag, and LaunchConfirmationPopUp clears it and shows a popover once the session reports
 * the bag update has finished.
 */
using System;
using Android.OS;
using Android.Views;
using NorviVio.Fragments;
using NGraphics;
using NorviVio.Activities;
using Android.Widget;
using System.Linq;
using NorviVio.Helpers;
using Android.Net;
using Android.Text;
using TelmeZo.Messages;
using System.Collections.Generic;
using NorviVio.Platform.Interfaces;
using NorviVio.Adapters.SofasBedsChairs;
using System.ComponentModel;
using Android.Content;
using TelmeZo;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using Android.Graphics;
using TotalPlatformCommon.Shared.Enumerations;
using NorviVio.Adapters.ProductPage;
using Android.Content.Res;
using AndroidX.ViewPager.Widget;
using AndroidX.Fragment.App;
using AndroidX.Core.Graphics.Drawable;
using AndroidX.Transitions;
using NorviVio.Fragments.ProductPage;
using TotalPlatformCommon.Shared.Helpers;
using static TelmeZo.Constants;
using NorviVio.Platform.Enumerations;
using AndroidX.ConstraintLayout.Widget;
using NorviVio.Platform.Controls;
using Bumptech.Glide;
using Android.Support.V4.Media;
using AndroidX.Core.Widget;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TelmeZo.Enumerations;
using TotalPlatformCommon.Android.Providers.SupportProviders;

namespace NorviVio.Fragments.SofaBedChairs
{
    /// <summary>
    /// Handles its own list row taps and view clicks: OnItemClick and OnClick pick the action by
    /// the Id of the list or view that raised the event.
    /// </summary>
    public class SBCProductPageFragment : BaseViewModelFragment<SBCProductPageViewModel>, AdapterView.IOnItemClickListener, View.IOnClickListener
    {
        protected override int LayoutResource => Resource.Layout.sbc_product_page_layout;
        /// <summary>
        /// Asks the base fragment to reattach this instance on rotation, so its fields and its
        /// subscriptions to the data context stay in place across the change.
        /// </summary>
        public override bool ShouldReattachOnRotate => true;
        /// <summary>
        /// Resolved once in the constructor and used for the accordion-open events sent from
        /// OnItemClick and OnClick.
        /// </summary>
        private readonly TotalPlatformCommon.Shared.Providers.Interfaces.IAnalyticsService _analyticsProvider;

        /// <summary>
        /// The constructor hides the primary navigation and sets the slide animations used when the
        /// fragment enters and exits.
        /// </summary>
        public SBCProductPageFragment() : base()
        {
            HidePrimaryNavigation = true;
            AnimationResource = Resource.Animation.slidedown;
            ExitAnimationResource = Resource.Animation.slideup;
            _analyticsProvider = TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<TotalPlatformCommon.Shared.Providers.Interfaces.IAnalyticsService>();
        }

        /// <summary>
        /// The two flags keep add-to-bag and order-swatch apart: OnClick starts one only while the
        /// other is false, and LaunchConfirmationPopUp clears whichever is set and shows the
        /// matching popover.
        /// </summary>
        private bool OrderSwatchSpinnerVisible = false;
        private bool AddToBagSpinnerVisible = false;

        ImageView topStickyBannerImageView;
        NestedScrollView nestedScrollView;

        ConstraintLayout SBCProductPageConstraintLayout;
        ViewPager ImagePager;
        ProductPageImagePagerAdapter ImagePagerAdapter;
        LinearLayout ImagePagerIndicator;

        TextView ProductTitleTextView;
        TextView ProductPriceTextView;

        TextView ProductDescriptionTextView;
        TextView ProductDeliveryTimeTextView;

        TextView ProductItemCodeTextView;
        TextView AddToBagCTA;

        TextView shareTextView;

        /// <summary>
        /// True while the size-and-description header is expanded. OnClick reads it to choose
        /// between collapse and expand, and OnConfigurationChanged resets it to false.
        /// </summary>
        private bool SizeAndDescriptionVisible;
        private ImageView ChevronImageView;
        private ConstraintLayout InformationConstraintLayout;
        private TextViewWithCustomFont HeightLabelTextView;
        private TextViewWithCustomFont WidthLabelTextView;
        private TextViewWithCustomFont DepthLabelTextView;
        private TextViewWithCustomFont DimensionsTextView;

        private TextViewWithCustomFont HeightTextView;
        private TextViewWithCustomFont WidthTextView;
        private TextViewWithCustomFont DepthTextView;

        private TextViewWithCustomFont SizeAndDescriptionTextView;
        private ImageView SizeAndDescriptionImageView;
        private TextViewWithCustomFont SbcSizeAndDescriptionTitleTextView;
        private View SBCContainerView;
        private ListView OptionsPaneListView;
        private ListView FurtherInfoPaneListView;
        /// <summary>
        /// Created once with an empty list and bound to the further-info list before the header is
        /// added. CreateFurtherInfoOptionsPaneAdapter then refills this same instance and never
        /// swaps it for a new one.
        /// </summary>
        private TextIconListViewAdapter furtherInfoAdapter;

        bool FromPause = false;
        /// <summary>
        /// Stays false until the first Content change arrives in SBCContentUpdated. From then on,
        /// OnResume reloads content from the current URL before it fills the page.
        /// </summary>
        bool InitLoadComplete { get; set; }
        /// <summary>
        /// Index of the pager dot currently drawn dark. BuildPagerIndicators resets it to 0, and it
        /// is passed as the start image when the zoom view opens.
        /// </summary>
        int ActiveIndicator = 0;
        /// <summary>
        /// Stays null until a content load has more than one image, so ImagePager_PageScrolled does
        /// nothing before that.
        /// </summary>
        ImageView[] Indicators;

        ImageView FavouriteIconImageView;
        ImageView ShareIconImageView;

        ImageView SwatchImageViewAsync;
        TextViewWithCustomFont OrderSwatchTextView;
        ImageView SwatchMessageImageView;

        ConstraintLayout OrderSwatchView;

        View ShareContainer;
        /// <summary>
        /// Set only when the host activity is the start phone activity; otherwise it is null, and
        /// the toolbar calls below are skipped through the null checks.
        /// </summary>
        NorviVio.Activities.Start.StartPhoneActivity parentAc;

        /// <summary>
        /// Rebuilt in LaunchConfirmationPopUp each time the shopping bag view model can be found;
        /// if it cannot, the last helper is kept, which may still be null.
        /// </summary>
        Helpers.AddToBagPopoverHelper popoverHelper;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            parentAc = Activity as NorviVio.Activities.Start.StartPhoneActivity;

            // Toolbar scrolling is switched on only when the host activity has the expected type.
            if (parentAc != null)
                parentAc.ToggleToolbarScrolling(true);

            // Find UI elements
            topStickyBannerImageView = view.FindViewById<ImageView>(Resource.Id.topStickyBanner);

            nestedScrollView = view.FindViewById<NestedScrollView>(Resource.Id.sbc_product_page_layout_NestedScrollView_);
            nestedScrollView.SmoothScrollingEnabled = true;

            SBCProductPageConstraintLayout = view.FindViewById<ConstraintLayout>(Resource.Id.sbc_product_page_container);

            ImagePager = view.FindViewById<ViewPager>(Resource.Id.sbc_product_page_image_pager);

            // Keeps up to 20 image pages on each side of the current one alive, so swiping through
            // the product images does not rebuild them.
            ImagePager.OffscreenPageLimit = 20;
            ImagePagerIndicator = view.FindViewById<LinearLayout>(Resource.Id.sbc_product_page_image_pager_indicator);

            ProductTitleTextView = view.FindViewById<TextView>(Resource.Id.sbc_product_page_TextView_title);
            ProductPriceTextView = view.FindViewById<TextView>(Resource.Id.sbc_product_page_TextView_price);

            ProductDescriptionTextView = view.FindViewById<TextView>(Resource.Id.sbc_product_page_TextView_description);
            ProductDeliveryTimeTextView = view.FindViewById<TextView>(Resource.Id.sbc_product_page_item_delivery_time);

            ProductItemCodeTextView = view.FindViewById<TextView>(Resource.Id.sbc_product_page_TextView_code);
            AddToBagCTA = view.FindViewById<TextView>(Resource.Id.sbc_product_page_addToBagTextView);

            OptionsPaneListView = view.FindViewById<ListView>(Resource.Id.sbc_product_page_options_listView);

            FurtherInfoPaneListView = view.FindViewById<ListView>(Resource.Id.sbc_product_page_further_info_listView);

            // Inflated against the list so it gets list layout parameters, but with attach set to
            // false, because the header is added with AddHeaderView below.
            SBCContainerView = LayoutInflater.Inflate(Resource.Layout.sbc_product_page_header_view, FurtherInfoPaneListView, false);

            // The header's child views must be looked up here, before LoadUIComponents fills them.
            SetupViewReferencesForHeaderView(SBCContainerView);

            furtherInfoAdapter = new TextIconListViewAdapter(Context, new List<IListViewItem>());

            FurtherInfoPaneListView.Adapter = furtherInfoAdapter;
            // The header is added with isSelectable false. It still counts as position 0 in click
            // positions, which is why OnItemClick subtracts HeaderViewsCount.
            FurtherInfoPaneListView.AddHeaderView(SBCContainerView, null, false);
            FavouriteIconImageView = view.FindViewById<ImageView>(Resource.Id.sbc_product_pageFavouriteOutlineIcon_);
            ShareIconImageView = view.FindViewById<ImageView>(Resource.Id.sbc_product_pageShareIcon);
            shareTextView = view.FindViewById<TextView>(Resource.Id.sbc_product_pageShareIdeasTextView_);
            SwatchImageViewAsync = view.FindViewById<ImageView>(Resource.Id.sbc_product_pageOrderSwatchImageView_);
            OrderSwatchTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.sbc_product_page_OrderSwatchTextView);
            SwatchMessageImageView = view.FindViewById<ImageView>(Resource.Id.sbc_product_pageOrderSwatchTandCImageView_);

            OrderSwatchView = view.FindViewById<ConstraintLayout>(Resource.Id.sbc_product_page_OrderSwatchView);

            ShareContainer = view.FindViewById<View>(Resource.Id.sbc_product_pageShareIdeasView);

            // Translate replaces the view's text with its localised form; the header labels are
            // treated the same way in SetupViewReferencesForHeaderView.
            shareTextView.Translate();

            SetupSocialPaneViews();

            // The spinner stays until SBCContentUpdated sees a Content change and removes it.
            SBCProductPageConstraintLayout.AddWelvalinLoadingSpinnerInCentre();

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Each subscription here is removed in OnPause, so the handlers are attached at most
            // once while the fragment is visible.
            SBCDataContext.Current.PropertyChanged += SBCContentUpdated;

            ClientSession.Current.CurrentSession.PropertyChanged += LaunchConfirmationPopUp;

            // Runs on returning to the page after the first load. It clears the availability and
            // sort filters so the reload uses only the current URL.
            if (InitLoadComplete)
            {
                SBCDataContext.Current.Content.AvailabilityFilterUrl = null;
                SBCDataContext.Current.Content.SortFilterUrl = null;
                // OnResume is async void, so the lines below, including attaching the click
                // listeners, run only after this reload finishes. Meanwhile the Content change
                // from the reload can already refill the page through SBCContentUpdated.
                await SBCDataContext.Current.UpdateContentWithURL(SBCDataContext.Current?.Content?.CurrentUrl, null, null);
            }

            // On the first visit Content may still be null. In that case the page is filled later,
            // when SBCContentUpdated sees Content change.
            if (SBCDataContext.Current.Content != null)
            {
                LoadUIComponents();

                SetSwatchImageView();
            }

            // Both list views share this fragment as their listener; OnItemClick tells them apart
            // by parent.Id.
            OptionsPaneListView.OnItemClickListener = this;

            AddToBagCTA.SetOnClickListener(this);
            FurtherInfoPaneListView.OnItemClickListener = this;

            // Show "Browse Only" message when CheckOut feature is flagged off
            if (ClientSession.Current.FeatureIncluded("CheckOut"))
            {
                topStickyBannerImageView.Visibility = ViewStates.Gone;
            }
            else
            {
                var glideRequestListener = new GenericGlideRequestListener();
                // The success callback does nothing; Glide itself places the loaded image into the
                // banner view.
                glideRequestListener.SuccesAction = new Action( () => { });
                Glide.With(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity)
                 .Load("https://cdn.shop.example/Common/Items/Default/Default/apps/BrowseOnly.png")
                 .Listener(glideRequestListener)
                 .Into(topStickyBannerImageView);
            }
        }
        public override void OnPause()
        {
            base.OnPause();

            // This flag is set here; no other code shown reads it.
            FromPause = true;

            // These unsubscribes mirror the ones in OnResume. Without them a paused fragment would
            // keep reacting to content and bag changes.
            SBCDataContext.Current.PropertyChanged -= SBCContentUpdated;
            ClientSession.Current.CurrentSession.PropertyChanged -= LaunchConfirmationPopUp;

            OptionsPaneListView.OnItemClickListener = null;
            AddToBagCTA.SetOnClickListener(null);
            FurtherInfoPaneListView.OnItemClickListener = null;
        }

        public override void OnStop()
        {
            base.OnStop();

            // The toolbar title is cleared only when the host activity is the start phone
            // activity.
            parentAc?.RemoveToolbarTitleText();
        }

        /// <summary>
        /// Reacts only to changes of the Content property; all other property names are ignored.
        /// </summary>
        public void SBCContentUpdated(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Content")
            {
                // The product view is tracked only for the first content load, before
                // InitLoadComplete becomes true. Later reloads on resume are not tracked again.
                if (!InitLoadComplete)
                {
                    SBCDataContext.Current.TrackViewPDP();
                }

                InitLoadComplete = true;
                LoadUIComponents();
                SetSwatchImageView();

                // This removes the spinner added in OnCreateView once content is shown.
                SBCProductPageConstraintLayout.RemoveWelvalinLoadingSpinner();
            }
        }

        /// <summary>
        /// Acts only when the BagUpdateInProgress property has changed and is now false, meaning a
        /// bag or swatch request has completed.
        /// </summary>
        private void LaunchConfirmationPopUp(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ClientSession.Current.CurrentSession.BagUpdateInProgress) && !ClientSession.Current.CurrentSession.BagUpdateInProgress)
            {
                var parentActivity = Activity as NorviVio.Activities.Start.StartPhoneActivity;

                // The popover helper needs the shopping bag fragment's view model, reached through
                // the host activity.
                if (parentActivity?.shoppingBagPhoneFragment?.ViewModel != null)
                    popoverHelper = new Helpers.AddToBagPopoverHelper(this, parentActivity?.shoppingBagPhoneFragment?.ViewModel);

                // This branch finishes a swatch order: it removes the spinner from the swatch view
                // and shows the popover for the swatch item number and swatch option code.
                if (OrderSwatchSpinnerVisible)
                {
                    OrderSwatchSpinnerVisible = false;
                    OrderSwatchView.RemoveWelvalinLoadingSpinner();
                    popoverHelper?.ShowPopover(SBCDataContext.Current?.Content?.SelectedItem?.SwatchItemNumber.ToString(), SBCDataContext.Current?.Content?.SelectedItem?.SwatchOptionCode);
                }

                // This branch finishes an add to bag. UpdateAddToBagCTA restores the button text
                // that OnClick blanked; then the popover is shown for the item number and option
                // code.
                if (AddToBagSpinnerVisible)
                {
                    AddToBagSpinnerVisible = false;
                    UpdateAddToBagCTA();
                    SBCProductPageConstraintLayout.RemoveWelvalinLoadingSpinner();
                    popoverHelper?.ShowPopover(SBCDataContext.Current?.Content?.SelectedItem?.ItemNumber, SBCDataContext.Current?.Content?.SelectedItem?.OptionCode);
                }
            }
        }

        /// <summary>
        /// Used as the image adapter's ImgClickAction, so it gets every touch on an image and acts
        /// only on the finger-up action.
        /// </summary>
        void ImagePager_PageSelected(object sender, View.TouchEventArgs ev)
        {
            if (ev.Event.Action == MotionEventActions.Up)
            {
                // Analytics tag
                System.Collections.Generic.IDictionary<string, string> specialParams = new Dictionary<string, string>();
                specialParams.Add("State", "Opened by User");
                // The analytics product ID is the item number with dashes added, or a placeholder
                // string when that returns null.
                var productCode = SBCDataContext.Current.Content.SelectedItem.ItemNumber.AddDashesInItemCode() ?? "No Product Code Found";
                specialParams.Add("ProductID", productCode);
                Analytics.TagEvent("SBC Product Page", "Initiated Image Zoom", specialParams);

                // The zoom fragment is added over the main content frame and pushed on the back
                // stack, so pressing back returns to this page.
                var trans = Activity.SupportFragmentManager.BeginTransaction();
                // Two URL lists are built from the same primary images, one per image type. They
                // are passed together with ActiveIndicator, so the zoom view opens on the image
                // the user was looking at.
                var bluffImageUrls = SBCDataContext.Current?.Content?.PrimaryImagery?.Select(img => ViewModel.ConstructImageUrl(img, ValidImageType.Custom)).ToList();
                var realImageUrls = SBCDataContext.Current?.Content?.PrimaryImagery?.Select(img => ViewModel.ConstructImageUrl(img, ValidImageType.Custom2)).ToList();
                var f = new ImageZoomFragment(bluffImageUrls, realImageUrls, ActiveIndicator, ProductTitleTextView.Text = SBCDataContext.Current.Content.StyleTitle, SBCDataContext.Current.Content.SelectedItem.ItemNumber, true);

                trans.Add(Resource.Id.start_page_content_frame, f, "ProductImageZoomFragment");
                trans.AddToBackStack("ProductImageZoomFragment");
                trans.Commit();
            }
        }

        /// <summary>
        /// Moves the dark dot to the pager position. For example, scrolling from image 0 to image 2
        /// turns dot 0 light, dot 2 dark, and sets ActiveIndicator to 2.
        /// </summary>
        void ImagePager_PageScrolled(object sender, ViewPager.PageScrolledEventArgs e)
        {
            if (Indicators != null)
            {
                Indicators[ActiveIndicator].SetImageDrawable(AndroidX.Core.Content.ContextCompat.GetDrawable(Context, Resource.Drawable.indicator_light));
                Indicators[e.Position].SetImageDrawable(AndroidX.Core.Content.ContextCompat.GetDrawable(Context, Resource.Drawable.indicator_dark));
                ActiveIndicator = e.Position;
            }
        }

        /// <summary>
        /// The header's expanded state is reset to false on a configuration change, so the next
        /// chevron tap expands it.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            SizeAndDescriptionVisible = false;
        }

        private void SetupSocialPaneViews()
        {
            // Both icons are rendered from SVG at 24 by 24 dp and drawn from the resulting bitmap.
            var image = TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<ISvgProvider>()
                    .GetSvgImage("FavouriteOutlineBlack", 24, 24, UnitType.Dp);

            FavouriteIconImageView.SetImageBitmap((image as BitmapImage).Bitmap);

            var image2 = TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<ISvgProvider>()
                   .GetSvgImage("ShareIcon", 24, 24, UnitType.Dp);

            ShareIconImageView.SetImageBitmap((image2 as BitmapImage).Bitmap);

            // The part of the translated text between the ** markers is drawn in the named font
            // and recoloured to opaque black; the rest keeps the view's font.
            OrderSwatchTextView.SetCustomFontforSubString("**", new FontPropertiesObject
            {
                Text = "Order this swatch for **FREE**".Translate(),
                FontName = "Fonts/AzoSans-Medium.otf",
                Context = Context,
                ChangeColour = true,
                ColorA = 255,
                ColorR = 0,
                ColorB = 0,
                ColorG = 0
            });

            // Both the swatch view and the share container click through OnClick.
            OrderSwatchView.SetOnClickListener(this);

            ShareContainer.SetOnClickListener(this);
        }

        /// <summary>
        /// Looks up the child views of the size-and-description header, which sits outside the
        /// fragment's own layout. It translates the static labels and routes taps on the title and
        /// the chevron to the same expand or collapse case in OnClick.
        /// </summary>
        private void SetupViewReferencesForHeaderView(View sbcContainerView)
        {
           
            InformationConstraintLayout = sbcContainerView.FindViewById<ConstraintLayout>(Resource.Id.sbc_further_info_pane_header_sizeAndDescription_holder);
            ChevronImageView = sbcContainerView.FindViewById<ImageView>(Resource.Id.sbc_further_info_pane_header_chevron);

            DimensionsTextView = sbcContainerView.FindViewById<TextViewWithCustomFont>(Resource.Id.sbc_further_info_pane_header_dimensionsTextView);

            HeightLabelTextView = sbcContainerView.FindViewById<TextViewWithCustomFont>(Resource.Id.sbc_further_info_pane_header_heightTextView);
            WidthLabelTextView = sbcContainerView.FindViewById<TextViewWithCustomFont>(Resource.Id.sbc_further_info_pane_header_widthTextView);
            DepthLabelTextView = sbcContainerView.FindViewById<TextViewWithCustomFont>(Resource.Id.sbc_further_info_pane_header_depthTextView);

            HeightTextView = sbcContainerView.FindViewById<TextViewWithCustomFont>(Resource.Id.sbc_further_info_pane_header_heightTextViewValue);
            WidthTextView = sbcContainerView.FindViewById<TextViewWithCustomFont>(Resource.Id.sbc_further_info_pane_header_widthTextViewValue);
            DepthTextView = sbcContainerView.FindViewById<TextViewWithCustomFont>(Resource.Id.sbc_further_info_pane_header_depthTextViewValue);

            SizeAndDescriptionTextView = sbcContainerView.FindViewById<TextViewWithCustomFont>(Resource.Id.sbc_further_info_pane_header_sizeAndDescriptionTextView);

            SizeAndDescriptionImageView = sbcContainerView.FindViewById<ImageView>(Resource.Id.sbc_further_info_pane_header_sizeAndDescriptionImageView);

            SbcSizeAndDescriptionTitleTextView = sbcContainerView.FindViewById<TextViewWithCustomFont>(Resource.Id.sbc_further_info_pane_header_sizeAndDescriptionTitleTextView);

            DimensionsTextView.Translate();
            HeightLabelTextView.Translate();
            WidthLabelTextView.Translate();
            DepthLabelTextView.Translate();
            SizeAndDescriptionTextView.Translate();
            SbcSizeAndDescriptionTitleTextView?.SetOnClickListener(this);
            ChevronImageView?.SetOnClickListener(this);
        }

        private void CreateOptionsPaneAdapter()
        {
            var optionItems = new List<IListViewItem>();

            // Adds one option row per DisplayOptions entry. A new adapter is set each time, so the
            // option list matches the latest content.
            SBCDataContext.Current.Content.DisplayOptions.ForEach(furtherOptionStr => optionItems.Add(new SBCOptionItem(furtherOptionStr)));

            OptionsPaneListView.Adapter = new TextIconListViewAdapter(Context, optionItems);
        }

        private void CreateFurtherInfoOptionsPaneAdapter()
        {
            // Fills the header's dimension values before the list rows are refreshed.
            UpdateSizeAndDescriptionHeaderView();
            var furtherOptionItems = new List<IListViewItem>();

            SBCDataContext.Current.Content.DisplayContentPages.ForEach(furtherOptionStr => furtherOptionItems.Add(new SBCOptionItem(furtherOptionStr)));

            // Clearing the shared adapter and adding all rows again keeps the header attached.
            // NotifyDataSetChanged then redraws the list.
            furtherInfoAdapter.Clear();
            furtherInfoAdapter.AddAll(furtherOptionItems);
            furtherInfoAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// Rebuilds the row of page dots from the current image adapter's count, with the first dot
        /// dark. Margins are 8 pixels left and right. With zero or one image no dots are drawn.
        /// </summary>
        protected void BuildPagerIndicators()
        {
            ImagePagerIndicator.RemoveAllViews();

            ActiveIndicator = 0;

            LinearLayout.LayoutParams indicatorLayoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
            indicatorLayoutParams.SetMargins(8, 0, 8, 0);

            int indicatorCount = ImagePagerAdapter.Count;

            if (indicatorCount > 1)
            {
                Indicators = new ImageView[indicatorCount];

                for (int i = 0; i < Indicators.Length; i++)
                {
                    ImageView indicator = new ImageView(Context);

                    if (i > 0)
                        indicator.SetImageDrawable(AndroidX.Core.Content.ContextCompat.GetDrawable(Context, Resource.Drawable.indicator_light));
                    else
                        indicator.SetImageDrawable(AndroidX.Core.Content.ContextCompat.GetDrawable(Context, Resource.Drawable.indicator_dark));

                    Indicators[i] = indicator;

                    ImagePagerIndicator.AddView(indicator, indicatorLayoutParams);
                }
            }
        }

        /// <summary>
        /// Fills every part of the page from the current content, and runs on each Content change
        /// and on resume. An ArgumentException anywhere in this process closes the page through
        /// OnBackPressed instead of leaving it half filled.
        /// </summary>
        protected void LoadUIComponents()
        {
            try
            {
                // The screen orientation is passed so the adapter can lay out the images for it,
                // and image touches go to ImagePager_PageSelected.
                ImagePagerAdapter = new ProductPageImagePagerAdapter(Context, SBCDataContext.Current?.Content?.PrimaryImagery, Activity.Resources.Configuration.Orientation, true)
                {
                    ImgClickAction = ImagePager_PageSelected
                };

                ImagePager.Adapter = ImagePagerAdapter;

                // A new PageScrolled handler is attached on each call to this method.
                ImagePager.PageScrolled += (object sender, ViewPager.PageScrolledEventArgs e) => ImagePager_PageScrolled(sender, e);

                BuildPagerIndicators();

                ProductTitleTextView.Text = SBCDataContext.Current.Content.StyleTitle;
                ProductDescriptionTextView.Text = SBCDataContext.Current.Content.SelectedItem.Size;

                // The displayed price is the session currency symbol followed by the item's Price
                // as text.
                ProductPriceTextView.Text = ClientSession.Current.ContentConfig.Currency.Symbol + SBCDataContext.Current.Content.SelectedItem.Price.ToString();
                // The delivery text is the translated word "in", then a space, then the item's
                // delivery description.
                ProductDeliveryTimeTextView.Text = "in".Translate() + " " + SBCDataContext.Current.Content.SelectedItem.DeliveryDesc;
                ProductItemCodeTextView.Text = SBCDataContext.Current.Content.SelectedItem.ItemNumber.AddDashesInItemCode();

                UpdateAddToBagCTA();

                CreateOptionsPaneAdapter();
                CreateFurtherInfoOptionsPaneAdapter();
            }
            catch (ArgumentException)
            {
                Activity?.OnBackPressed();
            }
        }
        /// <summary>
        /// Builds the button label from the price. For example, with symbol "£" and a price
        /// rendered as "499 - 899", the text "£499 - 899" becomes "£499-899". The label is then the
        /// translated "ADD TO BAG" followed by " **(£499-899)**", with the part inside the markers
        /// drawn in the named font.
        /// </summary>
        private void UpdateAddToBagCTA()
        {
            var addToBagPriceString = ClientSession.Current.ContentConfig.Currency.Symbol + SBCDataContext.Current.Content.SelectedItem.Price.ToString();
            addToBagPriceString = addToBagPriceString.Replace(" - ", "-");
            string addToBagTitle = "ADD TO BAG".Translate() + " **(" + addToBagPriceString + ")**";

            // The label is set through the activity's UI thread, because this method is also
            // called from the session change handler.
            parentAc.RunOnUiThread(() => {
                AddToBagCTA?.SetCustomFontforSubString("**", new FontPropertiesObject
                {
                    Text = addToBagTitle,
                    Context = Context,
                    FontName = "Fonts/AzoSans-Light.otf"
                });
            });

            // Without the CheckOut feature, both buying actions are disabled and dimmed to half
            // opacity. With it, both are enabled at full opacity.
            if (ClientSession.Current.FeatureIncluded("CheckOut"))
            {
                AddToBagCTA.Enabled = true;
                AddToBagCTA.Alpha = 1;

                OrderSwatchView.Enabled = true;
                OrderSwatchView.Alpha = 1;
            }
            else
            {
                AddToBagCTA.Enabled = false;
                AddToBagCTA.Alpha = 0.5f;
                OrderSwatchView.Enabled = false;
                OrderSwatchView.Alpha = 0.5f;
            }

        }

        /// <summary>
        /// Fills the expandable header. Each dimension is written with "cm" after it; a missing
        /// value shows as just "cm", and a missing description shows as empty text. The dimensions
        /// drawing is loaded with Glide from the content properties.
        /// </summary>
        private void UpdateSizeAndDescriptionHeaderView()
        {
            HeightTextView.Text = $"{SBCDataContext.Current?.Content?.SelectedItem?.Height}cm" ?? "Not found";
            WidthTextView.Text = $"{SBCDataContext.Current?.Content?.SelectedItem?.Width}cm" ?? "Not found";
            DepthTextView.Text = $"{SBCDataContext.Current?.Content?.SelectedItem?.Depth}cm" ?? "Not found";
            SizeAndDescriptionTextView.Text = SBCDataContext.Current?.Content?.SelectedItem?.Description ?? "";

            Glide.With(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity)
                 .Load(SBCDataContext.Current.Content?.Properties?.fileSofaDimensions)
                 .Into(SizeAndDescriptionImageView);
        }

        /// <summary>
        /// The swatch thumbnail comes from the item imagery entry keyed "SideTabSwatchImage", or an
        /// empty string when there is none. The multibuy image from the content properties goes
        /// into the swatch message view.
        /// </summary>
        private void SetSwatchImageView()
        {
            var item = SBCDataContext.Current?.Content?.ItemImagery.Find(x => x.Key == "SideTabSwatchImage");
            var swatchImage = item?.ImageThumb ?? "";

            Glide.With(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity)
                 .Load(swatchImage)
                 .Into(SwatchImageViewAsync);

            var multibuy = SBCDataContext.Current?.Content?.Properties?.fileMultiBuy;

            Glide.With(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity)
                 .Load(multibuy)
                 .Into(SwatchMessageImageView);
        }

        /// <summary>
        /// Tap positions in the further-info list include the header. For example, with one header
        /// view, tapping position 3 selects content page 2, and a position past the end gives null.
        /// Option list positions are used as they are.
        /// </summary>
        public void OnItemClick(AdapterView parent, View view, int position, long id)
        {
            switch (parent.Id)
            {
                case Resource.Id.sbc_product_page_further_info_listView:
                    var oSBCInfoPages = SBCDataContext.Current.Content.ContentPages.ElementAtOrDefault(position-FurtherInfoPaneListView.HeaderViewsCount);
                    // Publishing the selected page leaves it to subscribers of the message hub to
                    // show it.
                    MessageHub.Current.Publish(new SBCFurtherOptionSelectedMessage
                    {
                        SelectedPage = oSBCInfoPages
                    });

                    _analyticsProvider.SendEventToFirebase("sofa", "pdp_sofa_accordion_open", oSBCInfoPages.PageTitle);
                    break;
                case Resource.Id.sbc_product_page_options_listView:
                    // The chosen option index is stored on the data context first, then announced
                    // through the message hub.
                    SBCDataContext.Current.SelectedOptionIndex = position;
                    MessageHub.Current.Publish(new SBCOptionSelectedMessage(position));
                    break;
            }
        }

        public void OnClick(View v)
        {
            switch (v.Id)
            {
                case Resource.Id.sbc_product_page_addToBagTextView:
                    // Add to bag starts only while no swatch order is pending. The button text is
                    // blanked so the white spinner can sit in its centre; LaunchConfirmationPopUp
                    // restores the text afterwards.
                    if (!OrderSwatchSpinnerVisible)
                    {
                        AddToBagSpinnerVisible = true;
                        AddToBagCTA.Text = "";
                        SBCProductPageConstraintLayout.AddWelvalinLoadingSpinnerConstrainToCenterOf(AddToBagCTA, WelvalinLoadingSpinnerType.White);
                        SBCDataContext.Current.AddToBag();
                    }

                    break;

                case Resource.Id.sbc_further_info_pane_header_chevron:
                case Resource.Id.sbc_further_info_pane_header_sizeAndDescriptionTitleTextView:
                    var oTransition = new AutoTransition();

                    // Collapsing rotates the chevron back and shrinks the header to a fixed 54 dp,
                    // animating the whole list. Expanding rotates it by -180 degrees and lets the
                    // header wrap its content, animating only the header. The two directions use
                    // different animation durations.
                    if (SizeAndDescriptionVisible)
                    {
                        ChevronImageView.Animate().Rotation(0).SetDuration(Resources.GetInteger(Resource.Integer.startpage_flavor_background_anim_duration)).Start();
                        oTransition.SetDuration(Resources.GetInteger(Resource.Integer.startpage_flavor_background_anim_duration));
                        TransitionManager.BeginDelayedTransition(FurtherInfoPaneListView, oTransition);
                        var pixelConverter = TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
                        InformationConstraintLayout.LayoutParameters = new ConstraintLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, pixelConverter.GetPixelFromDips(54));
                        SizeAndDescriptionVisible = false;
                    }
                    else
                    {
                        ChevronImageView.Animate().Rotation(-180).SetDuration(Resources.GetInteger(Resource.Integer.startpage_flavor_background_anim_duration_fast)).Start();
                        oTransition.SetDuration(Resources.GetInteger(Resource.Integer.startpage_flavor_background_anim_duration_fast));
                        TransitionManager.BeginDelayedTransition(InformationConstraintLayout, oTransition);
                        InformationConstraintLayout.LayoutParameters = new ConstraintLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                        SizeAndDescriptionVisible = true;

                        //SAE-545
                        _analyticsProvider.SendEventToFirebase("sofa", "pdp_sofa_accordion_open", SbcSizeAndDescriptionTitleTextView.Text);
                    }

                    break;

                // A swatch order starts only while no add-to-bag is pending; its spinner is drawn
                // inside the swatch view.
                case Resource.Id.sbc_product_page_OrderSwatchView:
                    if (!AddToBagSpinnerVisible)
                    {
                        OrderSwatchSpinnerVisible = true;
                        OrderSwatchView.AddWelvalinLoadingSpinnerInCentre(WelvalinLoadingSpinnerType.Default, false, 0f, Resource.Color.white, 0f, 0f, false);
                        SBCDataContext.Current.OrderSwatch();
                    }

                    break;

                // Builds the share link from the current content URL. For example,
                // "shop/sofa-chairs/abc" becomes "shop/sofas-chairs/abc" and is then joined to the
                // web URL root with a "/". A missing item number or URL is replaced by an empty
                // string.
                case Resource.Id.sbc_product_pageShareIdeasView:
                    var itemNumber = SBCDataContext.Current?.Content?.SelectedItem?.ItemNumber;
                    if (itemNumber == null)
                    {
                        itemNumber = "";
                    }

                    var currentUrl = SBCDataContext.Current?.Content?.CurrentUrl ?? "";
                    var updatedUrl = currentUrl.Replace("/sofa-chairs", "/sofas-chairs");
                    var url = TelmeZo.Helpers.UrlHelper.WebUrlRoot + "/" + updatedUrl;
                    Analytics.TrackEvent("Sofas, Beds & Chairs", "Share Item", "Android");
                    TelmeZo.ViewModels.AppViewModelBase.ShareUrl(itemNumber, url);

                    break;
            }
        }
    }
}
