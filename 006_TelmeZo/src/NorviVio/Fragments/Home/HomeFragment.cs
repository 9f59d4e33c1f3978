/*
 * Shows the app's home screen. The main content is either CMS HTML in a WebView or a storefront
 * image for the current orientation, with tappable image-map hotspots. Around it the fragment adds
 * child fragments, a sign-out bar, social link icons, a Monetate banner, an intelligent
 * recommendation carousel and ads. OnCreateView builds the view once and caches it. OnResume
 * attaches view-model watchers and click handlers, refreshes the view model and reloads
 * recommendations, and OnPause detaches them and saves the scroll position. Changes to storefront
 * content, banner content, cookies or login state drive UpdateUI, SetupMonetateBanner or
 * InitAsync. Links tapped in the CMS page go through OnLinkSelected, which turns each URL type
 * into a message published on MessageHub.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using Android.Content.Res;
using Android.Views;
using Android.Telephony;
using AndroidX.Core.Content;
using Android.Graphics.Drawables;
using Bumptech.Glide;
using Microsoft.AppCenter.Crashes;
using NorviVio.Adapters.IntelligentRecommendation;
using NorviVio.Fragments.Monetate;
using NorviVio.Helpers;
using NorviVio.Platform.Controls;
using NorviVio.WebViewClients;
using TelmeZo;
using TelmeZo.Enumerations;
using TelmeZo.Helpers;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Models;
using TelmeZo.Models.Monetate;
using TelmeZo.Models.PixelSearch;
using TelmeZo.Services.CmsUrl;
using TelmeZo.Services.Interfaces;
using TelmeZo.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using TelmeZo.Services.NavigationUrlParser;
using TotalPlatformCommon.Android.AndroidInterfaceImplementations;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Android.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Android.Views;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;
using Uri = Android.Net.Uri;
using View = Android.Views.View;
using ViewGroup = Android.Views.ViewGroup;
using Bitmap = Android.Graphics.Bitmap;
using Point = System.Drawing.Point;
using Orientation = Android.Content.Res.Orientation;
using TelmeZo.Models.SocialMedia;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide.Load.Resource.Bitmap;
using Newtonsoft.Json;
using Resource = NorviVio.Resource;
using System.Linq.Expressions;
using AndroidX.Core.Text;

namespace NorviVio.Fragments.Home
{
    public class HomeFragment : BaseViewModelFragment<HomeViewModel>
    {
        #region Member Fields

        /// <summary>
        /// These services are resolved from the IoC container when the fragment instance is
        /// constructed, before OnCreate runs.
        /// </summary>
        private readonly IPixelDIPConverterProvider pixelDIPConverter = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
        private readonly IImageMapProvider imageMapProvider = IoCContainer.Current.Resolve<IImageMapProvider>();
        private readonly IAndroidViewProvider androidViewProvider = IoCContainer.Current.Resolve<IAndroidViewProvider>();
        private readonly IFragmentProvider fragmentProvider = IoCContainer.Current.Resolve<IFragmentProvider>();
        private readonly IClientSession clientSession = IoCContainer.Current.Resolve<IClientSession>();
        private readonly IAndroidLabelStyleApplicator labelApplicator = IoCContainer.Current.Resolve<IAndroidLabelStyleApplicator>();
        private readonly IAndroidViewStyleApplicator viewApplicator = IoCContainer.Current.Resolve<IAndroidViewStyleApplicator>();

        private RelativeLayout rootRelativeLayout;
        private ImageView homePageImageView;
        /// <summary>
        /// Hotspots of the storefront image now shown. This stays null until a Glide load succeeds,
        /// and HomePageImageView_Touch ignores taps while it is null.
        /// </summary>
        private List<TotalPlatformCommon.Shared.Models.Map> imageMap;
        /// <summary>
        /// Scale value passed to WasHotspotTapped with each hotspot: 640 after a portrait image
        /// loads, 1136 after a landscape one.
        /// </summary>
        private int imageMapCoordsRelativeTo;
        private LinearLayout parentLinearLayout;        
        private LinearLayout homeSocialButtonsContainer;
        private LinearLayout chatMinimisedContainerView;
        /// <summary>
        /// Null while no banner fragment is attached. SetupMonetateBanner creates, reloads or
        /// removes it.
        /// </summary>
        private MonetateBannerFragment BannerView;        
        private LinearLayout headerBannerContainer;
        private LinearLayout footerBannerContainer;
        private FrameLayout monetateBannerContainer;        
        private TextViewWithCustomFont ourSocialNetworksTextView;
        private TextViewWithCustomFont callChargesTextView;
        private IList<SocialMediaLink> socialMediaLinks;
        private LinearLayout intellRecHeader;
        private TextView intellRecTextView;
        private RecyclerView intellRecRecycler;
        private AndroidX.Fragment.App.Fragment categoryFragment;
        private AndroidX.Fragment.App.Fragment footerFragment;
        private WebView cmsWebView;
        private CMSWebViewClient customWebViewClient;
        private CMSWebChromeClient customChromeClient;
        /// <summary>
        /// Filled only by PauseCMS with a snapshot of the root layout.
        /// </summary>
        private Bitmap cmsWebViewBitmap;
        private ImageView cmsWebViewPlaceHolderImageView;
        /// <summary>
        /// Saved in OnPause, OnLinkSelected and PauseCMS, and applied to the scroll view when
        /// FinishedLoadingCMS fires.
        /// </summary>
        private int cmsWebViewScrollPosition;
        /// <summary>
        /// Set false by InitialiseCMSWebView and true in the FinishedLoadingCMS callback. PauseCMS
        /// captures a snapshot only while it is true.
        /// </summary>
        private bool cmsIsLoaded;
        private WelvalinLoadingSpinnerView loadingSpinner;
        /// <summary>
        /// Cached so the layout is inflated and wired only once per fragment instance. Later
        /// OnCreateView calls return this same view.
        /// </summary>
        private View rootView;
        #endregion

        #region Load

        private ICmsUrlProvider _cmsUrlProvider;
        private IAnalyticsService _analytics;
        private INavigationUrlParserService _navigationUrlParserService;
        private LockableNestedScrollView homeFragmentScrollView;

        protected override int LayoutResource => Resource.Layout.fragmentHome;
        public override bool AdsSupported => true;
        /// <summary>
        /// Ad positions this fragment accepts. OnCustomTemplateAdLoaded places each loaded ad in
        /// the header or footer container.
        /// </summary>
        public override List<string> SupportedAdPositions => new List<string> { "top", "bottom" };

        public HomeFragment()
        {
        }

        /// <summary>
        /// Services are resolved and the release date is passed to the view model before
        /// base.OnCreate runs. A null or empty ShowDate leaves showTimeRelease and timeReleaseDate
        /// as they were.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            var appSettings = clientSession.ApplicationSettingsProvider;

            _cmsUrlProvider = IoCContainer.Current.Resolve<ICmsUrlProvider>();
            _analytics = IoCContainer.Current.Resolve<IAnalyticsService>();

            if (!string.IsNullOrEmpty(appSettings.ShowDate))
            {
                ViewModel.showTimeRelease = true;
                ViewModel.timeReleaseDate = appSettings.ShowDate;
            }

            _navigationUrlParserService = IoCContainer.Current.Resolve<INavigationUrlParserService>();

            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Only the first call inflates through the base class, looks up views and builds the UI.
        /// Every later call returns the cached rootView, so handlers and child fragments are not
        /// added twice.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            if(rootView == null)
            {
                rootView = base.OnCreateView(inflater, container, savedInstanceState);
                FindViewsById(rootView);
                SetupUIAsync(rootView);
            }
            return rootView;
        }

        /// <summary>
        /// Watchers are attached before InitAsync, so property changes raised during the refresh
        /// reach UpdateUI and SetupMonetateBanner.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            TelmeZo.Analytics.SendStartActionEventToMPulse("Homepage");

            AddPropertyWatchers();

            intellRecTextView.Click += IntellRecTextView_Click;
            intellRecHeader.Click += IntellRecHeader_Click;
            // InitAsync is re-run here only when InitComplete is already true.
            if (ViewModel.InitComplete)
            {
                await ViewModel.InitAsync();
            }
            // Runs after the await, so the recommendations it reads are the ones InitAsync has
            // just refreshed.
            LoadIntellRecommmendation();

            TelmeZo.Analytics.PixelSearchTrack(new PixelTrackData(PixelTrackType.Homepage, true, string.Empty, string.Empty));

            RecheckBranch();
        }

        public override void OnStart()
        {
            base.OnStart();
        }

        /// <summary>
        /// Undoes what OnResume attached, so repeated resume and pause cycles do not stack
        /// handlers, and keeps the scroll offset for the next CMS load.
        /// </summary>
        public override void OnPause()
        {
            RemovePropertyWatchers();

            base.OnPause();

            intellRecTextView.Click -= IntellRecTextView_Click;
            intellRecHeader.Click -= IntellRecHeader_Click;

            cmsWebViewScrollPosition = homeFragmentScrollView.ScrollY;
        }

        /// <summary>
        /// Re-runs UpdateUI so the storefront image for the new orientation is chosen. The banner
        /// height is adjusted only when banner content exists.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            UpdateUI();

            if (ViewModel?.BannerContent != null)
            {
                SetMonetateBannerHeight();
            }
        }

        /// <summary>
        /// Posted to the UI thread. When the fragment has no Activity, nothing happens.
        /// </summary>
        public void HideIntellRecommendation()
        {
            Activity?.RunOnUiThread(delegate
            {
                intellRecRecycler.Visibility = ViewStates.Gone;
                intellRecHeader.Visibility = ViewStates.Gone;
            });
        }

        public void ShowIntellRecommendation()
        {
            Activity?.RunOnUiThread(delegate
            {
                intellRecRecycler.Visibility = ViewStates.Visible;
                intellRecHeader.Visibility = ViewStates.Visible;
            });
        }

        /// <summary>
        /// When the IntelligentRecommendation feature is off, the section is hidden. When it is on,
        /// SetupIntellRecs runs once now and again on each IntelligentRecommendations change, and
        /// it shows or hides the section itself on every call.
        /// </summary>
        private void LoadIntellRecommmendation()
        {
            var shouldShowIntelligentRecommendations = false;

            if (clientSession.FeatureIncluded("IntelligentRecommendation"))
            {
                shouldShowIntelligentRecommendations = SetupIntellRecs();

                try
                {
                    ViewModel.WatchProperty("IntelligentRecommendations", delegate
                    {
                        shouldShowIntelligentRecommendations = SetupIntellRecs();
                    });
                }
                catch (Exception)
                {
                    shouldShowIntelligentRecommendations = false;
                }
            }

            if (shouldShowIntelligentRecommendations)
            {
                ShowIntellRecommendation();
            }
            else
            {
                HideIntellRecommendation();
            }

            // Called last with no toggle, so the stored expanded state overrides the Visible set
            // just above. For example, with two recommendations and Expanded false, the header
            // stays visible while the recycler ends up Gone.
            UpdateIntellRecommendationState(false);            
        }

        /// <summary>
        /// Needs more than one recommendation. A null view model or list counts as empty, and a
        /// single item hides the section just like none. With two or more, a new adapter and a
        /// horizontal layout manager are set on the recycler.
        /// </summary>
        private bool SetupIntellRecs()
        {
            IntelligentRecommendationAdapter intellRecAdapter;
            var shouldShowIntelligentRecommendations = false;
            var irs = ViewModel?.IntelligentRecommendations ?? new List<IRecommendedItem>();
            if (irs.Count > 1)
            {
                intellRecAdapter = new IntelligentRecommendationAdapter(irs.ToList(), SourceContextType.StandardCarousel, null);
                if (intellRecAdapter != null)
                {
                    Activity?.RunOnUiThread(delegate
                    {
                        intellRecRecycler.SetAdapter(intellRecAdapter);
                        intellRecRecycler.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, reverseLayout: false));
                    });
                    shouldShowIntelligentRecommendations = true;
                }
            }
            if (shouldShowIntelligentRecommendations)
            {
                ShowIntellRecommendation();
            }
            else
            {
                HideIntellRecommendation();
            }
            return shouldShowIntelligentRecommendations;
        }

        private void IntellRecHeader_Click(object sender, System.EventArgs e)
        {
            UpdateIntellRecommendationState();
        }

        private void IntellRecTextView_Click(object sender, System.EventArgs e)
        {
            UpdateIntellRecommendationState();
        }

        /// <summary>
        /// Flips IntelligentRecommendationsExpanded unless shouldNegate is false. It then shows the
        /// recycler with the up chevron when expanded, or hides it with the down chevron when
        /// collapsed.
        /// </summary>
        private void UpdateIntellRecommendationState(bool shouldNegate = true)
        {
            if (shouldNegate)
            {
                ViewModel.IntelligentRecommendationsExpanded = !ViewModel.IntelligentRecommendationsExpanded;
            }

            Activity?.RunOnUiThread(delegate
            {
                var drawable = Resource.Drawable.double_chevron_down;

                if (ViewModel.IntelligentRecommendationsExpanded)
                {
                    intellRecRecycler.Visibility = ViewStates.Visible;
                    drawable = Resource.Drawable.double_chevron_up;
                    NorviVio.Helpers.ExpandAnimation.Expand(intellRecRecycler);
                }
                else
                {
                    intellRecRecycler.Visibility = ViewStates.Gone;
                    drawable = Resource.Drawable.double_chevron_down;
                    NorviVio.Helpers.CollapseAnimation.Collapse(intellRecRecycler);
                }

                intellRecTextView.SetCompoundDrawablesWithIntrinsicBounds(0, 0, drawable, 0);
            });
        }

        /// <summary>
        /// Must stay paired with RemovePropertyWatchers, which unhooks the same handlers in
        /// OnPause.
        /// </summary>
        private void AddPropertyWatchers()
        {
            ViewModel.WatchProperty("HomepageStorefrontContent", UpdateUI);
            TelmeZo.Models.ClientSession.Current.PropertyChanged += AppCookies_PropertyChangedAsync;
            ViewModel.WatchProperty("BannerContent", SetupMonetateBanner);
        }

        private void RemovePropertyWatchers()
        {
            ViewModel.UnwatchProperty("HomepageStorefrontContent", UpdateUI);
            TelmeZo.Models.ClientSession.Current.PropertyChanged -= AppCookies_PropertyChangedAsync;
            ViewModel.UnwatchProperty("BannerContent", SetupMonetateBanner);
        }

        /// <summary>
        /// Re-initialises the view model only when AppCookies or IsLoggedIn changes. nameof yields
        /// just those member names, and all other property changes are ignored.
        /// </summary>
        private async void AppCookies_PropertyChangedAsync(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(TelmeZo.Models.ClientSession.Current.AppCookies) ||
                e.PropertyName == nameof(TelmeZo.Models.ClientSession.Current.IsLoggedIn))
            {
                await ViewModel.InitAsync();
            }
        }

        /// <summary>
        /// The flag is cleared before the deep link runs, so UpdateUI and OnResume calling this
        /// again do not repeat the navigation.
        /// </summary>
        private void RecheckBranch()
        {
            // Both conditions must hold. With the flag set but no CapturedBUO, nothing happens and
            // the flag stays set for a later call.
            if (TelmeZo.Helpers.BranchIORoutingHub.ShouldRecheckForBranchLink && TelmeZo.Helpers.BranchIORoutingHub.CapturedBUO != null)
            {
                TelmeZo.Helpers.BranchIORoutingHub.ShouldRecheckForBranchLink = false;
                TelmeZo.Helpers.BranchIORoutingHub.PerformLaunchDeepLinking(TelmeZo.Helpers.BranchIORoutingHub.CapturedBUO);
            }
        }

        /// <summary>
        /// Runs when HomepageStorefrontContent changes and on configuration changes. The stop
        /// action event is sent after the content has been updated.
        /// </summary>
        private void UpdateUI()
        {
            UpdateFrontScreenContent();
            RecheckBranch();
            TelmeZo.Analytics.SendStopActionEventToMPulse();
        }

        /// <summary>
        /// Does nothing when the MonetateBanners feature is off. The first call attaches a new
        /// banner fragment with the current BannerContent. Later calls either remove the fragment
        /// and hide the container, or reload the fragment's data.
        /// </summary>
        private void SetupMonetateBanner()
        {
            if (!TelmeZo.Models.ClientSession.Current.FeatureIncluded("MonetateBanners"))
                return;

            if (BannerView == null)
            {
                BannerView = new MonetateBannerFragment(false, true);
                BannerView.bannerContent = ViewModel.BannerContent;
                var fragmentTransaction = ChildFragmentManager.BeginTransaction();
                fragmentTransaction.Add(Resource.Id.monetateBannerContainer, BannerView);
                fragmentTransaction.Commit();

                monetateBannerContainer.Visibility = ViewStates.Visible;
            }
            else
            {
                // A null BannerContent or null imageURL gives null here, and ?? true treats that
                // the same as an empty URL.
                if (ViewModel.BannerContent?.imageURL?.IsNullOrEmpty() ?? true)
                {                    
                    var fragmentTransaction = ChildFragmentManager.BeginTransaction();
                    fragmentTransaction.Remove(BannerView);
                    fragmentTransaction.Commit();
                    BannerView = null;
                    monetateBannerContainer.Visibility = ViewStates.Gone;                    
                }
                else
                {
                    BannerView.LoadData();
                    monetateBannerContainer.Visibility = ViewStates.Visible;
                }
            }
        }

        private void SetMonetateBannerHeight()
        {
            BannerView?.AdjustBannerHeight();
        }

        /// <summary>
        /// Has three outcomes: a full reload of the CMS HTML, showing the web view with what it
        /// already holds, or falling back to the storefront image. The fallback also runs when the
        /// CMSWebView feature is off or there is no cmsHomepage.
        /// </summary>
        private void UpdateFrontScreenContent()
        {
            if (clientSession.FeatureIncluded("CMSWebView"))
            {
                // && binds tighter than ||, so a pending Branch deep link forces a full reload
                // even when the CMS content is not initialised or not updated. A web view that has
                // loaded nothing yet takes the content even when an overlapping InitAsync run (after
                // the cookies changed) has already marked it unchanged.
                if (ViewModel.cmsHomepage?.Initialised == true
                    && (ViewModel.cmsHomepage?.ContentUpdated == true || cmsWebView.Url == null)
                    || TelmeZo.Helpers.BranchIORoutingHub.IsFromBranchDeeplink)
                {
                    // The HTML edit and the load run on the UI thread, because WebView calls must
                    // be made there.
                    Activity.RunOnUiThread(delegate
                    {
                        homePageImageView.Visibility = ViewStates.Gone;
                        // We add some JS on to the response so that we can get a call back when the images in the cms have
                        // Completed loading, so that we can remove the loader then.
                        ViewModel.cmsHomepage.HomePageHtml = ViewModel.cmsHomepage.HomePageHtml.Replace(
                            "</body>",
                            @"<script>
                (function(){

                    let allImages = document.getElementsByTagName('img');
                    let lastImg = allImages[allImages.length - 1];

                    function imageLoaded()
                    {
                        alert('cmsComplete'); 
                    }

                    function imageFailed()
                    {
                        alert('cmsError'); 
                    }

                    if (lastImg.complete)
                    {
                        alert('cmsComplete');  
                    }
                    else
                    {
                        lastImg.addEventListener('load', imageLoaded);
                        lastImg.addEventListener('error', imageFailed);
                    }
                })();
            </script>
        </body>");
                        // Relative resources in the HTML resolve against
                        // CMSWebViewBaseResourceURL. The null last argument leaves no history URL.
                        cmsWebView.LoadDataWithBaseURL(clientSession.CMSWebViewBaseResourceURL, ViewModel.cmsHomepage.HomePageHtml, "text/html", "UTF-8", null);

                        // We have to do this because of a bug in android 26 release.
                        // Where it throws an javascript error on occasion if you load directly from cache.
                        // Reset the Javascript to off, to key the cache clean.
                        cmsWebView.Settings.JavaScriptEnabled = false;
                        cmsWebView.Settings.JavaScriptEnabled = true;
                        // This flag is cleared after the load is queued, so the welvalin UpdateUI for
                        // the same deep link falls through to the cached-content branch instead of
                        // reloading.
                        TelmeZo.Helpers.BranchIORoutingHub.IsFromBranchDeeplink = false;
                    });
                    return;
                }

                // The content is initialised but not updated, so the web view is only revealed
                // with what it already holds.
                if (ViewModel?.cmsHomepage != null)
                {
                    Activity.RunOnUiThread(delegate
                    {
                        homePageImageView.Visibility = ViewStates.Gone;
                        cmsWebView.Visibility = ViewStates.Visible;
                    });
                    return;
                }
            }

            // Reached when the CMS feature is off or the view model has no cmsHomepage.
            UpdateStorefrontImage();
        }

        /// <summary>
        /// Swaps the web view for the image view, then loads the storefront image for the current
        /// orientation. A missing Img shows the placeholder and removes the spinner, and imageMap
        /// keeps its previous value. An orientation that is neither portrait nor landscape only
        /// gets the visibility swap.
        /// </summary>
        private void UpdateStorefrontImage()
        {
            Activity.RunOnUiThread(delegate
            {
                cmsWebView.Visibility = ViewStates.Gone;
                homePageImageView.Visibility = ViewStates.Visible;
            });

            if (Resources.Configuration.Orientation == Orientation.Portrait)
            {
                if (ViewModel?.PortraitStorefrontContent?.Img == null)
                {
                    rootRelativeLayout.RemoveWelvalinLoadingSpinner();
                    homePageImageView.SetImageDrawable(ContextCompat.GetDrawable(Context, Resource.Drawable.homepage_placeholder));
                    return;
                }

                Activity.RunOnUiThread(delegate
                {
                    // Hotspots and their scale are stored only when the load succeeds, so taps
                    // stay ignored until an image is shown.
                    var genericGlideRequestListener = new GenericGlideRequestListener
                    {
                        SuccesAction = delegate
                        {
                            imageMap = ViewModel?.PortraitStorefrontContent.Map;
                            imageMapCoordsRelativeTo = 640;
                            rootRelativeLayout.RemoveWelvalinLoadingSpinner();
                        }
                    };

                    // Glide is bound to the activity from CrossCurrentActivity, not to this
                    // fragment.
                    Glide.With(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity).Load(ViewModel?.PortraitStorefrontContent?.Img).Listener(genericGlideRequestListener).Into(homePageImageView);
                });
            }
            else if (Resources.Configuration.Orientation == Orientation.Landscape)
            {
                if (ViewModel?.LandscapeStorefrontContent?.Img == null)
                {
                    rootRelativeLayout.RemoveWelvalinLoadingSpinner();
                    homePageImageView.SetImageDrawable(ContextCompat.GetDrawable(Context, Resource.Drawable.homepage_placeholder));
                    return;
                }

                Activity.RunOnUiThread(delegate
                {
                    var genericGlideRequestListener = new GenericGlideRequestListener
                    {
                        SuccesAction = delegate
                        {
                            imageMap = ViewModel?.LandscapeStorefrontContent.Map;
                            imageMapCoordsRelativeTo = 1136;
                            rootRelativeLayout.RemoveWelvalinLoadingSpinner();
                        },
                        FailedAction = delegate
                        {
                        }
                    };

                    Glide.With(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity).Load(ViewModel?.LandscapeStorefrontContent?.Img).Listener(genericGlideRequestListener).Into(homePageImageView);
                });
            }
        }
        
        /// <summary>
        /// Runs once per instance through OnCreateView. The web view is looked up only if none is
        /// held yet. The touch handler for hotspots is attached here, and the chat service is given
        /// this Context before its minimised view is set.
        /// </summary>
        private void FindViewsById(View view)
        {
            rootRelativeLayout = view.FindViewById<RelativeLayout>(Resource.Id.relative);
            homeFragmentScrollView = view.FindViewById<LockableNestedScrollView>(Resource.Id.homeFragmentScrollView);
            parentLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.parentLinearLayout);
            homeSocialButtonsContainer = view.FindViewById<LinearLayout>(Resource.Id.homeSocialButtonsContainer);
            homePageImageView = view.FindViewById<ImageView>(Resource.Id.homePageImageView);            
            headerBannerContainer = view.FindViewById<LinearLayout>(Resource.Id.headerBannerContainer);
            footerBannerContainer = view.FindViewById<LinearLayout>(Resource.Id.footerBannerContainer);                
            monetateBannerContainer = view.FindViewById<FrameLayout>(Resource.Id.monetateBannerContainer);
            
            cmsWebViewPlaceHolderImageView = view.FindViewById<ImageView>(Resource.Id.cmsWebViewPlaceHolderImageView);
            if (cmsWebView == null)
            {
                cmsWebView = view.FindViewById<WebView>(Resource.Id.cmsWebView);
            }
            loadingSpinner = view.FindViewById<WelvalinLoadingSpinnerView>(Resource.Id.loadingSpinner);
            chatMinimisedContainerView = view.FindViewById<LinearLayout>(Resource.Id.chatMinimisedContainerView);

            ourSocialNetworksTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.ourSocialNetworksTextView);
            callChargesTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.callChargesTextView);
            labelApplicator.ApplyStyle(ourSocialNetworksTextView, "SocialHeader");

            homePageImageView.Touch += HomePageImageView_Touch;

            chatMinimisedContainerView = view.FindViewById<LinearLayout>(Resource.Id.chatMinimisedContainerView);
            Chat.ChatService.context = Context;
            // Tapping the minimised chat view publishes a CustomerChatMessage with an empty
            // string.
            Chat.ChatService.SetMinimizedNotificationView(chatMinimisedContainerView, delegate
            {
                MessageHub.Current.PublishAsync(new CustomerChatMessage(""));
            });

            intellRecHeader = view.FindViewById<LinearLayout>(Resource.Id.intellRecHeader);
            intellRecTextView = view.FindViewById<TextView>(Resource.Id.intellRecTextView);
            intellRecRecycler = view.FindViewById<RecyclerView>(Resource.Id.intellRecRecycler);
        }

        /// <summary>
        /// Runs synchronously. The spinner is shown in both branches, because InitialiseCMSWebView
        /// also shows it.
        /// </summary>
        private void SetupUIAsync(View view)
        {
            if (clientSession.FeatureIncluded("CMSWebView"))
            {
                InitialiseCMSWebView();
            }
            else
            {
                loadingSpinner.Visibility = ViewStates.Visible;
            }

            // Adding category bar and footer                        
            var fragmentTransaction = ChildFragmentManager.BeginTransaction();

            // Both child fragments go into a single transaction. Each is added only when the
            // provider manages to create it, and the category bar is created with the Activity
            // while the footer is created with the Context.
            if (fragmentProvider.TryCreateFragment<HomeCategoryBarViewModel>(Activity, out categoryFragment))
            {
                fragmentTransaction.Add(Resource.Id.category_bar_container, categoryFragment);
            }
            if (fragmentProvider.TryCreateFragment<IHomeFooterViewModel>(Context, out footerFragment))
            {
                fragmentTransaction.Add(Resource.Id.footer_container, footerFragment);
            }
            fragmentTransaction.Commit();

            var signOutBarContainer = view.FindViewById<FrameLayout>(Resource.Id.sign_out_bar_container);
            BaseTPView signOutBarView = androidViewProvider.CreateAndroidView<ISignOutBarViewModel>(Context);
            signOutBarContainer.AddView(signOutBarView);

            InitialiseSocialSection();
            InitialiseMinimisedChatImageLayoutSize();

            ourSocialNetworksTextView?.Translate();
            callChargesTextView?.Translate();
        }

        /// <summary>
        /// The web view and chrome clients are created once and reused on later calls, while the
        /// settings and clients are applied to the web view on every call.
        /// </summary>
        private void InitialiseCMSWebView()
        {
            loadingSpinner.Visibility = ViewStates.Visible;

            if (customWebViewClient == null)
            {
                customWebViewClient = new CMSWebViewClient();
                customWebViewClient.CMSLinkSelected = new CMSWebViewClient.ItemSelected(OnLinkSelected);
                // On a CMS load error, the web view is hidden and the storefront image is loaded
                // in its place.
                customWebViewClient.HasErrored = new CMSWebViewClient.Errored(delegate
                {
                    cmsWebView.Visibility = ViewStates.Gone;

                    UpdateStorefrontImage();
                });
                customWebViewClient.FinishedLoadingCMS = new CMSWebViewClient.FinishLoadingPage(async delegate
                {
                    // Waits one second after the page-finished callback before removing the
                    // spinner and marking the CMS as loaded.
                    await Task.Delay(1000);
                    rootRelativeLayout.RemoveWelvalinLoadingSpinner();
                    cmsIsLoaded = true;
                    // Applies the offset saved in OnPause or OnLinkSelected, so the page reopens
                    // where the user left it.
                    homeFragmentScrollView.ScrollY = cmsWebViewScrollPosition;
                    // Fades the placeholder image out over 300 ms and sets it to Gone once the
                    // fade ends.
                    cmsWebViewPlaceHolderImageView.Animate().SetDuration(300).Alpha(0).WithEndAction(new RunnableAction(delegate
                    {
                        cmsWebViewPlaceHolderImageView.Visibility = ViewStates.Gone;
                    }));
                });
            }
            if (customChromeClient == null)
            {
                customChromeClient = new CMSWebChromeClient();
            }
            cmsIsLoaded = false;
            cmsWebView.Settings.JavaScriptEnabled = true;
            cmsWebView.SetInitialScale(100);
            cmsWebView.Settings.UseWideViewPort = true;
            cmsWebView.Settings.LoadWithOverviewMode = true;
            cmsWebView.Settings.SetSupportZoom(false);
            cmsWebView.Settings.BuiltInZoomControls = true;
            cmsWebView.Settings.DisplayZoomControls = false;
            // Cached resources are used whenever present, even if expired, and the network is used
            // only when nothing is cached.
            cmsWebView.Settings.CacheMode = CacheModes.CacheElseNetwork;
            cmsWebView.Settings.SetAppCacheEnabled(true);
            cmsWebView.Settings.LoadsImagesAutomatically = true;
            cmsWebView.Settings.AllowContentAccess = true;
            // Blocks insecure subresources from loading inside a secure page.
            cmsWebView.Settings.MixedContentMode = MixedContentHandling.NeverAllow;
            cmsWebView.SaveEnabled = true;
            cmsWebView.SetWebViewClient(customWebViewClient);
            cmsWebView.SetWebChromeClient(customChromeClient);
        }

        /// <summary>
        /// Adds one 22 dp icon per social link, with a 20 dp end margin on every icon except the
        /// last. A null country or null link list gives an empty list and no icons.
        /// </summary>
        private void InitialiseSocialSection()
        {
            socialMediaLinks = clientSession?.Country?.SocialMediaLinks ?? new List<SocialMediaLink>();

            if (!(socialMediaLinks is null) && !(socialMediaLinks?.Count is 0))
            {
                homeSocialButtonsContainer = parentLinearLayout.FindViewById<LinearLayout>(Resource.Id.homeSocialButtonsContainer);

                foreach (var item in socialMediaLinks)
                {
                    var imageView = new ImageView(Context);
                    var imageUrl = item?.ImageUrl ?? string.Empty;
                    // At density 3 or more, the triple-density URL is used when present.
                    // Otherwise, at density 2 or more, the double-density URL is used when
                    // present. For example, density 3 with no triple URL but a double URL falls
                    // through to the double one.
                    if (Resources.DisplayMetrics.Density >= 3 && !item.ImageUrlTripleDensity.IsNullOrEmpty())
                    {
                        imageUrl = item.ImageUrlTripleDensity;
                    }
                    else if (Resources.DisplayMetrics.Density >= 2 && !item.ImageUrlDoubleDensity.IsNullOrEmpty())
                    {
                        imageUrl = item.ImageUrlDoubleDensity;
                    }
                    _ = Glide.With(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity).Load(imageUrl).Into(imageView);
                    viewApplicator.ApplyStyle(imageView, "SocialImage");
                    var layoutParams = new LinearLayout.LayoutParams(
                        pixelDIPConverter.GetPixelFromDips(22), pixelDIPConverter.GetPixelFromDips(22))
                    {
                        Gravity = GravityFlags.Center
                    };
                    if (socialMediaLinks.IndexOf(item) == socialMediaLinks.Count - 1)
                    {
                        layoutParams.MarginEnd = pixelDIPConverter.GetPixelFromDips(0);
                    }
                    else
                    {
                        layoutParams.MarginEnd = pixelDIPConverter.GetPixelFromDips(20);
                    }
                    imageView.LayoutParameters = layoutParams;
                    imageView?.SetScaleType(ImageView.ScaleType.FitXy);
                    // The platform name is used as the accessibility description of the icon.
                    imageView.ContentDescription = item.Platform.ToString();
                    homeSocialButtonsContainer?.AddView(imageView);
                    // A tap opens the link's Url with ACTION_VIEW and logs a social_links event
                    // with the platform.
                    imageView.Click += (sender, e) =>
                    {
                        StartActivity(new Intent(Intent.ActionView, Uri.Parse(item.Url)));
                        IoCContainer.Current.Resolve<IAnalyticsService>().SendEventToFirebase("social", "social_links", item.Platform.ToString());
                    };
                }
            }
        }

        /// <summary>
        /// The whole URL is lower-cased before parsing and then sent with ACTION_SENDTO.
        /// </summary>
        private void HandleEmail(string url)
        {
            var emailIntent = new Intent(Intent.ActionSendto);
            emailIntent?.SetData(Uri.Parse(url?.ToLower()));
            View?.Context?.StartActivity(emailIntent);
        }

        /// <summary>
        /// Dials only when the host Activity is a StartPhoneActivity and a TelephonyManager is
        /// returned. ACTION_DIAL opens the dialer with the number filled in and does not place the
        /// call.
        /// </summary>
        private void HandleTelephone(string url)
        {
            var tm = (Activity as Activities.Start.StartPhoneActivity)?.GetSystemService(Context.TelephonyService) as TelephonyManager;
            if (null != tm)
            {
                var dialIntent = new Intent(Intent.ActionDial);
                dialIntent?.SetData(Uri.Parse(url?.ToLower()));
                View?.Context?.StartActivity(dialIntent);
            }
        }

        private void HandleExternalWeb(string url)
        {
            // A null URL is passed on as an empty string.
            MessageHub.Current.PublishAsync(new LaunchExternalUrlMessage(null, url ?? "", null, null));
        }

        /// <summary>
        /// With the CustomerChat feature on and a pixel density below 3, the minimised chat view is
        /// fixed at 160 by 160 pixels. If device details are missing, the lifted comparison with
        /// null is false and the size is left unchanged.
        /// </summary>
        private void InitialiseMinimisedChatImageLayoutSize()
        {
            if (clientSession.FeatureIncluded("CustomerChat"))
            {
                if (DeviceDetail.Current?.Device?.Screen?.PixelDensity < 3f)
                {
                    // The cast requires the chat container's parent to be a RelativeLayout.
                    var supportTelParams = (RelativeLayout.LayoutParams)chatMinimisedContainerView.LayoutParameters;
                    supportTelParams.Height = 160;
                    supportTelParams.Width = 160;
                    chatMinimisedContainerView.LayoutParameters = supportTelParams;
                }
            }
        }

        /// <summary>
        /// While the CMS is loaded, saves the scroll offset and stores a bitmap built from the root
        /// layout's drawing cache. It does nothing before the first CMS load finishes.
        /// </summary>
        private void PauseCMS()
        {
            if (cmsIsLoaded)
            {
                cmsWebViewScrollPosition = homeFragmentScrollView.ScrollY;
                rootRelativeLayout.BuildDrawingCache();
                Bitmap bmp = rootRelativeLayout.GetDrawingCache(true);
                if (bmp != null)
                {
                    cmsWebViewBitmap = Bitmap.CreateBitmap(bmp);
                }
            }
        }

        private void CallNumberTextView_Click(object sender, EventArgs e)
        {
            // Uses the configured CustomerServiceTel when it is non-empty, otherwise the support
            // number string resource, and strips spaces. For example, "01 23" becomes "tel:0123".
            string number = $"tel:{(!string.IsNullOrEmpty(clientSession?.AppConfig?.CustomerServiceTel) ? clientSession.AppConfig.CustomerServiceTel : GetString(Resource.String.support_number_home_fragment)).Replace(" ", "")}";

            var callIntent = new Intent(Intent.ActionDial, Uri.Parse(number));
            Activity.StartActivity(callIntent);

            TelmeZo.Analytics.TrackEvent("Home Screen", "Select", "home-screen-customer-services-tel-no-selected");
        }

        #endregion

        #region Event processing

        /// <summary>
        /// Reacts only to the finger lifting and only once hotspots exist. The tap point is in view
        /// coordinates and is tested against a rectangle built from the image view's left edge and
        /// size.
        /// </summary>
        private  void HomePageImageView_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action != MotionEventActions.Up || imageMap == null)
            {
                return;
            }

            foreach (var item in imageMap)
            {
                // The first hit hotspot with an ApiUrl wins. A hit hotspot without an ApiUrl is
                // skipped, and the loop goes on to the next one.
                if (imageMapProvider.WasHotspotTapped(new Point((int)e.Event.GetX(), (int)e.Event.GetY()), new Rectangle(homePageImageView.Left, 0, homePageImageView.Width, homePageImageView.Height), new Tuple<string, string>(item.Shape, item.Coords), imageMapCoordsRelativeTo) && item.ApiUrl != null)
                {
                    DispatchCategorySelectedMessage(item.ApiUrl);                    
                    return;
                }
            }
        }        

        /// <summary>
        /// Records the hero-image analytics event, then publishes a category search for the given
        /// API URL.
        /// </summary>
        protected void DispatchCategorySelectedMessage(string searchCategoryApiUrl)
        {
            TelmeZo.Analytics.TrackEvent("Home Screen", "Select", "home-screen-hero-image-selected");

            MessageHub.Current.PublishAsync(new CategorySelectedMessage(searchCategoryApiUrl, null, SearchType.Category));
        }

        /// <summary>
        /// Saves the scroll offset, decodes the link and maps its type to one navigation message.
        /// Plain keywords use PerformKeywordSearchMessage, while the clearance and sale keyword
        /// types are sent as CategorySelectedMessage with the clearance or sale category type. Home
        /// page links and any type not listed do nothing.
        /// </summary>
        private void OnLinkSelected(string url)
        {
            cmsWebViewScrollPosition = homeFragmentScrollView.ScrollY;
            url = _cmsUrlProvider.DecodeDragAndDropLink(url);
            var navType = _navigationUrlParserService.GetNavigationUrlType(url);

            switch (navType)
            {
                case NavigationUrlType.HomePage:
                    break;
                case NavigationUrlType.ProductListPageCategory:

                    var regularCategory = _cmsUrlProvider.GetCMSCategoryUrl(url, SearchType.Category);

                    MessageHub.Current.PublishAsync(new CategorySelectedMessage(regularCategory, null,
                        SearchType.Category));

                    break;
                case NavigationUrlType.ProductListPageClearanceCategory:
                    MessageHub.Current.PublishAsync(new CategorySelectedMessage(
                         _cmsUrlProvider.GetCMSCategoryUrl(url, SearchType.ClearanceCategory),
                         null, SearchType.ClearanceCategory));
                    break;
                case NavigationUrlType.ProductListPageKeyword:

                    var regularKeyword = _cmsUrlProvider.GetCMSCategoryUrl(url, SearchType.Keyword);

                    MessageHub.Current.PublishAsync(new PerformKeywordSearchMessage(
                         regularKeyword,
                         null, SearchType.Keyword));

                    break;
                case NavigationUrlType.ProductListPageClearanceKeyword:
                    MessageHub.Current.PublishAsync(new CategorySelectedMessage(
                        _cmsUrlProvider.GetCMSCategoryUrl(url, SearchType.ClearanceCategory),
                        null, SearchType.ClearanceCategory));
                    break;
                case NavigationUrlType.ProductListPageSaleCategory:
                    MessageHub.Current.PublishAsync(new CategorySelectedMessage(
                        _cmsUrlProvider.GetCMSCategoryUrl(url, SearchType.SaleCategory),
                        null, SearchType.SaleCategory));
                    break;
                case NavigationUrlType.ProductListPageSaleKeyword:
                    MessageHub.Current.PublishAsync(new CategorySelectedMessage(
                        _cmsUrlProvider.GetCMSCategoryUrl(url, SearchType.SaleCategory),
                        null, SearchType.SaleCategory));
                    break;
                case NavigationUrlType.ProductDetailsPage:
                    // The product id is the last six characters of the URL, for example "123456"
                    // from a URL ending in "/123456". A URL shorter than six characters makes
                    // Substring throw ArgumentOutOfRangeException.
                    var productId = url.Substring(url.Length - 6);

                    MessageHub.Current.PublishAsync(new ProductSelectedMessage(null, productId, null, null, null, null, null, null, SourceContextType.ProductLanding));
                    break;

                case NavigationUrlType.MyAccount:
                    MessageHub.Current.PublishAsync(new MyAccountMessage(MyAccountMessageInstruction.ShowMyAccount));
                    break;

                case NavigationUrlType.CMSStorefront:
                    // Storefront links are ignored unless the CMSStorefronts feature is on. When
                    // it is on, the page id is also logged to Firebase.
                    if (TelmeZo.Models.ClientSession.Current.FeatureIncluded("CMSStorefronts"))
                    {
                        var storefrontPageId = _cmsUrlProvider.GetCMSStorefront(url);

                        MessageHub.Current.PublishAsync(new CMSStorefrontSelectedMessage()
                        {
                            PageId = storefrontPageId
                        });

                        _analytics.SendEventToFirebase("homepage", "storefront", storefrontPageId);
                    }
                    break;

                case NavigationUrlType.ExternalWeb:
                    HandleExternalWeb(url);
                    break;

                // PDF links are handled the same way as external web links.
                case NavigationUrlType.PDF:
                    HandleExternalWeb(url);
                    break;

                case NavigationUrlType.Email:
                    HandleEmail(url);
                    break;

                case NavigationUrlType.Telephone:
                    HandleTelephone(url);
                    break;
            }
        }

        /// <summary>
        /// An ad whose position is exactly "Top" goes to the header container. Any other value,
        /// including null or a different letter case, goes to the footer.
        /// </summary>
        public override void OnCustomTemplateAdLoaded()
        {
            base.OnCustomTemplateAdLoaded();
            (AdView.GetAdPostion() == "Top"
                ? headerBannerContainer
                : footerBannerContainer)
                .AddView(AdView);
        }
        #endregion
    }

}
