namespace NorviVio.Fragments.ProductPage
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using AndroidX.ConstraintLayout.Widget;
    using AndroidX.Core.Content;
    using AndroidX.Core.Widget;
    using AndroidX.Fragment.App;
    using AndroidX.RecyclerView.Widget;
    using AndroidX.ViewPager.Widget;
    using Android.Content;
    using Android.Content.Res;
    using Android.OS;
    using Android.Util;
    using Android.Views;
    using Android.Views.Accessibility;
    using Android.Views.Animations;
    using Android.Widget;
    using Bumptech.Glide;
    using NorviVio.Activities.Start;
    using NorviVio.Adapters.ProductPage;
    using NorviVio.Fragments.Monetate;
    using NorviVio.Fragments.ProductPage;
    using NorviVio.Helpers;
    using NorviVio.Platform.Controls;
    using TelmeZo;
    using TelmeZo.Extensions;
    using TelmeZo.Infrastructure;
    using TelmeZo.Models;
    using TelmeZo.ViewModels;
    using Plugin.CurrentActivity;
    using TinyMessenger;
    using TotalPlatformCommon.Android.Providers.SupportProviders;
    using TotalPlatformCommon.Shared;
    using TotalPlatformCommon.Shared.Enumerations;
    using TotalPlatformCommon.Shared.Messages;
    using TotalPlatformCommon.Shared.Messages.Favourites;
    using TotalPlatformCommon.Shared.Models;
    using TotalPlatformCommon.Shared.Providers.Interfaces;
    using TelmeZo.Enumerations;
    using TelmeZo.Messages;
    using Xamarin.Essentials;
    using Xamarin.Forms.Internals;
    using static Android.Widget.FrameLayout;
    using Orientation = Android.Widget.Orientation;

    #endregion

    /// <summary>
    /// The Product Page Fragment.
    /// </summary>
    public class ProductPageFragment : ProductPageBaseFragment, Animation.IAnimationListener, View.IOnClickListener
    {
        private ViewPager ImagePager;
        private LinearLayout ImagePagerIndicator;
        private TextView StyleWithTextView;
        private ImageView[] Indicators;
        private int ActiveIndicator;
        private WelvalinLoadingSpinnerViewGrey LoadingSpinner;
        private TinyMessageSubscriptionToken updateShoppingListMessageToken;
        private LinearLayout LegalwarningsContainer;
        private ImageView favouritePhoneImageView;
        private ImageView topStickyBannerImageView;
        private int swipeDirection;
        private int indexOfCurrentViewHolder;
        private int indexOfWelvalinViewHolder;
        private int indexOfWelvalinImage;
        private ImageView currentImageView;
        private ImageView welvalinImageView;
        private bool FromPause;
        private int currentPosition;
        private IAnalyticsService _analytics;

        private int _currentImagePagerScrollIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductPageFragment"/> class.
        /// </summary>
        public ProductPageFragment()
        {
        }
        /// <summary>
        /// Gets layout resource.
        /// </summary>
        protected override int LayoutResource
        {
            get
            {
                return Resource.Layout.ProductPageFragment;
            }
        }

        /// <summary>
        /// Load fragment.
        /// </summary>
        /// <param name="savedInstanceState">Instance.</param>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
        }

        /// <inheritdoc/>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Analytics.SendStartActionEventToMPulse("ProductPage");
            // A null container is passed to the base inflation.
            View view = base.OnCreateView(inflater, null, savedInstanceState);
            FindViewsByIds(view);

            // A limit of 20 keeps up to 20 pages on each side alive. This matters because
            // PageScrolled reads the adapter's Items by index and expects neighbouring views to
            // exist.
            this.ImagePager.OffscreenPageLimit = 20;
            this.ProductPageScrollView.SmoothScrollingEnabled = true;

            StyleWithTextView.Translate();
            IntellRecTextView.Translate();

            // The subscription token is kept only when the feature is on. OnStop unsubscribes only
            // when the token is non-null.
            if (ClientSession.Current.FeatureEnabled("Favourites") == true)
            {
                updateShoppingListMessageToken = MessageHub.Current.Subscribe<ShoppingListUpdatedMessage>(ShoppingListUpdatedFromFLP);
            }

            // The view is still returned on failure, so the error page can be drawn inside the
            // root layout.
            if (InitFailed == true)
            {
                // Show Error page
                string viewName = GetType().Name;
                RootConstraintLayout.ShowErrorPage(viewName, "PDP Detail fragment view model failed to initialise", ViewModel.LeadProduct);
            }

            return view;
        }

        /// <inheritdoc/>
        public override void OnStart()
        {
            base.OnStart();

            // When coming back from a pause, the spinner is hidden straight away, because
            // OnAnimationEnd skips the fade-in in that case.
            if (FromPause == true)
            {
                LoadingSpinner.Visibility = ViewStates.Gone;
            }

            // Each watch added here is removed again in OnStop, so start and stop must stay paired
            // or handlers will pile up on every restart.
            ViewModel.WatchProperty("ImageUrls", () =>
                {
                    this.SetUpImagePagerAdapter();
                });

            ViewModel.WatchProperty("ContentProcessed", this.LoadProduct);
            ViewModel.WatchProperty("BannerContent", SetupMonetateBanner);
            ViewModel.WatchProperty("NoContentFound", ShowNoContentError);

            // This is a Clearance product and basic details added from CAR page were used to show placeholder details on this screen,
            // but real details will be fetched from ContentApi in background thread. So replace placeholder details with actual product details
            // coming from ContenApi.
            if (ViewModel.ClearanceItemInfoItem != null)
            {
                // Clearance items start from the placeholder item number; its dashed form is
                // derived from it, so the two must be assigned in this order.
                ViewModel.LeadProduct = ViewModel.ClearanceItemInfoItem.ItemNumber;
                ViewModel.LeadProductWithDash = ViewModel.LeadProduct.AddDashesInItemCode();
                ViewModel.UpdateTitleAndImages();
                StyleWithContainer.Visibility = ViewStates.Gone;
                IntellRecHeader.Visibility = ViewStates.Gone;
                // A clearance item loads right away. Otherwise loading waits until
                // ContentProcessed is true, either now or later through the watch above.
                this.LoadProduct();
            }
            else if (ViewModel.ContentProcessed)
            {
                this.LoadProduct();
            }
        }

        /// <inheritdoc/>
        public override void OnResume()
        {
            // The banner is set up again on every resume because OnPause removes it.
            SetupMonetateBanner();
            (Activity as StartPhoneActivity)?.ToggleToolbarScrolling(true);
            Subscribe();
            base.OnResume();

            // If our configuration has changed, save our image pager position and reset our adapter.
            // The image will be correctly scaled to our current configuration.
            if (ConfigurationChanged == true || (this.ImagePager.Adapter == null && this.ImagePagerAdapter != null))
            {
                // The adapter is rebuilt so images are scaled for the new orientation, keeping the
                // saved logical position.
                this.SetUpImagePagerAdapter(this.currentPosition);
            }

            // The flag is cleared on every resume so a rebuild happens at most once per
            // configuration change.
            ConfigurationChanged = false;

            // The browse-only sticky banner is hidden when checkout is included. Otherwise it only
            // becomes visible once Glide has loaded it, so a failed load keeps it hidden.
            if (ClientSession.Current.FeatureIncluded("CheckOut"))
            {
                this.topStickyBannerImageView.Visibility = ViewStates.Gone;
            }
            else
            {
                GenericGlideRequestListener glideRequestListener = new GenericGlideRequestListener { SuccesAction = () => this.topStickyBannerImageView.Visibility = ViewStates.Visible };
                Glide.With(CrossCurrentActivity.Current.Activity).Load("https://xcdn.shop.example/Common/Items/Default/Default/apps/BrowseOnly.png").Listener(glideRequestListener).Into(this.topStickyBannerImageView);
            }
        }

        /// <inheritdoc/>
        public override void OnPause()
        {
            // This flag is never set back to false in the code shown, so once any pause has
            // happened the scroll view fade-in is always skipped afterwards.
            this.FromPause = true;
            if (ClientSession.Current.FeatureIncluded("MonetateBanners"))
            {
                RemoveBannerView();
            }
            Unsubscribe();
            base.OnPause();
        }

        /// <inheritdoc/>
        public override void OnStop()
        {
            // The adapter is detached before it is disposed so the pager never uses a disposed
            // adapter.
            ImagePager.Adapter = null;
            ImagePagerAdapter?.Dispose();
            base.OnStop();

            if (updateShoppingListMessageToken != null)
            {
                MessageHub.Current.Unsubscribe<ShoppingListUpdatedMessage>(updateShoppingListMessageToken);
            }

            // This removal uses a new lambda, not the one registered in OnStart. Whether it
            // actually removes that watcher depends on how UnwatchProperty matches delegates.
            ViewModel.UnwatchProperty(
                "ImageUrls",
                () => this.SetUpImagePagerAdapter());

            ViewModel.UnwatchProperty(
                "ContentProcessed",
                this.LoadProduct);
            ViewModel.UnwatchProperty("BannerContent", SetupMonetateBanner);
            ViewModel.UnwatchProperty("NoContentFound", ShowNoContentError);
        }

        /// <inheritdoc/>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            this.ConfigurationChanged = true;
        }

        /// <summary>
        /// Subscribe all observation events.
        /// </summary>
        private void Subscribe()
        {
            // Subscribe to our click events
            this.favouritePhoneImageView.SetOnClickListener(this);

            SetFavouritesImageIcon();
        }

        /// <summary>
        /// Unsubscribe all observation events.
        /// </summary>
        private void Unsubscribe()
        {
            // Unsubscribe to our click events
            this.favouritePhoneImageView.SetOnClickListener(null);
        }

        /// <summary>
        /// Load Product Content.
        /// </summary>
        public void LoadProduct()
        {
            try
            {
                // All of the view work is posted to the UI thread because the ContentProcessed
                // watch can fire from a background thread.
                this.Activity?.RunOnUiThread(() =>
                {
                    this.LoadProductOptions();
                    this.LoadStyleWith();
                    this.LoadIntellRecommmendation();
                    SetFavouritesImageIcon();
                    UpdateLegalWarnings();

                    // Add an animation to fade the loading spinner.
                    Animation alphaOutAlpha = new AlphaAnimation(1.0f, 0.0f);
                    alphaOutAlpha.SetAnimationListener(this);
                    alphaOutAlpha.Interpolator = new AccelerateInterpolator();
                    alphaOutAlpha.Duration = 400;
                    alphaOutAlpha.RepeatCount = 0;

                    // The spinner fades out over 400 ms, and this fragment is the listener so the
                    // content can fade in when it ends.
                    this.LoadingSpinner.StartAnimation(alphaOutAlpha);
                });
            }
            catch (ArgumentException)
            {
                // ArgumentException thrown at this.Activity because app has been put in background
                // and returned from background and activity is null at that point in lifecycle

                // Need to call navigate to back page so that page doesn't get stuck
                this.Activity?.OnBackPressed();
            }
        }

        private void ShowNoContentError()
        {
            // Without the product's content the error page replaces the page, on the UI thread as
            // the watch can fire from a background thread.
            this.Activity?.RunOnUiThread(() => RootConstraintLayout.ShowErrorPage(GetType().Name, "PDP Detail fragment view model failed to initialise", ViewModel.LeadProduct));
        }

        private void LoadStyleWith()
        {
            if (ViewModel.ClearanceItemInfoItem == null)
            {
                // Only the first department, collection, story, spread and shot are looked at. Any
                // null along the path leaves styles null, which hides the section.
                var content = ViewModel?.Content?.Departments?.FirstOrDefault()?.Collections?.FirstOrDefault()?.Stories?.FirstOrDefault()?.Spreads?.FirstOrDefault()?.Shots?.FirstOrDefault();

                this.styles = content?.Styles?.ToList();

                // More than one style is required because the lead product is usually filtered
                // out, which would leave nothing to show.
                if (styles?.Count() > 1)
                {
                    var adapter = new ProductPageStyleWithAdapter();

                    // ignore showcaseExp change to see the products suiting the selected Trousers/Jacket, 
                    // otherwise show the intially selected product
                    if (ViewModel.IsSuitsItem)
                    {
                        //If Item has been added to shortlist, There might be a chance that the jacket is different from trouser.
                        //In this case we can not remove the offers. For the backward route we need to hide the JacketItem and TrouserItem only
                        //However there is no jackettrouserconfiguration exist there for backward route we can hide like before

                        string jacketItemNo = ViewModel.SetItems?.FirstOrDefault(item => item.Name.ToLower().Contains("jacket"))?.ItemNumber?.RemoveDashesInItemCode();

                        string trouserItemNo = ViewModel.SetItems?.FirstOrDefault(item => item.Name.ToLower().Contains("trousers"))?.ItemNumber?.RemoveDashesInItemCode();

                        // Both sides have their dashes removed before comparing. If no jacket or
                        // trousers item exists, that number is null and nothing is filtered for
                        // it.
                        adapter.Styles = styles.Where(s => s.Target.RemoveDashesInItemCode() != jacketItemNo && s.Target.RemoveDashesInItemCode() != trouserItemNo)
                            ?.ToList() ?? new List<Style>(); // In we don't remove the dashes, we never get matching item numbers.
                    }
                    else
                    {
                        // In Backup mode every style is kept, including the lead product.
                        adapter.Styles = DeviceDetail.Current.Client.AppMode.ToString() == ClientMode.Backup.ToString()
                            ? styles
                            : styles.Where(s => s.Target != ViewModel.LeadProductWithDash)?.ToList() ?? new List<Style>();
                    }

                    // Need to explicitly let the RecyclerView know there were changes so it will scroll all the way to the end
                    this.Activity.RunOnUiThread(() =>
                    {
                        if (adapter != null)
                        {
                            adapter.StyleSelected = this.StyleWithSelected;
                            adapter.SelectedItemIdx = this.InitialSelectionIdx;

                            StyleWithRecycler.SetAdapter(adapter);
                            var styleWithLayoutManager = new LinearLayoutManager(Context);
                            styleWithLayoutManager.Orientation = (int)Orientation.Horizontal;
                            StyleWithRecycler.SetLayoutManager(styleWithLayoutManager);
                            StyleWithContainer.Visibility = ViewStates.Visible;
                            StyleWithRecycler.Visibility = ViewStates.Visible;
                        }
                    });
                }
                else
                {
                    StyleWithContainer.Visibility = ViewStates.Gone;
                    StyleWithRecycler.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                StyleWithContainer.Visibility = ViewStates.Gone;
                StyleWithRecycler.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Style with the selected action.
        /// </summary>
        /// <param name="selectedStyle">The style currently Selected.</param>
        protected virtual void StyleWithSelected(Style selectedStyle)
        {
            // Navigate to the specific product programatically 
            ProductSelectedMessage message = new ProductSelectedMessage(
                            null,
                            selectedStyle.Target);

            MessageHub.Current.PublishAsync(message);

            // Get the adapter, and send the current SelectItemIdx for tracking
            ProductPageStyleWithAdapter adapter = StyleWithRecycler?.GetAdapter() as ProductPageStyleWithAdapter;

            // Segment integration.
            Analytics.TrackEvent("Product Page", "Select", $"style-with-item-in-position-{adapter.SelectedItemIdx}-selected");
        }

        /// <inheritdoc />
        public override void UpdateActiveColour(CustomColor colour)
        {
            base.UpdateActiveColour(colour);
            SetFavouritesImageIcon();
        }

        /// <summary>
        /// Create pager adapter.
        /// </summary>
        /// <param name="position">Position of the currently active indicator dot.</param>
        private void SetUpImagePagerAdapter(int position = 0)
        {
            // A new adapter is built each time. Orientation is passed in so images are scaled for
            // the current configuration.
            this.ImagePagerAdapter = new ProductPageImagePagerAdapter(
                this.Context,
                ViewModel.ImageUrls,
                this.Activity.Resources.Configuration.Orientation,
                ViewModel.GetLogos());

            this.ImagePagerAdapter.ImgClickAction = this.ImagePager_PageSelected;

            this.ImagePager.Adapter = this.ImagePagerAdapter;

            // Save our current position so we can reset it after configuration changes.
            this.currentPosition = position;

            // Subscribe to our image pager adapter scrolled event so we can update our indicator icons
            this.ImagePager.PageScrolled -= this.ImagePager_PageScrolled;
            this.ImagePager.PageScrolled += this.ImagePager_PageScrolled;

            this.BuildPagerIndicators();
        }

        private void SetupMonetateBanner()
        {
            if (ClientSession.Current.FeatureIncluded("MonetateBanners"))
            {
                // A banner fragment is only created when there is content. An existing one is
                // removed when the image URL is empty, or reloaded otherwise.
                if (BannerView == null)
                {
                    if (ViewModel?.BannerContent != null)
                    {
                        BannerView = new MonetateBannerFragment(true);
                        BannerView.bannerContent = ViewModel.BannerContent;
                        FragmentTransaction transaction = ChildFragmentManager.BeginTransaction();
                        transaction.Add(Resource.Id.ProductPageBannerContainer, BannerView);
                        transaction.Commit();

                        BannerContainer.Visibility = ViewStates.Visible;
                    }
                }
                else if (ViewModel.BannerContent?.imageURL.IsNullOrEmpty() ?? true)
                {
                    RemoveBannerView();
                }
                else
                {
                    BannerView.LoadData();
                    BannerContainer.Visibility = ViewStates.Visible;
                }
            }
        }

        private void RemoveBannerView()
        {
            if (BannerView != null)
            {
                FragmentTransaction transaction = ChildFragmentManager.BeginTransaction();
                transaction.Remove(BannerView);
                transaction.Commit();

                // The reference is cleared so SetupMonetateBanner can create a new fragment later.
                BannerView = null;

                BannerContainer.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Image Pager Select Action.
        /// </summary>
        /// <param name="sender">Intended to be the <see cref="ImageView"/> or an <see cref="int"/>.</param>
        /// <param name="ev">The current <see cref="TouchEventArgs"/>.</param>
        private void ImagePager_PageSelected(object sender, View.TouchEventArgs ev)
        {
            // Only a finger-up event opens the zoom view, so the other touch events of the same
            // tap are ignored.
            if (ev.Event.Action == MotionEventActions.Up)
            {
                this.DismissActiveDialogue();

                IDictionary<string, string> analyticsDictionary = new Dictionary<string, string> {
                    { "State", "Opened by User" },
                    { "ProductID", this.ViewModel.LeadProductWithDash }
                    };

                Analytics.TagEvent("Product Page", "Initiated Image Zoom", analyticsDictionary);

                FragmentTransaction transaction = this.Activity.SupportFragmentManager.BeginTransaction();

                // The zoom view opens at ActiveIndicator, which is a logical index and stays 0
                // when there is one image.
                ImageZoomFragment imageZoomFragment = new ImageZoomFragment(this.ViewModel.ZoomImageUrls, this.ViewModel.ZoomImageThumbNails, this.ActiveIndicator, this.ViewModel.GetCurrentItemTitle(), this.ViewModel.LeadProduct);

                imageZoomFragment.PreviousFragment = this;

                // Accessibility is hidden from this page while the zoom fragment sits on top of
                // it.
                View.ImportantForAccessibility = ImportantForAccessibility.NoHideDescendants;

                transaction.Add(Resource.Id.NavigationFrame, imageZoomFragment, "ProductImageZoomFragment");

                // Adding it to the back stack lets the back button close the zoom and return to
                // this page.
                transaction.AddToBackStack("ProductImageZoomFragment");

                transaction.Commit();
            }
        }

        /// <summary>
        /// Page Changed Action
        /// Change indicator icons as the user scrolls through our images gallery.
        /// </summary>
        /// <param name="sender">Intended to be the AdapterView. (Image Pager)</param>
        /// <param name="e">We are using the position selected and our previously set indicator icons to update the current active indicator.</param>
        private void ImagePager_PageScrolled(object sender, ViewPager.PageScrolledEventArgs e)
        {
            // In right-to-left layouts the pager runs backwards, so the adapter position is
            // mirrored: with 5 images, pager position 0 maps to logical index 4 and position 4
            // maps to 0. Everything below works on this logical index.
            this.currentPosition = ClientSession.Current.Country.SelectedLanguage.IsRightToLeft ? (this.ImagePagerAdapter.Count - e.Position) - 1 : e.Position;
            // Firebase is only told when the logical index changes. PageScrolled fires many times
            // during a single swipe, so without this check one swipe would send a stream of
            // duplicate events.
            if (currentPosition != _currentImagePagerScrollIndex)
            {
                _currentImagePagerScrollIndex = currentPosition;
                _analytics.SendEventToFirebase("pdp", "pdp_imagethumbnail", _currentImagePagerScrollIndex.ToString());
            }

            // Return early if we don't have any indicators, we don't have multiple images, or we aren't scrolling a new Image.
            if (Indicators == null || ActiveIndicator == currentPosition)
            {
                return;
            }

            // 1 if swiping right, -1 if swiping left
            this.swipeDirection = currentPosition < ActiveIndicator ? -1 : 1;

            // Cater for RTL - use index of last Item instead of position
            this.indexOfCurrentViewHolder = ClientSession.Current.Country.SelectedLanguage.IsRightToLeft ? e.Position : currentPosition;

            // If swiping right, take the position 2 pos away, else you are swiping left, and take the previous position.
            this.indexOfWelvalinViewHolder = ClientSession.Current.Country.SelectedLanguage.IsRightToLeft ? e.Position + (this.swipeDirection * -1) : currentPosition + this.swipeDirection;

            // Use for WelvalinImage which needs to be in the position from where the user is swiping towards ie. Left to right, +1, Right to left, -1
            this.indexOfWelvalinImage = currentPosition + this.swipeDirection;

            // ItemAt returns null when no page holds that position, such as the welvalin
            // holder past either end, so the load is skipped instead of throwing.
            this.currentImageView = this.ImagePagerAdapter.ItemAt(this.indexOfCurrentViewHolder);
            // An image is only loaded when the view has no drawable yet. This avoids reloading an
            // image that is already showing, and fills in a neighbour before it slides into view.
            if (this.currentImageView != null && this.currentImageView.Drawable == null)
            {
                GenericGlideRequestListener glideRequestListener = new GenericGlideRequestListener
                {
                    SuccesAction = () => { },
                    FailedAction = () => { }
                };

                // The listener has empty actions, so a failed load simply leaves the view blank.
                Glide.With(CrossCurrentActivity.Current.Activity).Load(this.ImagePagerAdapter.ImageUrls?.ElementAtOrDefault(currentPosition)).Listener(glideRequestListener).Into(this.currentImageView);
            }

            this.welvalinImageView = this.ImagePagerAdapter.ItemAt(this.indexOfWelvalinViewHolder);
            if (this.welvalinImageView != null && this.welvalinImageView.Drawable == null)
            {
                GenericGlideRequestListener glideRequestListener = new GenericGlideRequestListener
                {
                    SuccesAction = () => { },
                    FailedAction = () => { }
                };

                Glide.With(CrossCurrentActivity.Current.Activity).Load(this.ImagePagerAdapter.ImageUrls?.ElementAtOrDefault(this.indexOfWelvalinImage)).Listener(glideRequestListener).Into(this.welvalinImageView);
            }

            // Unselected the old location.
            Indicators[ActiveIndicator].SetImageDrawable(ContextCompat.GetDrawable(this.Context, Resource.Drawable.UnselectedIndicator));
            // currentPosition must be below Indicators.Length. Both come from the same adapter
            // count, but the indicators are only rebuilt through SetUpImagePagerAdapter.
            Indicators[currentPosition].SetImageDrawable(ContextCompat.GetDrawable(this.Context, Resource.Drawable.SelectedIndicator));

            // The Tag strings mark the selected dot, matching the values set in
            // BuildPagerIndicators.
            Indicators[ActiveIndicator].Tag = "NotSelected";
            Indicators[currentPosition].Tag = "Selected";

            // Recording the new dot lets the early return above ignore later callbacks for the
            // same page.
            ActiveIndicator = currentPosition;
        }

        /// <summary>
        /// Build Pager Indicators.
        /// </summary>
        protected void BuildPagerIndicators()
        {
            // The dots are rebuilt from scratch every time the adapter is replaced, so the dot
            // count always equals the image count.
            this.ImagePagerIndicator.RemoveAllViews();

            // The first dot is drawn as selected below, so the tracked index has to start at 0 to
            // match it.
            ActiveIndicator = 0;

            // Add indicators (the loop already makes sure the needed cardinality, which indicates the number of images, is matching)
            LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

            // These margins are raw pixels, not dips, so the spacing between dots changes with
            // screen density.
            layoutParams.SetMargins(8, 0, 8, 0);

            int currentImageCountInPager = this.ImagePagerAdapter.Count;
            // No dots are shown for zero or one image, and Indicators keeps its old value.
            if (currentImageCountInPager > 1)
            {
                this.ImagePagerIndicator.Visibility = ViewStates.Visible;

                this.Indicators = new ImageView[currentImageCountInPager];

                for (int i = 0; i < this.Indicators.Length; i++)
                {
                    var imageView = new ImageView(this.Context);
                    if (i > 0)
                    {
                        imageView.SetImageDrawable(ContextCompat.GetDrawable(this.Context, Resource.Drawable.UnselectedIndicator));
                        imageView.Tag = "NotSelected";
                    }
                    else
                    {
                        imageView.SetImageDrawable(ContextCompat.GetDrawable(this.Context, Resource.Drawable.SelectedIndicator));
                        imageView.Tag = "Selected";
                    }

                    this.Indicators[i] = imageView;
                    this.ImagePagerIndicator.AddView(imageView, layoutParams);
                }

                // Save our current indicator index
                int position = ClientSession.Current.Country?.SelectedLanguage?.IsRightToLeft == true ? (this.ImagePagerAdapter.Count - this.currentPosition) - 1 : this.currentPosition;

                // Set the position of our image pager so our indicator reflows accurately
                this.ImagePager.SetCurrentItem(position, false);
            }
            else
            {
                this.ImagePagerIndicator.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Back pressed override.
        /// We want to dismiss any active dialogues or return to the previous fragment.
        /// </summary>
        public override void OnBackPressed()
        {
            try
            {
                // Back only pops the activity's back stack. Any exception from the pop is
                // swallowed.
                FragmentManager manager = this.Activity?.SupportFragmentManager;

                manager?.PopBackStack();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Load Product Description to the details page after the content has been decoded.
        /// </summary>
        protected void LoadProductDescription()
        {
            // Styles are matched to the lead product ignoring case, using the same
            // first-of-each-level path as LoadStyleWith.
            var style = ViewModel?.Content?.Departments?.FirstOrDefault()?.Collections?.FirstOrDefault()?.Stories?.FirstOrDefault()?.Spreads?.FirstOrDefault()?.Shots?.FirstOrDefault()?.Styles?.FirstOrDefault(x => x.Target.Equals(ViewModel.LeadProductWithDash, StringComparison.OrdinalIgnoreCase));
            if (style != null)
            {
                MessageHub.Current.PublishAsync(new ProductDescriptionMessage(style, productPageDetailsFragment.ViewModel.ActiveSubStyle, productPageDetailsFragment.ViewModel.ActiveCustomColor));
            }
        }

        /// <inheritdoc />
        public override void DismissActiveDialogue()
        {
            productPageDetailsFragment?.DismissActiveDialogue();
        }

        /// <inheritdoc />
        public void OnAnimationEnd(Animation animation)
        {
            // If we are coming back from Pause, the animation for the scroll view will mess up cosmestics, so cancel.
            if (this.FromPause == false)
            {
                // Hide our loading spinner
                this.LoadingSpinner.Visibility = ViewStates.Gone;

                // Add an animation to fade in the scroll view.
                Animation alphaOutAlpha = new AlphaAnimation(0.0f, 1.0f);
                alphaOutAlpha.Interpolator = new AccelerateInterpolator();
                alphaOutAlpha.Duration = 400;
                alphaOutAlpha.RepeatCount = 0;

                this.ProductPageScrollView.StartAnimation(alphaOutAlpha);
            }
        }

        /// <inheritdoc />
        public void OnAnimationRepeat(Animation animation)
        {
            // No need to implement
        }

        /// <inheritdoc />
        public void OnAnimationStart(Animation animation)
        {
            // No need to implement
        }

        public override void LoadIntellRecommmendation()
        {
            // The section is hidden for clearance items and when the feature is off. After a base
            // load that leaves the list empty it is hidden too, but a null list does not hide it.
            if (ClientSession.Current.FeatureEnabled("IntelligentRecommendation") && ViewModel.ClearanceItemInfoItem == null)
            {
                base.LoadIntellRecommmendation();

                if (RecommendedItemList?.Count < 1)
                {
                    Activity?.RunOnUiThread(HideIntellRecommendation);
                }
            }
            else
            {
                Activity?.RunOnUiThread(HideIntellRecommendation);
            }
        }

        /// <summary>
        /// Bring main scroller to top
        /// </summary>
        public override void ScrollToTop()
        {
            ProductPageScrollView.SmoothScrollTo(0, ImagePager.Top);
        }

        /// <summary>
        /// On the fragment for Favourites. this will get call form FLP
        /// </summary>
        /// <param name="message"> message </param>
        public void ShoppingListUpdatedFromFLP(ShoppingListUpdatedMessage message)
        {
            // Only updates coming from the favourites list are handled, so this page's own toggles
            // do not refresh it twice.
            if (message.Context == SourceContextType.FavouritesList)
            {
                productPageDetailsFragment?.CheckFavouritesForAllOptions();
                productPageDetailsFragment?.CheckIfFavouriteWithNoOption(productPageDetailsFragment?.ViewModel.ActiveCustomColor);

                // The message may arrive off the UI thread, so the icon update is posted back to
                // it.
                Activity.RunOnUiThread(SetFavouritesImageIcon);
            }
        }

        /// <summary>
        /// Update legal warning under brand name
        /// </summary>
        private void UpdateLegalWarnings()
        {
            // Old warnings are cleared first so repeated loads do not duplicate them.
            this.LegalwarningsContainer.RemoveAllViews();
            if (this.productPageDetailsFragment?.ViewModel?.ActiveCustomColor?.LegalWarningLogos?.Count() > 0)
            {
                this.LegalwarningsContainer.Visibility = ViewStates.Visible;
                foreach (var logo in this.productPageDetailsFragment.ViewModel.ActiveCustomColor.LegalWarningLogos)
                {
                    var container = new FrameLayout(this.Context);
                    var label = new NorviVio.Platform.Controls.TextViewWithCustomFont(this.Context);
                    var containerLayoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    // The padding is 10 dips converted to pixels.
                    var pixelLength = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>().GetPixelFromDips(10);

                    container.LayoutParameters = containerLayoutParams;
                    container.Background = ContextCompat.GetDrawable(this.Context, Resource.Drawable.legalwarning_border);
                    container.SetPadding(pixelLength, pixelLength, pixelLength, pixelLength);
                    label.SetCustomFont("Fonts/AzoSans-Light.otf");
                    label.SetTextSize(ComplexUnitType.Sp, 14);
                    label.LayoutParameters = containerLayoutParams;
                    label.Text = logo.Description;

                    container.AddView(label);
                    this.LegalwarningsContainer.AddView(container);
                } 
            }
            else
            {
                this.LegalwarningsContainer.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Set highlight on the favourite image to show product has been favourited or not
        /// </summary>
        public void SetFavouritesImageIcon()
        {
            // The heart is only shown for single items that are not clearance or customised. Set
            // items, clearance items and a missing details fragment all hide it.
            if (ClientSession.Current.FeatureEnabled("Favourites") && (ViewModel.SetItems?.Count ?? 0) == 0 && ViewModel.ClearanceItemInfoItem == null && productPageDetailsFragment?.ViewModel?.CustomisedItemEditType == CustomisedItemEditType.Unspecified)
            {
                NGraphics.IImage image;
                // The selected option's flag is used when an option is chosen. Otherwise the
                // colour-level flag is used.
                bool isFavourite = productPageDetailsFragment?.ViewModel?.ActiveOption != null
                    ? productPageDetailsFragment.ViewModel.ActiveOption.IsFavourite
                    : productPageDetailsFragment?.ViewModel?.ActiveCustomColor?.IsFavouriteNoOption == true;
                if (isFavourite)
                {
                    image = ViewModel.FavouritesActive;
                    favouritePhoneImageView.Tag = "IsFavourite";
                    favouritePhoneImageView.ContentDescription = "Is favourite".Translate();
                }
                else
                {
                    image = ViewModel.FavouritesInActive;
                    favouritePhoneImageView.Tag = "IsNotFavourite";
                    favouritePhoneImageView.ContentDescription = "Is not favourite".Translate();
                }

                favouritePhoneImageView.SetImageBitmap((image as NGraphics.BitmapImage).Bitmap);
                favouritePhoneImageView.Visibility = ViewStates.Visible;
            }
            else
            {
                favouritePhoneImageView.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Find our views by their IDs.
        /// </summary>
        /// <param name="view">Our inflated view.</param>
        private void FindViewsByIds(View view)
        {
            this.RootConstraintLayout = view.FindViewById<ConstraintLayout>(Resource.Id.productPageConstrainLayout);
            this.topStickyBannerImageView = view.FindViewById<ImageView>(Resource.Id.topStickyBannerImageView);
            this.ImagePager = view.FindViewById<ViewPager>(Resource.Id.ImagePager);
            this.ProductPageDetails = view.FindViewById<LinearLayout>(Resource.Id.ProductPageDetailsContainer);
            this.StyleWithContainer = view.FindViewById<LinearLayout>(Resource.Id.StyleWithMainContainer);
            this.ProductPageScrollView = view.FindViewById<NestedScrollView>(Resource.Id.ProductPageScrollView);
            this.StyleWithRecycler = view.FindViewById<RecyclerView>(Resource.Id.StyleWithRecyclerView);
            this.ImagePagerIndicator = view.FindViewById<LinearLayout>(Resource.Id.PagerIndicatorLayout);
            this.StyleWithTextView = view.FindViewById<TextView>(Resource.Id.StyleWithTextView);
            this.LoadingSpinner = view.FindViewById<WelvalinLoadingSpinnerViewGrey>(Resource.Id.PDPLoadinglayout);
            this.LegalwarningsContainer = view.FindViewById<LinearLayout>(Resource.Id.legalWarningContainer);
            this.IntellRecHeader = view.FindViewById<LinearLayout>(Resource.Id.IntelligentRecommendationsHeader);
            this.IntellRecTextView = view.FindViewById<TextView>(Resource.Id.IntelligentRecommendationsTV);
            this.IntellRecRecycler = view.FindViewById<RecyclerView>(Resource.Id.IntelligentRecommendationsList);
            BannerContainer = view.FindViewById<FrameLayout>(Resource.Id.ProductPageBannerContainer);
            favouritePhoneImageView = view.FindViewById<ImageView>(Resource.Id.heartLayoutImageView);
        }

        /// <summary>
        /// Implement the custom onclick event
        /// </summary>
        /// <param name="v"> v is current view </param>
        public void OnClick(View v)
        {
            // The only click listener registered here is on the heart icon.
            if (v.Id == Resource.Id.heartLayoutImageView)
            {
                IoCContainer.Current.Resolve<FavouritesDataContext>().ToggleFavourites(
                                            productPageDetailsFragment.ViewModel,
                                            productPageDetailsFragment.ViewModel.ActiveOption?.OptionNumber?.ToString(),
                                            ViewModel.SpreadImageUrl,
                                            productPageDetailsFragment?.ViewModel?.ActiveOption?.Name);

                // The icon is refreshed right after toggling so the new state shows immediately.
                SetFavouritesImageIcon();
            }
        }

        /// <summary>
        /// Check is selected style is the current product being looked at
        /// This will get the style which is not the same as the selected one, which keeps it in the Stylewith list
        /// </summary>
        /// <param name="style"> Style obj </param>
        /// <returns> returns if is true or false </returns>
        private bool HideProductSelected(Style style)
        {
            return style.Target != ViewModel.LeadProductWithDash;
        }

        /// <summary>
        /// Get the style which matches our current active style to use its index to focus our StyleWith Recycler.
        /// </summary>
        /// <param name="x"> style </param>
        /// <returns> gets the style </returns>
        private bool GetStyleWithInitialSelectionIdx(Style x)
        {
            return x.Target.Equals(ViewModel.LeadProductWithDash, StringComparison.OrdinalIgnoreCase);
        }
    }
}
