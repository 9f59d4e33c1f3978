/*
 * Hosts the phone app's single main screen: a toolbar header, a left menu drawer, a right
 * shopping-bag drawer, a bottom navigation frame, and two fragment containers, one for normal
 * pages and one for full-screen pages. Almost all navigation arrives as hub messages.
 * DoMessageSubscriptions in OnResume binds each message to a handler, and
 * DisposeMessageSubscriptions in OnPause releases them. Handlers build a fragment and pass it to
 * Navigate, which commits the transaction and keeps the back stack and toolbar title in step.
 * OnBackPressed walks that same back stack in reverse, and Braritra screens are found again by
 * their back-stack names and cleared by PopBraritraFragments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Graphics;
using AndroidX.DrawerLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using BranchXamarinSDK;
using Google.Android.Material.AppBar;
using LocalyticsXamarin.Android;
using NorviVio.Adapters.Favourites.Phone;
using NorviVio.Fragments;
using NorviVio.Fragments.AZBrands;
using NorviVio.Fragments.BarcodeScanner;
using NorviVio.Fragments.CMSStorefront;
using NorviVio.Fragments.Common;
using NorviVio.Fragments.Contingency;
using NorviVio.Fragments.Favourites.Phone;
using NorviVio.Fragments.Help;
using NorviVio.Fragments.Home;
using NorviVio.Fragments.KeywordSearch;
using NorviVio.Fragments.BrariTra;
using NorviVio.Fragments.PersonalisedItem;
using NorviVio.Fragments.ProductPage;
using NorviVio.Fragments.Quickshop;
using NorviVio.Fragments.SaleClearance;
using NorviVio.Fragments.SearchResults;
using NorviVio.Fragments.SizingGuide;
using NorviVio.Fragments.SofaBedChairs;
using NorviVio.Fragments.StoreLocator;
using NorviVio.Fragments.Web;
using NorviVio.Helpers;
using NorviVio.Providers;
using NorviVio.Views;
using TelmeZo;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Helpers;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Messages.International;
using TelmeZo.Messages.Braritra;
using TelmeZo.Models;
using TelmeZo.Models.PixelSearch;
using TelmeZo.Models.SizeGuide;
using TelmeZo.Services.Interfaces;
using TelmeZo.ViewModels;
using TinyMessenger;
using TotalPlatformCommon.Android;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Messages.Favourites;
using TotalPlatformCommon.Shared.Messages.Personalisation;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Models.Styles;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;

using static TelmeZo.Extensions.StringExtensions;
using static Xamarin.Forms.Platform.Android.ColorExtensions;

using Fragment = AndroidX.Fragment.App.Fragment;
using FragmentManager = AndroidX.Fragment.App.FragmentManager;
using FragmentTransaction = AndroidX.Fragment.App.FragmentTransaction;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace NorviVio.Activities.Start
{
	/// <summary>
	/// ConfigurationChanges lists orientation, screen size and layout direction, so those changes
	/// call OnConfigurationChanged on the running instance instead of recreating it. The intent
	/// filter accepts VIEW links with scheme valbelia, host phone and path /home, /account or
	/// /continueshopping. HandleIntentAction turns their path segments into navigation.
	/// </summary>
	[Activity(Label = "Welvalin", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.LayoutDirection, Icon = "@drawable/ICLauncher")]
	[IntentFilter
	(
		new[] 
		{ 
			Intent.ActionView
		}, 
		DataScheme = "valbelia",
		DataHost = "phone",
		DataPaths = new string[] { "/home", "/account", "/continueshopping" },
		Categories = new [] 
		{
			Intent.CategoryDefault, Intent.CategoryBrowsable
		}
	)]
	public class StartPhoneActivity : StartBaseActivity<PhoneAppViewModel>, View.IOnClickListener
	{
		// The settings and country-selection codes are matched in OnActivityResult, where a result
		// other than canceled restarts through the splash screen. The download code is matched in
		// OnRequestPermissionsResult, and any other permission result is forwarded to the barcode
		// scanner.
		const int SettingsActivityRequestCode = 113;
		const int CountrySelectActivityRequestCode = 117;
		const int DownloadRequestCode = 122;

		// Resolved in the constructor and applied in OnCreate to restyle the splash overlay with
		// the SplashView style.
		private TotalPlatformCommon.Android.Providers.SupportProviders.IAndroidSplashViewStyleApplicator splashViewStyleApplicator;
		// Holds both drawers: the start edge is the menu list built in InitDrawer and the end edge
		// is the shopping bag. GravityFlags.Start and End are tested against it throughout.
		public WelvalinDrawerLayout drawerLayout;
		AppBarLayout appbarLayout;
		ConstraintLayout startBurgerMenuConstraintLayout;
		private ImageView closeMenuImagewView;
		private ImageView closeBagImageView;
		NavigationBarFragment navigationBarFragment;
		TextView bagItemCountTextView;
		// Taken from the layout by its id in OnCreate rather than created here. InitDrawer reads
		// its close button, so it must be found before InitDrawer runs.
		public ShoppingBagPhoneFragment shoppingBagPhoneFragment;
		// One instance is kept for the life of the activity. It is added to and removed from the
		// full-screen container each time search is shown and dismissed.
		KeywordSearchPhoneFragment keywordSearchFragment = new KeywordSearchPhoneFragment();
		PhoneSizingGuideWebFragment sizingGuideWebFragment;
		FrameLayout primaryNavFrame;
		// Tag of the fragment last placed in the full-screen container. Navigate uses it to remove
		// that fragment when a normal page follows. It starts null.
		string fullScreenFragmentTag;
		View viewBagLoadingSpinner;

		// Label for the rate item in the menu; OnCreate builds it before InitDrawer adds the item.
		public string RateThisApplication;
		public TextView ToolbarTitleText;
		// Single-slot gate held around the product-selected handler.
		private SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);
		private ImageView logoImageView;
		// Tint shown on the header logo while a finger is down on it.
		Color _headerLogoGreyColor = new Color(134, 134, 134);
		TotalPlatformCommon.Android.Providers.SupportProviders.Interfaces.IFragmentProvider _fragmentProvider =
			IoCContainer.Current.Resolve<TotalPlatformCommon.Android.Providers.SupportProviders.Interfaces.IFragmentProvider>();
		// Last favourites count received; it chooses between the two favourites drawer icons.
		private int ShoppingListCount { get; set; }
		// Resolved from the container on every read rather than cached in a field.
		private TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces.IContingencyModeProvider _contingencyModeProvider => IoCContainer.Current.Resolve<TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces.IContingencyModeProvider>();

		// Commit id that Navigate returned for the barcode scanner; PopBackToBarcodeFragment pops
		// back to it. It is null until the scanner first opens, and zero when that commit was
		// skipped.
		int? barcodeTransactionId;
		Toast exitToast;
		// Time of the first back press in milliseconds, compared against exitTimeMs in
		// HandleLastBackPressTime.
		long lastBackPressTime;
		const long exitTimeMs = 2000;
		// Read by ToggleFullscreenForSpreadsView. The splash flag below stays true until
		// RemoveSplashIfNotBusy hides the splash, which it does only once.
		bool _headerNavVisible = true;
		bool _splashVisible = true;
		// True between a message asking to open the bag drawer and that drawer's opened event. A
		// rotation in that gap makes OnConfigurationChanged close the drawers.
		bool drawerOpening;
		
		public ImageView searchImageButton;
		public ImageView bagImageButton;
		// Lets OnBackPressed close the search overlay before any other back handling.
		bool keywordSearchVisible = false;
		
		FrameLayout fullScreenContainer;
		// Holds the loading spinner shown while My Account or order tracking loads.
		LinearLayout overlayLayout;
		// Inflated the first time it is needed and reused afterwards. It is added to overlayLayout
		// and removed when the target page is ready.
		View welvalinLoadingSpinner;
		public ImageButton FavouritesImageButton;

		FavouritesAlertViewDialog FavouritesAlertDialog;
		// Cleared by EditTitleToolbar when it hides the header buttons, and set again by
		// RemoveToolbarTitleText and OnCreate.
		bool ActionsEnabled;
		RelativeLayout.LayoutParams FavouritesTitleLayoutParams;
		BrariTraWebFragment webFragment;
		public FrameLayout BrariTraToolTipContainer;
		public ConstraintLayout BrariTraToolTipView;
		public ImageView BrariTraButton;
		public ImageView BrariTraButtonHintOval;
		// True when the Braritra button is hidden, which lets the order-tracking button take its
		// place in the header. UpdateBrariTraButtonVisibility sets it.
		bool orderTrackingDisplayOnNavBar;
		public ImageView TrackOrdersButton;
		NavigationDrawerAdapter leftNavigationDrawAdapter;
		// Kept so the favourites drawer icon can be swapped later without rebuilding the list.
		NavigationDrawerMenuItem favouritesNavDrawMenuItem;
		// Built once on first use by ToggleChangeBraritraPinMenuItem, then added and removed by
		// reference.
		NavigationDrawerMenuItem changePinNavigationItem;
		// A download waiting for storage permission. It is queued with the system download manager
		// when the permission result for DownloadRequestCode grants it.
		public DownloadManager.Request PendingWebViewRequest;
		// One token per message type. DoMessageSubscriptions fills them on resume and
		// DisposeMessageSubscriptions releases them on pause, so handlers run only while the
		// screen is in the foreground.
		private TinyMessageSubscriptionToken featuresChangedMessageToken;
		private TinyMessageSubscriptionToken openSettingsPageMessageToken;
		private TinyMessageSubscriptionToken categorySelectedMessageToken;
		private TinyMessageSubscriptionToken keywordSearchMessageToken;
		private TinyMessageSubscriptionToken performKeywordSearchMessageToken;
		private TinyMessageSubscriptionToken productSelectedMessageToken;
		private TinyMessageSubscriptionToken productDescriptionMessageToken;
		private TinyMessageSubscriptionToken shoppingBagMessageToken;
		private TinyMessageSubscriptionToken viewShoppingBagMessageToken;
		private TinyMessageSubscriptionToken checkoutMessageToken;
		private TinyMessageSubscriptionToken storeLocatorMessageToken;
		private TinyMessageSubscriptionToken barcodeScannerMessageToken;
		private TinyMessageSubscriptionToken barcodeManualEntryMessageToken;
		private TinyMessageSubscriptionToken barcodeRecentScansMessageToken;
		private TinyMessageSubscriptionToken barcodeProductSelectedMessageToken;
		private TinyMessageSubscriptionToken barcodeNotFoundMessageToken;
		private TinyMessageSubscriptionToken quickshopMessageToken;
		private TinyMessageSubscriptionToken myAccountMessageToken;
		private TinyMessageSubscriptionToken helpMessageToken;
		private TinyMessageSubscriptionToken connectionChangedToken;
		private TinyMessageSubscriptionToken homeMessageToken;
		private TinyMessageSubscriptionToken navigationHighlightChangedToken;
		private TinyMessageSubscriptionToken shoppingBagCategorySelectedMessageToken;
		private TinyMessageSubscriptionToken launchExternalUrlMessageToken;
		private TinyMessageSubscriptionToken saleClearanceStoreFrontMessageToken;
		private TinyMessageSubscriptionToken rateAppMessageToken;
		private TinyMessageSubscriptionToken contingencyMessageToken;
		private TinyMessageSubscriptionToken sizingGuideSelectedMessageToken;
		private TinyMessageSubscriptionToken addNotificationMessageToken;
		private TinyMessageSubscriptionToken sbcOptionSelectedMessageToken;
		private TinyMessageSubscriptionToken sbcFurtherOptionSelectedMessageToken;
		private TinyMessageSubscriptionToken sbcFabricInformationMessageToken;
		private TinyMessageSubscriptionToken drawerLayoutStateMessageToken;
		private TinyMessageSubscriptionToken favouritesMessageToken;
		private TinyMessageSubscriptionToken shoppingListUpdateMessageToken;
		private TinyMessageSubscriptionToken displayAlertMessageToken;
		private TinyMessageSubscriptionToken brariTraInitMessageToken;
		private TinyMessageSubscriptionToken brariTraMyAccountMessageToken;
		private TinyMessageSubscriptionToken brariTraPinEntryMessageToken;
		private TinyMessageSubscriptionToken brariTraExperianResultMessageToken;
		private TinyMessageSubscriptionToken brariTraSignOutMessageToken;
		private TinyMessageSubscriptionToken selectCountryInfoMessageToken;
		private TinyMessageSubscriptionToken customerChatMessageToken;
		private TinyMessageSubscriptionToken personalisedProductMessageToken;
		private TinyMessageSubscriptionToken cmsStorefrontSelectedMessageToken;
		// The pixel converter, analytics service and analytics key names are resolved at the start
		// of OnCreate, before any handler can use them.
		TotalPlatformCommon.Android.Providers.SupportProviders.IPixelDIPConverterProvider pixelDIPConverter;
		 TotalPlatformCommon.Shared.Providers.Interfaces.IAnalyticsService _analytics;
		TotalPlatformCommon.Shared.Providers.Interfaces.IFirebaseStrings _firebaseStrings;

		// Only the splash style applicator is resolved here; every other service waits for
		// OnCreate.
		public StartPhoneActivity() : base()
		{
			splashViewStyleApplicator = IoCContainer.Current.Resolve<TotalPlatformCommon.Android.Providers.SupportProviders.IAndroidSplashViewStyleApplicator>();
		}

		// Layout the base activity inflates in its OnCreate; every FindViewById below depends on
		// it.
		protected override int LayoutResource => Resource.Layout.Main;
		protected AndroidX.AppCompat.Widget.Toolbar Toolbar { get; set; }
		public ActionBarDrawerToggle DrawerToggle { get; set; }
		public FrameLayout PrimaryNavFrame => primaryNavFrame;

		// Setup order matters. Services are resolved first, a saved state hands off to
		// ForceRestartApplication, base.OnCreate then inflates the layout, and only after that can
		// views be found. Without an app configuration the screen leaves for the country selector
		// before any view work. The toolbar must be set as the action bar before
		// InitSupportActionBar, and the bag fragment must be found before InitDrawer.
		protected override async void OnCreate(Bundle savedInstanceState)
		{
			pixelDIPConverter = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
			_analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
			_firebaseStrings = IoCContainer.Current.Resolve<IFirebaseStrings>();
			// Configures the performance-monitoring library with network monitoring off and
			// wait-for-stop on, before base.OnCreate runs.
			Com.Lorvetec.Mpulse.Core.Config.MPulseSettings settings = new Com.Lorvetec.Mpulse.Core.Config.MPulseSettings();
			settings.DisableNetworkMonitoring();
			settings.SetWaitForStop();
			Com.Lorvetec.Mpulse.Core.MPulseBase.SharedInstance().UpdateSettings(settings);

			// A saved state means the system is recreating the screen. ForceRestartApplication is
			// called and setup continues, but the home fragment is not added again further down.
			if (savedInstanceState != null) // Activity is being restarted
			{
				ForceRestartApplication();
			}

			base.OnCreate(savedInstanceState);

			// A link can start this screen before the app is set up: the app starts as from its
			// launcher, and the link comes back here through the country selector and the splash.
			// The bag made with the layout lets go of add-to-bag, as when the screen pauses.
			if (ClientSession.Current.AppConfig == null)
			{
				((ShoppingBagPhoneFragment)SupportFragmentManager.FindFragmentById(Resource.Id.left_drawer_bag))?.ViewModel?.Dispose(true);
				// The intent is copied with its data and only its target class changed, so the
				// link travels on to the country selector. Finish and return stop the rest of
				// setup, which needs the configuration.
				StartActivity(new Intent(Intent).SetClass(this, typeof(CountrySelectActivity)));
				Finish();
				return;
			}

			// Header buttons start enabled; EditTitleToolbar may disable them later.
			ActionsEnabled = true;
			// HACK: To guarantee splash screen is correct style
			splashViewStyleApplicator.ApplyStyle(this, "SplashView", Resource.Id.startSplashRelativeLayout, Resource.Id.welvalinLoadingSpinner, null);

			// The initializing overlay stays up until the view model stops being busy and
			// RemoveSplashIfNotBusy hides it.
			FindViewById<RelativeLayout>(Resource.Id.initializingOverlayLayout).Visibility = ViewStates.Visible;

			fullScreenContainer = FindViewById<FrameLayout>(Resource.Id.main_fullscreen_container);
			overlayLayout = FindViewById<LinearLayout>(Resource.Id.overlay_layout);

			// The version string is built here, while the country may still be unset. In that case
			// it takes the left-to-right form, for example 2.3 (45).
			var version = GetVersionNumber();

			#region Determine if the RateThisApplication should be "w (v1.0)" or "(v1.0) w"

			// With no country in the session, the user's stored choice is read from the keychain
			// by waiting on the task's Result. When nothing is stored, a United Kingdom country
			// with a single English language is used.
			if (ClientSession.Current.Country == null)
			{
				TelmeZo.Models.International.Country country = ClientSession.Current.keychainService.GetUserPreferredCountry().Result;
				if (country == null)
				{
					country = new TelmeZo.Models.International.Country
					{
						Name="United Kingdom",
						CountryCode = "gb",
						Languages = new List<TelmeZo.Models.International.Language>
						{
							new TelmeZo.Models.International.Language
							{
								IsDefault = true,
								IsSelected = true,
								LanguageCode = "en-gb",
								LanguageTitle = "English"
							}
						},
						BaseUrl = "https://api.shop.example/api",
						FlagImgUrl = "https://cdn.shop.example/International/flags/UK.png"
					};
					// SelectedLanguage must be set, because the right-to-left check just below
					// reads it without a null check.
					country.SelectedLanguage = country.Languages[0];
				}
				ClientSession.Current.Country = country;						
			}

			// Example with version name 2.3 and code 45 in left-to-right form: a left-to-right
			// language gives the translated Rate This App followed by - V2.3 (45). A right-to-left
			// language puts the version first, followed by V - and the translated text.
			if (ClientSession.Current?.Country?.SelectedLanguage.IsRightToLeft == true)
				RateThisApplication = $"{version}V - {Translate("Rate This App")}";
			else
				RateThisApplication = $"{Translate("Rate This App")} - V{version}";
			#endregion Determine

			// Any failure to set up the barcode scanner library is swallowed, so the screen still
			// opens without it.
			try { ZXing.Mobile.MobileBarcodeScanner.Initialize(Application); }
			catch { }

			// Retrieve reference to our views
			appbarLayout = FindViewById<AppBarLayout>(Resource.Id.app_bar);
			Toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
			primaryNavFrame = FindViewById<FrameLayout>(Resource.Id.navigation_frame);
			BrariTraToolTipContainer = FindViewById<FrameLayout>(Resource.Id.braritra_tool_tip_container);
			// The bag fragment is declared in the layout, so it is found by id, not created.
			shoppingBagPhoneFragment = (ShoppingBagPhoneFragment)SupportFragmentManager.FindFragmentById(Resource.Id.left_drawer_bag);

			if (Toolbar != null)
			{
				SetSupportActionBar(Toolbar);
			}

			// InitSupportActionBar uses SupportActionBar, which exists only after
			// SetSupportActionBar. InitDrawer uses the bag fragment's close button and
			// RateThisApplication, both of which are set above.
			InitSupportActionBar();
			InitDrawer();

			// When no session exists yet, ClientSession_PropertyChanged attaches the watchers once
			// CurrentSession is set.
			if (ClientSession.Current.CurrentSession != null)
				AttachCurrentSessionWatchers();

			// Update the icons when app is loaded or drawer is first used.
			RunOnUiThread(UpdateBagIconState);

			// Only when this is called from a fresh install of the app should we show the home fragment
			if (savedInstanceState == null)
			{
				// The home page is added only on a fresh start. CommitAllowingStateLoss lets the
				// commit go through even if state has already been saved.
				FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
				transaction.Add(Resource.Id.main_nav_fragment, new HomeFragment(), "HomeFragment");
				transaction.CommitAllowingStateLoss();
			}
			// sets up the formsawarefragment lifecyclecallbacks class.
			SupportFragmentManager.RegisterFragmentLifecycleCallbacks(new FormsAwareFragmentLifecycleCallbacks(_fragmentProvider), false);
			// We need to start listening for back stack events in order to know when to show or hide the back button
			SupportFragmentManager.BackStackChanged += SupportFragmentManager_BackStackChanged;
		}

		// Runs on every return to the foreground. Watchers on the view model drive the splash and
		// the first navigation setup. The drawer and back-stack handlers added here are removed
		// again in OnStop, so they are never attached twice.
		protected override void OnStart()
		{
			base.OnStart();
			// We need to set the IsPinRequired to true because a restart clears the IsPinRequired flag
			ClientSession.Current.IsPinRequired = true;

			// Each IsBusy change tries to hide the splash; RemoveSplashIfNotBusy acts only on the
			// first change to not busy.
			ViewModel.WatchProperty("IsBusy", () =>
			{
				RunOnUiThread(() =>
				{
					RemoveSplashIfNotBusy();
				});
			});
			// When the view model's Navigation is set, the bottom navigation bar is built and
			// handed to the navigation provider. The session is registered before the bag is
			// refreshed, since the bag needs a session. Contingency display, any pending account
			// link and in-app messages follow.
			ViewModel.WatchProperty("Navigation", async () =>
			{

				navigationBarFragment = new NavigationBarFragment();

				navigationBarFragment.ViewModel.Navigation = ViewModel.Navigation;


				((NavigationProvider)IoCContainer.Current.Resolve<INavigationProvider>()).Init(this, navigationBarFragment);


				// The bar is added only while the activity is alive and the fragment is not
				// already attached.
				if (!IsFinishing && !navigationBarFragment.IsAdded)
				{
					FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
					transaction.Add(Resource.Id.navigation_frame, navigationBarFragment, "NavigationBarFragment");
					transaction.CommitAllowingStateLoss();
				}

				await RegisterUserSession();
				await shoppingBagPhoneFragment.RefreshAync();

				// From here on, contingency screens may be shown; a mode other than Normal is
				// shown at once.
				CanShowContingency = true;
				if (_contingencyModeProvider.State != ContingencyState.Normal)
				{
					_contingencyModeProvider.ShowOrHideIfNeeded();
				}
				// An account link that arrived through HandleIntentAction opens My Account only
				// now, after the session and navigation bar are ready. The flag is cleared so it
				// opens only once.
				if (myAccountLinkPending)
				{
					myAccountLinkPending = false;
					MessageHub.Current.PublishAsync(new MyAccountMessage(MyAccountMessageInstruction.Open));
				}
				// In-app messages are tied to this activity and switched back on, then triggered
				// for the session start.
				Localytics.SetInAppMessageDisplayActivity(this);
				MainApplication.DisableInAppMessaging = false;

				Localytics.TriggerInAppMessagesForSessionStart();
			});

			// If the bag drawer is already open on return, its contents are rebuilt, but only in
			// normal mode, not while contingency is active.
			if (drawerLayout.IsDrawerOpen((int)GravityFlags.End))
			{
				if (_contingencyModeProvider.State == ContingencyState.Normal)
				{
					shoppingBagPhoneFragment.InitShoppingBag(false);
				}
			}
			drawerLayout.DrawerOpened += DrawerLayout_DrawerOpened;
			SupportFragmentManager.BackStackChanged += OnBackStackChanged;

			// The build type comes from the manifest, and analytics records it only when one is
			// set.
			string appBuildType = PlatformResourceHelper.GetStringFromManifest("App_Build_Type", PackageName);

			if (!appBuildType.IsNullOrEmpty())
				Analytics.TrackApplicationBuildType(BuildVersionNumberHelper.GetVersionNumber(), appBuildType);
		}

		// False until the first navigation setup in OnStart has finished.
		public bool CanShowContingency { get; private set; }

		// Set by an account link; My Account opens once the session and the navigation bar exist.
		private bool myAccountLinkPending;

		// The subscriptions and session watcher added here are removed in OnPause, so the two must
		// stay balanced. After the Braritra check, any link captured by the Branch routing hub is
		// acted on.
		protected override void OnResume()
		{
			base.OnResume();
			DoMessageSubscriptions();
			ConnectionChangedNetworkCheck();
			ClientSession.Current.PropertyChanged += ClientSession_PropertyChanged;
			// Orientation is pinned to portrait that follows the user's rotation setting, here and
			// again in OnPause.
			RequestedOrientation = ScreenOrientation.UserPortrait;
			BackgroundBraritra(); // Just in case the app was kept in memory.
			BranchIORoutingHub.PerformLaunchDeepLinking(BranchIORoutingHub.CapturedBUO);



		}

		// Undoes OnResume. The session watcher and hub subscriptions are removed before
		// base.OnPause, so no message handler touches the screen while it is paused.
		protected override void OnPause()
		{
			// Backgrounding the app hides any Braritra card and requires the PIN on return.
			BackgroundBraritra(); // Just in case the use hit the home button and returns later
			RequestedOrientation = ScreenOrientation.UserPortrait;
			ClientSession.Current.PropertyChanged -= ClientSession_PropertyChanged;
			DisposeMessageSubscriptions();
			base.OnPause();
		}

		// Removes the two handlers OnStart added, keeping one subscription per start.
		protected override void OnStop()
		{	
			SupportFragmentManager.BackStackChanged -= OnBackStackChanged;	
			drawerLayout.DrawerOpened -= DrawerLayout_DrawerOpened;
			base.OnStop();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		// True collapses the app bar and lets the toolbar scroll off; without EnterAlways it
		// returns only when the content scrolls back to the top. False lets it reappear on any
		// upward scroll. Both settings snap to fully shown or fully hidden, and the order-tracking
		// button is refreshed afterwards.
		public void ToggleToolbarScrolling(bool fixedScrolling)
		{
			var toolbarLayoutParams = (AppBarLayout.LayoutParams)Toolbar.LayoutParameters;
			if (fixedScrolling)
			{
				appbarLayout.SetExpanded(false);
				toolbarLayoutParams.ScrollFlags = AppBarLayout.LayoutParams.ScrollFlagScroll | AppBarLayout.LayoutParams.ScrollFlagExitUntilCollapsed | AppBarLayout.LayoutParams.ScrollFlagSnap;
			}
			else
			{
				toolbarLayoutParams.ScrollFlags = AppBarLayout.LayoutParams.ScrollFlagScroll | AppBarLayout.LayoutParams.ScrollFlagEnterAlways | AppBarLayout.LayoutParams.ScrollFlagSnap;
			}
			TrackOrdersButton.Visibility = orderTrackingDisplayOnNavBar && ClientSession.Current.FeatureEnabled("OrderTracking") ? ViewStates.Visible : ViewStates.Gone;
		}

		public void ExpandToolbar()
		{
			appbarLayout.SetExpanded(true);
		}


		// Called on both pause and resume. When the top fragment is a PIN screen showing nested
		// content, or a card screen, the Braritra screens are popped and a fresh PIN entry is
		// requested. This means the card is shown again only after the PIN.
		public void BackgroundBraritra()
		{
			// Set before the checks so the welvalin card access always needs the PIN, even when no
			// Braritra screen is open.
			ClientSession.Current.IsPinRequired = true;
			// Fragments.LastOrDefault is taken as the top screen; a PIN screen with no child
			// fragments is left as it is.
			if (SupportFragmentManager.Fragments.LastOrDefault() is PinFragment pinFrag)
			{
				if (pinFrag.IsAdded && pinFrag.ChildFragmentManager.Fragments.Count > 0)
				{
					PopBraritraFragments();
					MessageHub.Current.PublishAsync(new PinEntryMessage());
				}
			}
			else if (SupportFragmentManager.Fragments.LastOrDefault() is CardFragment)
			{
				PopBraritraFragments();
				MessageHub.Current.PublishAsync(new PinEntryMessage());
			}
		}

		// Back-stack change handler registered in OnCreate; OnStart adds OnBackStackChanged as a
		// second one.
		void SupportFragmentManager_BackStackChanged(object sender, EventArgs e)
		{
			ToggleFullscreenForSpreadsView();
		}


		public void EditTitleToolbar(string title, bool disableActions)
		{
			// Disabling actions hides the bag, search, favourites, Braritra and tracking buttons
			// until RemoveToolbarTitleText brings them back.
			if (disableActions)
			{
				ActionsEnabled = false;
				bagImageButton.Visibility = ViewStates.Invisible;
				bagItemCountTextView.Visibility = ViewStates.Invisible;
				searchImageButton.Visibility = ViewStates.Gone;
				viewBagLoadingSpinner.ClearAnimation();
				viewBagLoadingSpinner.Visibility = ViewStates.Gone;
				FavouritesImageButton.Visibility = ViewStates.Gone;
				BrariTraButton.Visibility = ViewStates.Gone;
				TrackOrdersButton.Visibility = ViewStates.Gone;
			}
			// The title is shown whether or not actions were disabled.
			AddToolbarTitleText(title);
		}

		// Translates the title and hides the logo. The layout is chosen by comparing the
		// translated text with the translated word Favourites, so the comparison holds in every
		// language.
		public void AddToolbarTitleText(string title)
		{			
			ToolbarTitleText.Visibility = ViewStates.Visible;
			ToolbarTitleText.Text = TelmeZo.Extensions.StringExtensions.Translate(title);
			logoImageView.Visibility = ViewStates.Gone;
			if ((ToolbarTitleText.Text == TelmeZo.Extensions.StringExtensions.Translate("Favourites")))
			{
				SetTitleTextLayoutForFavourites();
			}
			else
			{
				ResetTitleTextLayout();
			}

			// The navigation icon is tinted after each title change to match the header colour.
			SetToolbarNavigationIconColour();
		}

		// Reverses EditTitleToolbar and AddToolbarTitleText: actions on, search shown, bag shown
		// only when checkout is enabled, title cleared and logo back. Order tracking is set first
		// and UpdateBrariTraButtonVisibility may then override it, since the two share one header
		// place.
		public void RemoveToolbarTitleText()
		{
			ActionsEnabled = true;						
			searchImageButton.Visibility = ViewStates.Visible;
			if (ClientSession.Current.IsCheckoutEnabled)
			{
				bagImageButton.Visibility = ViewStates.Visible;
				bagItemCountTextView.Visibility = ViewStates.Visible;
			}
			ToolbarTitleText.Text = string.Empty;
			ToolbarTitleText.Visibility = ViewStates.Gone;
			logoImageView.Visibility = ViewStates.Visible;
			if (ClientSession.Current.FeatureEnabled("Favourites"))
			{
				FavouritesImageButton.Visibility = ViewStates.Visible;
				// Centred gravity shows the favourites layout was applied, so its padding is
				// cleared.
				if (ToolbarTitleText.Gravity == GravityFlags.Center)
				{
					ResetTitleTextLayout();
				}
			}
			TrackOrdersButton.Visibility = orderTrackingDisplayOnNavBar && ClientSession.Current.FeatureEnabled("OrderTracking") ? ViewStates.Visible : ViewStates.Gone;
			UpdateBrariTraButtonVisibility();
		}

		// Starts the session only when none exists; an existing session is reused.
		async Task RegisterUserSession()
		{
#pragma warning disable RECS0165 // Asynchronous methods should return a Task instead of void
			if (ClientSession.Current?.CurrentSession == null)
			{
				await ClientSession.Current?.InitAsync();
			}
#pragma warning restore RECS0165 // Asynchronous methods should return a Task instead of void
		}

		// Centres the favourites title and pads 60 dp on the side where the header buttons sit:
		// the left for right-to-left languages, the right otherwise.
		void SetTitleTextLayoutForFavourites()
		{
			ToolbarTitleText.Gravity = GravityFlags.Center;
			int rightPad = 0;
			int leftPad = 0;

			if (ClientSession.Current.Country.SelectedLanguage.IsRightToLeft)
			{
				leftPad = (int)pixelDIPConverter.GetPixelFromDipsFloat(60);
			}
			else
			{
				rightPad = (int)pixelDIPConverter.GetPixelFromDipsFloat(60);
			}

			ToolbarTitleText.SetPadding(leftPad, 0, rightPad, 0);
		}

		// Undoes the favourites layout: no padding and start alignment.
		void ResetTitleTextLayout()
		{
			ToolbarTitleText.SetPadding(0, 0, 0, 0);
			ToolbarTitleText.Gravity = GravityFlags.Start;
		}

		/// <summary>
		/// Hides or shows the top nav based on current fragment
		/// Needs to be updated for each new fragment that needs fullscreen view
		/// </summary>
		void ToggleFullscreenForSpreadsView()
		{
			string topFragment = string.Empty;
			// When the header was recorded as hidden, this restores the status bar, the window
			// fullscreen flag, the bottom navigation and the toolbar, and sets the flag back to
			// true.
			if (_headerNavVisible == false && topFragment != "ProductPage")
			{
				if ((int)Build.VERSION.SdkInt >= 16)
				{
					Window.DecorView.SystemUiVisibility = StatusBarVisibility.Visible;
					Window.ClearFlags(WindowManagerFlags.Fullscreen);
				}
				primaryNavFrame.Visibility = ViewStates.Visible;
				Toolbar.Visibility = ViewStates.Visible;
				_headerNavVisible = true;
			}
			else if (topFragment == "ProductPage")
			{
				Toolbar.Visibility = ViewStates.Visible;
			}
		}

		// Hides the splash the first time the view model is not busy. _splashVisible is cleared
		// before the first await, so a second IsBusy change during the await does nothing. The
		// advertising ID is then read off the UI thread and given to Branch as the identity, and
		// App Launched is tagged once.
		async void RemoveSplashIfNotBusy()
		{
			if (_splashVisible && !ViewModel.IsBusy)
			{
				View splashLogo = FindViewById<View>(Resource.Id.welvalinLoadingView);
				// Clears any hardware layer on the splash logo before the overlay is hidden.
				splashLogo?.SetLayerType(LayerType.None, null);
				RelativeLayout view = FindViewById<RelativeLayout>(Resource.Id.initializingOverlayLayout);
				if (view != null)
				{
					view.Visibility = ViewStates.Gone;
				}
				_splashVisible = false;
				// A missing context or any error yields an empty string, so SetIdentity always
				// receives a value.
				string id = await Task.Run(() =>
				{
					var context = this.ApplicationContext;

					if (context == null)
						return string.Empty;

					try
					{
						return Google.Ads.Identifier.AdvertisingIdClient.GetAdvertisingIdInfo(context).Id ?? "";
					}
					catch
					{
						return string.Empty;
					}
				});

				try
				{
					// Only BranchException is caught and logged; the launch event below is tagged
					// either way.
					Branch.GetInstance().SetIdentity(id);
				}
				catch (BranchException ex)
				{
					AppCenterLoggingHelper.Instance.TrackError(ex);
				}
				Analytics.TagEvent("App Launched");
			}
		}


		// Fires for both drawers, and drawerOpening is cleared first. For the bag drawer, a
		// view-cart event is sent with the bag's currency and final value, plus a header
		// quick-link event.
		protected void DrawerLayout_DrawerOpened(object sender, DrawerLayout.DrawerOpenedEventArgs e)
		{
			drawerOpening = false;
			if (drawerLayout.IsDrawerOpen((int)GravityFlags.End))
			{
				Dictionary<Object, Object> param = new Dictionary<Object, Object>();
				param[_firebaseStrings.Currency] = shoppingBagPhoneFragment.ViewModel.SessionBag.Currency;
				param[_firebaseStrings.Value] = shoppingBagPhoneFragment.ViewModel.SessionBag.FinalOrderValue.ToCurrency();
				_analytics.SendEventToFirebase(_firebaseStrings.ViewCart, shoppingBagPhoneFragment.ViewModel.BagItems, param);
				_analytics.SendEventToFirebase("header", "nav_quicklink_name", "cart");
			}
		}

		// Listens for bag changes on the current session, when there is one.
		void AttachCurrentSessionWatchers()
		{
			if (ClientSession.Current.CurrentSession != null)
				ClientSession.Current.CurrentSession.PropertyChanged += CurrentSession_PropertyChanged;
		}

		// Only bag content and update-in-progress changes matter; the icon update is marshalled to
		// the UI thread.
		void CurrentSession_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Bag" || e.PropertyName == "BagUpdateInProgress")
				RunOnUiThread(UpdateBagIconState);
		}

		// A new CurrentSession gets its watchers first, and everything after that is skipped when
		// the BrariTra feature is not included. A login that fills account details moves to the
		// card screen unless the card is already on top. Login and cookie changes refresh the
		// header button and the PIN menu item; a PIN setting change refreshes only the menu item.
		void ClientSession_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CurrentSession")
				AttachCurrentSessionWatchers();

			if (ClientSession.Current.FeatureIncluded("BrariTra") == false)
				return;

			// On login, send the user to the braritra card fragment
			if (e.PropertyName == "BrariTraAccountDetails" && ClientSession.Current.BrariTraAccountDetails != null && SupportFragmentManager.Fragments.LastOrDefault() is CardFragment == false)
			{
				RunOnUiThread(() =>
				{
					// Built before the PIN screen is popped, so the card replaces it directly.
					var cardFragment = new CardFragment();
					// remove the braritra pin fragment
					if (SupportFragmentManager.BackStackEntryCount > 0)
					{
						var pinFrag = SupportFragmentManager.FindFragmentByTag("BraritraPinFragment");
						if (pinFrag != null)
						{
							// Pops the PIN entry inclusively, found by its back-stack name,
							// before the card is shown.
							SupportFragmentManager.PopBackStackImmediate("BraritraPinFragment", (int)PopBackStackFlags.Inclusive);
							pinFrag.Dispose();
						}
					}
					// Opened full-screen with back-stack name BraritraCardFragment, which
					// PopBraritraFragments matches later.
					Navigate(cardFragment, true, false, "BraritraCardFragment", true);
					UpdateBrariTraButtonVisibility();
					ToggleChangeBraritraPinMenuItem();
				});
			}
			else if (e.PropertyName == "IsLoggedIn" || e.PropertyName == "AppCookies")
			{
				RunOnUiThread(() =>
				{
					UpdateBrariTraButtonVisibility();
					ToggleChangeBraritraPinMenuItem();
				});
			}
			else if (e.PropertyName == "IsPinEnabled")
			{
				RunOnUiThread(() =>
				{
					ToggleChangeBraritraPinMenuItem();
				});
			}
		}

		// With checkout on, a missing session or a bag update in progress shows a spinning
		// placeholder instead of the icon and count. Otherwise the count comes from the bag view
		// model. With checkout off, only the count text is written and visibility is left alone.
		void UpdateBagIconState()
		{
			if (ClientSession.Current.IsCheckoutEnabled)
			{
				if (ClientSession.Current.CurrentSession == null || ClientSession.Current.CurrentSession.BagUpdateInProgress)
				{
					bagImageButton.Visibility = ViewStates.Invisible;
					bagItemCountTextView.Visibility = ViewStates.Invisible;
					bagItemCountTextView.Text = "";
					this.viewBagLoadingSpinner.Visibility = ViewStates.Visible;
					ShowBagIconSpinnerAnimation();
				}
				else
				{
					bagItemCountTextView.Text = shoppingBagPhoneFragment.ViewModel.ItemQtyCount.ToString();
					viewBagLoadingSpinner.ClearAnimation();
					viewBagLoadingSpinner.Visibility = ViewStates.Gone;
					bagItemCountTextView.Visibility = ViewStates.Visible;
					bagImageButton.Visibility = ViewStates.Visible;
					// Screen readers hear the translated Shopping bag, then the count, then the
					// translated items text; with a count of 3 that reads as shopping bag, 3
					// items.
					bagImageButton.ContentDescription = $"{Translate("Shopping bag")}, {bagItemCountTextView.Text}{Translate(" items")}";
				}
			}
			else
			{
				bagItemCountTextView.Text = shoppingBagPhoneFragment.ViewModel.ItemQtyCount.ToString();
			}
		}

		// Spins the placeholder around its own centre from 0 to 360 degrees every 1000 ms at a
		// steady rate. RepeatCount -1 means it repeats until ClearAnimation is called.
		void ShowBagIconSpinnerAnimation()
		{
			using (RotateAnimation anim = new RotateAnimation(0f, 360f, Dimension.RelativeToSelf, 0.5f, Dimension.RelativeToSelf, 0.5f))
			{
				anim.Duration = 1000;
				anim.Interpolator = new LinearInterpolator();
				anim.RepeatCount = -1;
				this.viewBagLoadingSpinner.StartAnimation(anim);
			}
		}


		// Runs on each resume. Each call creates new tokens and overwrites the fields, and
		// DisposeMessageSubscriptions on the matching pause releases them. Adding a message type
		// means adding a token field, a line here and a line there.
		protected void DoMessageSubscriptions()
		{
			#region Message Subscriptions

			featuresChangedMessageToken = MessageHub.Current.Subscribe<FeaturesChangedMessage>(FeaturesChangedMessageReceived);
			openSettingsPageMessageToken = MessageHub.Current.Subscribe<OpenSettingsPageMessage>(OpenSettingsPageMessageReceived);
			barcodeScannerMessageToken = MessageHub.Current.Subscribe<BarcodeScannerMessage>(BarcodeScannerMessageReceived);
			barcodeManualEntryMessageToken = MessageHub.Current.Subscribe<BarcodeManualEntryMessage>(BarcodeManualEntryMessageReceived);
			barcodeRecentScansMessageToken = MessageHub.Current.Subscribe<BarcodeRecentScansMessage>(BarcodeRecentScansMessageReceived);
			barcodeProductSelectedMessageToken = MessageHub.Current.Subscribe<BarcodeProductSelectedMessage>(BarcodeProductSelectedMessageReceived);
			barcodeNotFoundMessageToken = MessageHub.Current.Subscribe<BarcodeNotFoundMessage>(BarcodeNotFoundMessageReceived);
			categorySelectedMessageToken = MessageHub.Current.Subscribe<CategorySelectedMessage>(CategorySelectionMessageReceived);
			keywordSearchMessageToken = MessageHub.Current.Subscribe<KeywordSearchMessage>(KeywordSearchMessageReceived);
			myAccountMessageToken = MessageHub.Current.Subscribe<MyAccountMessage>(MyAccountMessageReceived);
			performKeywordSearchMessageToken = MessageHub.Current.Subscribe<PerformKeywordSearchMessage>(PerformKeywordSearchMessageReceived);
			productSelectedMessageToken = MessageHub.Current.Subscribe<ProductSelectedMessage>(ProductSelectedMessageReceived);
			productDescriptionMessageToken = MessageHub.Current.Subscribe<ProductDescriptionMessage>(ProductDescriptionMessageReceived);
			quickshopMessageToken = MessageHub.Current.Subscribe<QuickshopMessage>(QuickshopMessageReceived);
			shoppingBagMessageToken = MessageHub.Current.Subscribe<ShoppingBagMessage>(ShoppingBagMessageReceived);
			viewShoppingBagMessageToken = MessageHub.Current.Subscribe<ViewShoppingBagMessage>(ViewShoppingBagMessageReceived);
			checkoutMessageToken = MessageHub.Current.Subscribe<CheckoutMessage>(CheckoutMessageReceived);
			storeLocatorMessageToken = MessageHub.Current.Subscribe<StoreLocatorMessage>(StoreLocatorMessageReceived);
			helpMessageToken = MessageHub.Current.Subscribe<HelpMessage>(HelpMessageReceived);
			connectionChangedToken = MessageHub.Current.Subscribe<TotalPlatformCommon.Shared.Messages.ConnectionChangedMessage>(OnConnectionChangedMessage);
			homeMessageToken = MessageHub.Current.Subscribe<HomeMessage>(HomeMessageReceived);
			navigationHighlightChangedToken = MessageHub.Current.Subscribe<NavigationHighlightMessage>(NavigationHighlightMessageReceived);
			shoppingBagCategorySelectedMessageToken = MessageHub.Current.Subscribe<ShoppingBagCategorySelectedMessage>(ShoppingBagCategorySelectedMessageReceived);
			launchExternalUrlMessageToken = MessageHub.Current.Subscribe<LaunchExternalUrlMessage>(LaunchExternalUrlMessageReceived);
			saleClearanceStoreFrontMessageToken = MessageHub.Current.Subscribe<SaleClearanceStoreFrontMessage>(SaleClearanceStoreFrontMessageReceived);
			rateAppMessageToken = MessageHub.Current.Subscribe<RateAppMessage>(RateAppMessageReceived);
			sizingGuideSelectedMessageToken = MessageHub.Current.Subscribe<SizingGuideSelectedMessage>(SizingGuideSelectedMessageReceived);
			addNotificationMessageToken = MessageHub.Current.Subscribe<AddNotificationMessage>(AddNotificationMessageReceived);
			sbcOptionSelectedMessageToken = MessageHub.Current.Subscribe<SBCOptionSelectedMessage>(SBCOptionSelectedMessageRecieved);
			sbcFurtherOptionSelectedMessageToken = MessageHub.Current.Subscribe<SBCFurtherOptionSelectedMessage>(SBCFurtherOptionSelectedMessageRecieved);
			sbcFabricInformationMessageToken = MessageHub.Current.Subscribe<SBCFabricInformationMessage>(SBCFabricInformationMessageRecieved);
			drawerLayoutStateMessageToken = MessageHub.Current.Subscribe<DrawerLayoutState>(DrawerLayoutStateMessageReceived);
// The bag view model starts listening for add-to-bag here; DisposeMessageSubscriptions ends it
// with Dispose(true).
shoppingBagPhoneFragment?.ViewModel?.SubcribeToAddToBag();
			favouritesMessageToken = MessageHub.Current.Subscribe<FavouritesMessage>(FavouritesMessageReceived);
			shoppingListUpdateMessageToken = MessageHub.Current.Subscribe<ShoppingListUpdatedMessage>(ShoppingListUpdatedMessageReceived);
			displayAlertMessageToken = MessageHub.Current.Subscribe<DisplayAlertMessage>(DisplayAlertMessageReceived);
			brariTraInitMessageToken = MessageHub.Current.Subscribe<InitiateBrariTraMessage>(InitBrariTraMessageReceived);
			brariTraMyAccountMessageToken = MessageHub.Current.Subscribe<BrariTraMyAccountMessage>(BrariTraMyAccountMessageReceived);
			brariTraPinEntryMessageToken = MessageHub.Current.Subscribe<PinEntryMessage>(PinEntryMessageReceived);
			brariTraExperianResultMessageToken = MessageHub.Current.Subscribe<ExperianResultMessage>(ExperianResultMessageReceived);
			brariTraSignOutMessageToken = MessageHub.Current.Subscribe<SignoutMessage>(SignOutMessageReceived);
			selectCountryInfoMessageToken = MessageHub.Current.Subscribe<SelectedCountryInfoMessage>(SelectedCountryInfoMessageReceived);
			customerChatMessageToken = MessageHub.Current.Subscribe<CustomerChatMessage>(CustomerChatMessageReceived);
			personalisedProductMessageToken = MessageHub.Current.Subscribe<LaunchPersonalisationPortalMessage>(PersonalisedPortalMessageReceived);
			cmsStorefrontSelectedMessageToken = MessageHub.Current.Subscribe<CMSStorefrontSelectedMessage>(CMSStorefrontSelectedMessageRecieved);
			#endregion Message Subscriptions
		}

		// Brings the menu list in line with feature flags after they change, then sets the bag
		// button and bag drawer lock for checkout. The chat item is inserted at the last Divider's
		// index, just above it, only when the list holds a divider and no chat item; for example,
		// a divider at 8 puts chat at 8 and moves the divider to 9. The list is redrawn only if it
		// changed.
		void UpdateLeftNavigationDrawer()
		{
			var isMenuUpdated = false;
			int forIndex;
			if (ClientSession.Current.FeatureIncluded("CustomerChat"))
			{
				// Null propagation turns a missing adapter or list into -1 here.
				var lastDividerHelpMenuItem = leftNavigationDrawAdapter?.menuItems?.FindLastIndex(x => x.Id == NavigationDrawerMenuItem.ItemId.Divider);
				int indexOfLastDivider = lastDividerHelpMenuItem.HasValue ? lastDividerHelpMenuItem.GetValueOrDefault() : -1;
				var indexOfChatMenu = leftNavigationDrawAdapter.menuItems.FindIndex(x => x.Id == NavigationDrawerMenuItem.ItemId.CustomerChat);
				if (indexOfLastDivider >= 0 && indexOfChatMenu < 0)
				{
					isMenuUpdated = true;
					leftNavigationDrawAdapter?.menuItems?.Insert(indexOfLastDivider, new NavigationDrawerMenuItem(NavigationDrawerMenuItem.ItemId.CustomerChat, "Chat", "ChatIcon", ApplicationConstants.WelvalinNavIcon, DrawerListView_OnMenuItemSelected));
				}
			}
			else
			{
				// With chat off, an existing chat item is removed.
				int chatMenuIndex = leftNavigationDrawAdapter.menuItems.FindIndex(x => x.Id == NavigationDrawerMenuItem.ItemId.CustomerChat);
				if (chatMenuIndex >= 0)
				{
					isMenuUpdated = true;
					leftNavigationDrawAdapter.menuItems.RemoveAt(chatMenuIndex);
				}
			}
			var lastIndexOfQuickShopMenu = leftNavigationDrawAdapter?.menuItems?.FindLastIndex(x => x.Id == NavigationDrawerMenuItem.ItemId.Quickshop);
			forIndex = lastIndexOfQuickShopMenu.HasValue ? lastIndexOfQuickShopMenu.GetValueOrDefault() : -1;
			// If a Quickshop item exists and the feature is included, the Favourites index, or
			// else the Shop index, is looked up. If the item exists but the feature is no longer
			// included, the item is removed.
			if (ClientSession.Current.FeatureIncluded("QuickShop") && forIndex != -1)
			{
				lastIndexOfQuickShopMenu = leftNavigationDrawAdapter?.menuItems?.FindLastIndex(x => x.Id == NavigationDrawerMenuItem.ItemId.Favourites);
				forIndex = lastIndexOfQuickShopMenu.HasValue ? lastIndexOfQuickShopMenu.GetValueOrDefault() : -1;
				if (forIndex == -1)
				{
					lastIndexOfQuickShopMenu = leftNavigationDrawAdapter?.menuItems?.FindLastIndex(x => x.Id == NavigationDrawerMenuItem.ItemId.Shop);
					forIndex = lastIndexOfQuickShopMenu.HasValue ? lastIndexOfQuickShopMenu.GetValueOrDefault() : -1;
				}
				if (forIndex > -1)
				{
					isMenuUpdated = true;
				}
			}
			else if (forIndex > -1)
			{
				isMenuUpdated = true;
				leftNavigationDrawAdapter.menuItems.RemoveAt(forIndex);
			}

			// Checkout on shows the bag and unlocks the end drawer. Checkout off hides the bag and
			// locks the bag drawer closed, so it cannot be swiped open.
			RunOnUiThread(() =>
			{
				if (ClientSession.Current.IsCheckoutEnabled)
				{
					bagImageButton.Visibility = ViewStates.Visible;
					bagItemCountTextView.Visibility = ViewStates.Visible;
					drawerLayout.SetDrawerLockMode(DrawerLayout.LockModeUnlocked, (int)GravityFlags.End);

				}
				else
				{
					bagImageButton.Visibility = ViewStates.Invisible;
					bagItemCountTextView.Visibility = ViewStates.Invisible;
					drawerLayout.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed, (int)GravityFlags.End);
				}
			});

			// NotifyDataSetChanged runs only when the list was changed above.
			if (isMenuUpdated)
			{
				RunOnUiThread(() =>
				{
					leftNavigationDrawAdapter.NotifyDataSetChanged();
				});
			}
		}

		// Feature flag changes refresh the menu and the bag controls.
		private void FeaturesChangedMessageReceived(FeaturesChangedMessage obj)
		{
			UpdateLeftNavigationDrawer();
		}

		// Each token is released with ?., so a token that was never created is skipped.
		protected void DisposeMessageSubscriptions()
		{			
			#region MessageHub Tokens
			featuresChangedMessageToken?.Dispose();
			openSettingsPageMessageToken?.Dispose();
			categorySelectedMessageToken?.Dispose();
			keywordSearchMessageToken?.Dispose();
			performKeywordSearchMessageToken?.Dispose();
			productSelectedMessageToken?.Dispose();
			shoppingBagMessageToken?.Dispose();
			viewShoppingBagMessageToken?.Dispose();
			checkoutMessageToken?.Dispose();
			storeLocatorMessageToken?.Dispose();
			barcodeScannerMessageToken?.Dispose();
			barcodeManualEntryMessageToken?.Dispose();
			barcodeRecentScansMessageToken?.Dispose();
			barcodeProductSelectedMessageToken?.Dispose();
			barcodeNotFoundMessageToken?.Dispose();
			quickshopMessageToken?.Dispose();
			myAccountMessageToken?.Dispose();
			helpMessageToken?.Dispose();
			productDescriptionMessageToken?.Dispose();
			connectionChangedToken?.Dispose();
			homeMessageToken?.Dispose();
			navigationHighlightChangedToken?.Dispose();
			launchExternalUrlMessageToken?.Dispose();
			saleClearanceStoreFrontMessageToken?.Dispose();
			rateAppMessageToken?.Dispose();
			sbcOptionSelectedMessageToken?.Dispose();
			sbcFurtherOptionSelectedMessageToken.Dispose();
			sbcFabricInformationMessageToken.Dispose();
			drawerLayoutStateMessageToken?.Dispose();
// Ends the bag view model's add-to-bag listening that DoMessageSubscriptions started.
shoppingBagPhoneFragment?.ViewModel?.Dispose(true);
			favouritesMessageToken?.Dispose();
			shoppingListUpdateMessageToken?.Dispose();
			displayAlertMessageToken?.Dispose();
			brariTraInitMessageToken?.Dispose();
			brariTraMyAccountMessageToken?.Dispose();
			brariTraPinEntryMessageToken?.Dispose();
			brariTraExperianResultMessageToken?.Dispose();
			brariTraSignOutMessageToken?.Dispose();
			selectCountryInfoMessageToken?.Dispose();
			customerChatMessageToken?.Dispose();
			personalisedProductMessageToken?.Dispose();
			cmsStorefrontSelectedMessageToken?.Dispose();
			sizingGuideSelectedMessageToken?.Dispose();
			shoppingBagCategorySelectedMessageToken?.Dispose();
			addNotificationMessageToken?.Dispose();
			#endregion
		}

		// Counts one more completed order on the message's object. The rating prompt appears once
		// the count reaches 2 and no rating was asked before; otherwise the new count is saved.
		// For example, 1 becomes 2 and prompts, while 0 becomes 1 and is saved.
		public void RateAppMessageReceived(RateAppMessage message)
		{
			message.CompOrders.OrdersCompleted++;
			if (!message.CompOrders.RatingAlreadyRequested && message.CompOrders.OrdersCompleted >= 2)
				RateThisAppDialog(message.CompOrders.RatingAlreadyRequested, message.CompOrders.OrdersCompleted);
			else
				SaveVariables(message.CompOrders.RatingAlreadyRequested, message.CompOrders.OrdersCompleted);
		}
		#region Android Activity Overrides

		// The toolbar home button opens the menu drawer while the hamburger is shown, and acts as
		// back otherwise; base handling runs in both cases.
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (DrawerToggle.DrawerIndicatorEnabled && item.ItemId == Android.Resource.Id.Home)
			{
				drawerLayout.OpenDrawer((int)GravityFlags.Start);
			}
			else
			{
				if (item.ItemId == Android.Resource.Id.Home)
				{
					OnBackPressed();
				}
			}
			return base.OnOptionsItemSelected(item);
		}

		// Back is handled in priority order: the search overlay, history inside a web page, the
		// chat close prompt, open drawers, page-specific back, and finally the press-twice-to-exit
		// check. A NullReferenceException anywhere falls back to the platform's default back.
		public override void OnBackPressed()
		{
			try
			{
				// Make sure keyword search overlay closes on back press
				if (keywordSearchVisible)
				{
					DismissKeywordSearch();
				}
				else
				{
					Fragment currentFragment = null;

					// Get the active or last fragment
					if (this.SupportFragmentManager.BackStackEntryCount > 0)
					{
						// The top fragment is looked up only when the back stack has entries; with
						// none, the exit check runs.
						currentFragment = SupportFragmentManager.Fragments.Where(f => f != null).LastOrDefault();
					}

					// Navigate back within Web Views
					if (currentFragment != null && currentFragment is TelmeZo.Services.Interfaces.IWebView)
					{
#pragma warning disable RECS0091 // Implicitly typed variable assignment. Anonymous type should be used in 'for each' statement only
						var currentWebViewFragment = currentFragment as TelmeZo.Services.Interfaces.IWebView;
#pragma warning restore RECS0091 // Implicitly typed variable assignment. Anonymous type should be used in 'for each' statement only
						// A web page with history goes back within itself. At its first page, the
						// fragment is popped and the bag, menu and header are restored.
						if (currentWebViewFragment.HasHistoricNav())
							currentWebViewFragment.NavigateBack();
						else
						{
							// The order-tracking click disables that button, so leaving the page
							// enables it again.
							if (orderTrackingDisplayOnNavBar)
								TrackOrdersButton.Enabled = true;
							
							shoppingBagPhoneFragment.UpdateBagSessionState();
							UpdateLeftNavigationDrawer();
							SupportFragmentManager.PopBackStack();
							// The title stays while a favourites page is still in the fragment
							// list.
							if (SupportFragmentManager.Fragments.Any(x => x.Tag == "FavouritesPhoneFragment") == false)
							{
								RemoveToolbarTitleText();
							}
						}
					}
					// Close chat window if is currently visible
					else if (currentFragment != null && currentFragment is Chat.Fragments.ChatFragment)
					{
						(currentFragment as Chat.Fragments.ChatFragment)?.ShowCloseAlert();
					}
					// Close any open draws
					else if (drawerLayout.IsDrawerOpen((int)GravityFlags.Start) || drawerLayout.IsDrawerOpen((int)GravityFlags.End))
					{
						drawerLayout.CloseDrawers();
					}
					// Else we have navigated within the SPA
					else
					{
						if (currentFragment != null)
						{
							if (currentFragment is BaseFragment)
							{
								if (currentFragment.IsAdded)
								{
									// A page with its own child back stack handles back first.
									if (currentFragment.ChildFragmentManager?.BackStackEntryCount > 0)
										(currentFragment as BaseFragment).OnBackPressed();
									else if (currentFragment is ExperianFragment)
									{
										PopBraritraFragments();
									}
									else if (currentFragment is ProductPageFragment)
									{
										(currentFragment as ProductPageFragment)?.OnBackPressed();
									}
									else if (currentFragment is CardFragment)
									{
										PopBraritraFragments();
									}
									else if (currentFragment is CMSStorefrontFragment)
									{
										(currentFragment as CMSStorefrontFragment)?.OnBackPressed();
									}
									else
									{
										OnBackPressDefault(currentFragment);
									}
								}
								else
								{
									OnBackPressDefault(currentFragment);
								}
							}
							else if (currentFragment is IBarcodeView)
							{
								// Pages of the barcode flow go back to the scanner itself.
								PopBackToBarcodeFragment();
							}
							else if (currentFragment is ContingencyPhoneFragment)
							{
								// A contingency page with child fragments handles back itself;
								// with none, back leads to the exit check.
								if (((currentFragment as ContingencyPhoneFragment).ChildFragmentManager).Fragments.Count > 0)
								{
									(currentFragment as ContingencyPhoneFragment)?.OnBackPressed();
								}
								else
								{
									HandleLastBackPressTime();
								}
							}
							else
							{
								OnBackPressDefault(currentFragment);
							}
						}
						else
						{
							HandleLastBackPressTime();
						}
					}
				}

				// Tracked for every back press that did not throw.
				Analytics.TrackEvent("General", "Back", "back-cta-selected");
			}
			catch (NullReferenceException)
			{
				base.OnBackPressed();
			}
		}

		// DateTime ticks are 100 ns, so dividing by 10000 gives milliseconds. The first press, or
		// one more than 2000 ms after it, shows the toast and stores the time; a second press
		// within 2000 ms cancels the toast and finishes. For example, a press at 100000 ms shows
		// the toast. At 101500 ms the check is 100000 < 99500, which is false, so the app exits;
		// at 103000 ms it is 100000 < 101000, which is true, so the toast shows again.
		void HandleLastBackPressTime()
		{
			if (lastBackPressTime < (DateTime.Now.Ticks / 10000) - exitTimeMs)
			{
				exitToast = Toast.MakeText(this, Translate("Press again to exit the app."), ToastLength.Long);
				exitToast.Show();
				lastBackPressTime = DateTime.Now.Ticks / 10000;
			}
			else
			{
				exitToast?.Cancel();
				this.Finish();
			}
		}

		// Pops the top entry and sets the toolbar title from the first fragment in the manager's
		// list. The title comes from its Title property or, for non-BaseFragment pages, by
		// reflection; an empty title leaves the toolbar as it is. A contingency page goes to the
		// exit check instead.
		void OnBackPressDefault(Fragment activeFragment)
		{
			if (!(activeFragment is ContingencyPhoneFragment))
			{
				this.SupportFragmentManager.PopBackStack();

				Fragment f = this.SupportFragmentManager.Fragments[0];
				var baseFragment = f as BaseFragment;
				var title = string.Empty;
				if (baseFragment == null)
				{
					title = GetFragmentTitle(f);
				}
				else
				{
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
					title = baseFragment.Title;
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
				}
				if (!string.IsNullOrEmpty(title))
				{
					Toolbar.Title = title;
				}
				navigationBarFragment.ClearSelection();
			}
			else
			{
				HandleLastBackPressTime();
			}
		}

		// Only the download request is handled here: the pending download is queued when the first
		// permission was granted. Every other request code is published so the barcode scanner can
		// react.
		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
		{
			base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

			if (requestCode == DownloadRequestCode)
			{
				if (grantResults.Length > 0 && grantResults[0] == Android.Content.PM.Permission.Granted && PendingWebViewRequest != null)
				{
					((DownloadManager)
						GetSystemService(DownloadService)).Enqueue(PendingWebViewRequest);
				}
			}
			else
			{
				MessageHub.Current.PublishAsync(new BarcodeScannerPermissionsMessage(requestCode));
			}
		}

		// An empty back stack means the home page: the action bar and hamburger come back, the
		// navigation highlight is cleared and the bottom navigation is shown. Otherwise the last
		// visible BaseFragment decides whether the bottom navigation shows and, unless it is the
		// navigation bar itself, whether the hamburger shows.
		protected void OnBackStackChanged(object e, EventArgs args)
		{
			if (this.SupportFragmentManager.BackStackEntryCount == 0)
			{
				SetSupportActionBar(Toolbar);
				DrawerToggle.DrawerIndicatorEnabled = true;
				MessageHub.Current.PublishAsync(new NavigationHighlightMessage(null));
				PrimaryNavFrame.Visibility = ViewStates.Visible;
			}
			else
			{
				var fragment = this.SupportFragmentManager?.Fragments?.Where(f => f != null && f.IsVisible).OfType<BaseFragment>().LastOrDefault();

				if (fragment != null)
				{
					PrimaryNavFrame.Visibility = fragment.HidePrimaryNavigation ? ViewStates.Gone : ViewStates.Visible;
					if (!(fragment is NavigationBarFragment))
					{
						DrawerToggle.DrawerIndicatorEnabled = fragment.DrawerIndicatorEnabled;
					}
				}
			}
		}

		// Builds the custom header. It inflates the view, finds its buttons, applies the
		// AppHeaderView style for colours, logo size and alignment, and wires each button's click.
		// SetSupportActionBar must have run first, since SupportActionBar is used at once.
		protected void InitSupportActionBar()
		{
			var customView = LayoutInflater.From(this).Inflate(Resource.Layout.app_header_toolbar, null);

			SupportActionBar.SetCustomView(customView, new AndroidX.AppCompat.App.ActionBar.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));
			SupportActionBar.SetDisplayHomeAsUpEnabled(true);
			SupportActionBar.SetHomeButtonEnabled(true);
			SupportActionBar.SetDisplayShowTitleEnabled(true);
			SupportActionBar.SetDisplayShowCustomEnabled(true);

			// Looked up on the activity, which finds it once the custom view has been attached
			// above.
			ToolbarTitleText = FindViewById<TextView>(Resource.Id.toolbar_title);
			bagItemCountTextView = customView.FindViewById<TextView>(Resource.Id.fragment_bag_view_item_count);
			this.viewBagLoadingSpinner = customView.FindViewById<View>(Resource.Id.viewShoppingBagLoadingSpinner);

			this.logoImageView = customView.FindViewById<ImageView>(Resource.Id.action_navigation_home);
			searchImageButton = customView.FindViewById<ImageButton>(Resource.Id.action_search);
			bagImageButton = customView.FindViewById<ImageButton>(Resource.Id.shopping_bag);
			FavouritesImageButton = customView.FindViewById<ImageButton>(Resource.Id.action_Favourites);
			TrackOrdersButton = customView.FindViewById<ImageButton>(Resource.Id.action_trackorders);

			BrariTraButton = customView.FindViewById<ImageButton>(Resource.Id.braritra_button);
			BrariTraButtonHintOval = customView.FindViewById<ImageView>(Resource.Id.braritra_button_hint_oval);

			var imageProvider = IoCContainer.Current.Resolve<TotalPlatformCommon.Android.Providers.IAndroidImageProvider>();

			var controlStyleProvider = IoCContainer.Current.Resolve<TotalPlatformCommon.Shared.Providers.IControlStyleProvider>();
			var appHeaderStyle = controlStyleProvider.GetStyle<AppHeaderViewStyle>("AppHeaderView");

			// The spinner drawable is named in the style and resolved by name at run time.
			if (!string.IsNullOrEmpty(appHeaderStyle.AndroidBagLoadingSpinnerDrawable))
			{
				var drawableId = Resources.GetIdentifier(appHeaderStyle.AndroidBagLoadingSpinnerDrawable, "drawable", PackageName);
				viewBagLoadingSpinner.Background = Resources.GetDrawable(drawableId, this.Theme);
			}

			if (appHeaderStyle.AndroidBagCountTextSize.HasValue)
			{
				bagItemCountTextView.SetTextSize(Android.Util.ComplexUnitType.Dip, (float)appHeaderStyle.AndroidBagCountTextSize.Value);
			}

			bagItemCountTextView.SetTextColor(appHeaderStyle.HeaderForegroundColour.ToAndroid());
			ToolbarTitleText.SetTextColor(appHeaderStyle.HeaderForegroundColour.ToAndroid());
			SupportActionBar.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(appHeaderStyle.HeaderBackgroundColour.ToAndroid()));
			customView.SetBackgroundColor(appHeaderStyle.HeaderBackgroundColour.ToAndroid());

			logoImageView.SetImageResource(Resource.Drawable.logo_welvalin);
			logoImageView.SetColorFilter(appHeaderStyle.HeaderForegroundColour.ToAndroid());
			// Logo width and height come from the style in dp and are converted to pixels.
			logoImageView.LayoutParameters.Width = pixelDIPConverter.GetPixelFromDips((float)appHeaderStyle.HeaderLogoSizeInDips.Width);
			logoImageView.LayoutParameters.Height = pixelDIPConverter.GetPixelFromDips((float)appHeaderStyle.HeaderLogoSizeInDips.Height);
			// For a centred logo, it is taken out of its chains and pinned to all four parent
			// edges with a 72 dp right margin, so it centres in the width to the left of that
			// margin.
			if (appHeaderStyle.HeaderLogoAlignment == AppHeaderLogoAlignment.Centred)
			{
				int rightMargin = pixelDIPConverter.GetPixelFromDips(72f);

				ConstraintLayout appHeaderToolbar = customView as ConstraintLayout;
				var constraints = new ConstraintSet();
				constraints.Clone(appHeaderToolbar);
				constraints.RemoveFromHorizontalChain(Resource.Id.action_navigation_home);
				constraints.RemoveFromVerticalChain(Resource.Id.action_navigation_home);
				constraints.Connect(Resource.Id.action_navigation_home, ConstraintSet.Left, ConstraintSet.ParentId, ConstraintSet.Left);
				constraints.Connect(Resource.Id.action_navigation_home, ConstraintSet.Right, ConstraintSet.ParentId, ConstraintSet.Right, rightMargin);
				constraints.Connect(Resource.Id.action_navigation_home, ConstraintSet.Top, ConstraintSet.ParentId, ConstraintSet.Top);
				constraints.Connect(Resource.Id.action_navigation_home, ConstraintSet.Bottom, ConstraintSet.ParentId, ConstraintSet.Bottom);
				constraints.ApplyTo(appHeaderToolbar);
			}

			searchImageButton.SetImageBitmap(imageProvider.GetHeaderSearchIcon());
			searchImageButton.SetScaleType(ImageView.ScaleType.Center);
			bagImageButton.SetImageBitmap(imageProvider.GetHeaderBagIcon());
			bagImageButton.SetScaleType(ImageView.ScaleType.Center);

			searchImageButton.ContentDescription = Translate("Search");
			TrackOrdersButton.ContentDescription = Translate("Track orders");
			BrariTraButton.ContentDescription = Translate("Braritra");

			// The icon comes from the view model as a bitmap image; any other image type gives no
			// bitmap.
			TrackOrdersButton.SetImageBitmap((ViewModel.TrackOrdersIcon as NGraphics.BitmapImage)?.Bitmap);
			TrackOrdersButton.SetScaleType(ImageView.ScaleType.Center);
			TrackOrdersButton.Visibility = orderTrackingDisplayOnNavBar && ClientSession.Current.FeatureEnabled("OrderTracking") ? ViewStates.Visible : ViewStates.Gone;

			// Disabled on tap, so repeat taps do nothing until back or a header refresh enables it
			// again. The spinner shown here is removed when MyAccountMessageReceived finishes.
			TrackOrdersButton.Click += (sender, e) =>
			{
				TrackOrdersButton.Enabled = false;
				if (welvalinLoadingSpinner == null)
				{
					welvalinLoadingSpinner = LayoutInflater.Inflate(Resource.Layout.loading_spinner, null);
				}
				overlayLayout.AddView(welvalinLoadingSpinner);
				// TargetUrl is relative and is joined to the host of the session-transfer redirect
				// in MyAccountMessageReceived.
				MyAccountMessage myAcountOrdersPageMessage = new MyAccountMessage(MyAccountMessageInstruction.Open)
				{
					TargetUrl = "secure/account/MyAccount/OrderTracking",
					Title = Translate("Order Tracking")
				};
				Analytics.TrackEvent("Header", "Order Tracking", string.Empty);
				MessageHub.Current.PublishAsync(myAcountOrdersPageMessage);
				_analytics.SendEventToFirebase("header", "nav_quicklink_name", "order tracking");
			};

			// The keyboard is hidden first. With a PIN set up, the PIN is requested if required;
			// otherwise details are fetched without waiting and the card is shown. Without a PIN,
			// a user whose card is not enabled is asked first, and one whose card is enabled goes
			// straight to sign-in.
			BrariTraButton.Click += (sender, e) =>
			{
				var inputManager = (Android.Views.InputMethods.InputMethodManager)this.GetSystemService(Context.InputMethodService);
				if (inputManager != null)
				{
					if (CurrentFocus?.WindowToken != null)
					{
						inputManager?.HideSoftInputFromWindow(CurrentFocus.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
					}
				}
				if (ClientSession.Current.IsPinEnabled)
				{
					if (ClientSession.Current.IsPinRequired)
					{
						MessageHub.Current.PublishAsync(new PinEntryMessage { PresentationStyle = TelmeZo.Enumerations.Braritra.PinEntryPresentationStyle.SignIn });
					}
					else
					{
						// Not awaited; the card screen opens while the details load.
						ClientSession.Current.GetBrariTraDetails().ConfigureAwait(false);
						var cardFragment = new CardFragment();
						Navigate(cardFragment, true, false, "BraritraCardFragment", true);
					}
				}
				else if (!((TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<TelmeZo.IKeychainService>() as KeychainService)?.CardEnabled ?? false))
				{
					AlertDialog.Builder builder = new AlertDialog.Builder(this);
					builder.SetNegativeButton("No", delegate { });
					builder.SetPositiveButton("Yes", delegate { SignIntoBrariTra(); });
					builder.SetTitle("Would you like to enable your card?");
					builder.SetMessage("A braritra card may also be posted to your home address if you do not already have one.");
					builder.Show();
				}
				else
				{
					SignIntoBrariTra();
				}
				_analytics.SendEventToFirebase("header", "nav_quicklink_name", "braritra");
			};

			searchImageButton.Click += (sender, args) =>
			{
				MessageHub.Current?.PublishAsync(new KeywordSearchMessage());
				Analytics.TrackEvent("Nav Bar", "Search", string.Empty);
				_analytics.SendEventToFirebase(_firebaseStrings.Search, "search_box", "open");
			};

			bagImageButton.Click += (sender, args) =>
			{
				if (ClientSession.Current.IsCheckoutEnabled)
				{
					MessageHub.Current?.PublishAsync(new ShoppingBagMessage());
					Analytics.TrackEvent("Nav Bar", "Bag", string.Empty);
				}
			};
			// Greys the logo while pressed and restores the header colour on release or cancel.
			// Handled is false, so the Click handler below still receives the tap.
			logoImageView.Touch += (tSender, tEventArgs) =>
			{
				switch (tEventArgs.Event.Action)
				{
					case MotionEventActions.Down:
						this.logoImageView.SetColorFilter(_headerLogoGreyColor);
						break;
					case MotionEventActions.Up:
						this.logoImageView.SetColorFilter(appHeaderStyle.HeaderForegroundColour.ToAndroid());
						break;
					case MotionEventActions.Cancel:
						this.logoImageView.SetColorFilter(appHeaderStyle.HeaderForegroundColour.ToAndroid());
						break;
				}
				tEventArgs.Handled = false;
			};
			logoImageView.Click += (sender, args) =>
			{
				MessageHub.Current?.PublishAsync(new HomeMessage());
				_analytics.SendEventToFirebase("header", "welvalin_icon", "back to homepage");
			};

			// PWP-1016: FavouritesButton Inits here
			if (ClientSession.Current?.FeatureEnabled("Favourites") ?? false)
			{
				// Removing the handler before adding it keeps a single handler even if this runs
				// again.
				FavouritesImageButton.Visibility = ViewStates.Visible;
				FavouritesImageButton.Click -= FavouritesImageButton_Click;
				FavouritesImageButton.Click += FavouritesImageButton_Click;
			}
			// PWP-1041: BrariTraButton Inits here
			UpdateBrariTraButtonVisibility();
			// Hidden from accessibility because the bag button's description already reads the
			// count.
			bagItemCountTextView.ImportantForAccessibility = ImportantForAccessibility.No;
		}
		// Nothing changes while a favourites page is in the fragment list.
		public void UpdateBrariTraButtonVisibility()
		{
			// PWP: FavouritePageFragment should show only BrariTraButton
			if (!(SupportFragmentManager.Fragments.Any(x => x.Tag == "FavouritesPhoneFragment")))
			{
				// The Braritra button and order tracking share one place: Braritra wins when the
				// feature is on and the user is a Braritra user by cookie or keychain.
				if ((ClientSession.Current?.FeatureIncluded("BrariTra") ?? false) && (ClientSession.Current?.AppCookies?.NPUI == true || ClientSession.Current?.keychainService?.BrariTraUserSignedIn == true))
				{
					BrariTraButton.Visibility = ViewStates.Visible;
					orderTrackingDisplayOnNavBar = false;
					TrackOrdersButton.Visibility = ViewStates.Gone;
				}
				else
				{
					BrariTraButton.Visibility = ViewStates.Gone;
					orderTrackingDisplayOnNavBar = true;
					TrackOrdersButton.Enabled = true;
					TrackOrdersButton.Visibility = ClientSession.Current.FeatureEnabled("OrderTracking") ? ViewStates.Visible : ViewStates.Gone;
				}
			}
		}

		// Starts sign-in for an existing customer at the sign-in path, but only when the feature
		// is included.
		void SignIntoBrariTra()
		{
			if (ClientSession.Current?.FeatureIncluded("BrariTra") ?? false)
			{
				MessageHub.Current.PublishAsync(new InitiateBrariTraMessage()
				{
					TargetURL = "secure/account/myaccount/braritra/signin",
					ExistingNPCustomer = true
				});
			}
		}

		// A count above zero shows the filled icon and tags the button HasFavourites. Zero or less
		// shows the empty icon with HasNoFavourites. Errors are logged, not thrown.
		public void SetFavouriteIcon(int shoppingListItemsCount)
		{
			if (ClientSession.Current?.FeatureEnabled("Favourites") ?? false)
			{
				try
				{
					NGraphics.IImage image;

					if (shoppingListItemsCount > 0)
					{
						image = ViewModel.ImgFavouriteWithItemIcon;
						FavouritesImageButton.Tag = "HasFavourites";
						FavouritesImageButton.ContentDescription = $"{Translate("Favourites")} - {Translate("Has Favourites")}";
					}
					else
					{
						image = ViewModel.ImgFavouritesEmptyIcon;
						FavouritesImageButton.Tag = "HasNoFavourites";
						FavouritesImageButton.ContentDescription = $"{Translate("Favourites")} - {Translate("Has No Favourites")}";
					}
					FavouritesImageButton.SetImageBitmap((image as NGraphics.BitmapImage)?.Bitmap);
				}
				catch(Exception ex)
				{
					System.Console.WriteLine(ex.Message);
					IoCContainer.Current.Resolve<IAppCenterLoggingProvider>().TrackEvent($"StartPhoneActivity", ex.Message, null, "SetFavouriteIcon");
				}
			}
		}

		// Disabled at once, so a second tap does not publish a second message.
		protected void FavouritesImageButton_Click(object sender, EventArgs e)
		{
			FavouritesImageButton.Enabled = false;
			MessageHub.Current?.PublishAsync(new FavouritesMessage());
			Analytics.TrackEvent("Nav Bar", "Favourites", string.Empty);
			_analytics.SendEventToFirebase("header", "nav_quicklink_name", "favourites");
		}

		// Tints the toolbar navigation icon with the header foreground colour.
		void SetToolbarNavigationIconColour()
		{
			var controlStyleProvider = IoCContainer.Current
				.Resolve<TotalPlatformCommon.Shared.Providers.IControlStyleProvider>();
			var appHeaderStyle =
				controlStyleProvider.GetStyle<AppHeaderViewStyle>("AppHeaderView");
			Toolbar.NavigationIcon.SetTint(appHeaderStyle.HeaderForegroundColour.ToAndroid()
				.ToArgb());
		}

		// Finds the drawer views, wires the close buttons and hamburger toggle, and builds the
		// menu list. Items go in this order: My Account, Shop, then Favourites, Quickshop, Store
		// Locator, Order Tracking and Barcode Scanner when enabled, Country, Chat when included,
		// and then the help and app items. With every optional item off, FAQs sits at index 3.
		protected void InitDrawer()
		{
			drawerLayout = FindViewById<WelvalinDrawerLayout>(Resource.Id.drawer_layout);
			startBurgerMenuConstraintLayout = FindViewById<ConstraintLayout>(Resource.Id.left_drawer);
			closeMenuImagewView = FindViewById<ImageView>(Resource.Id.closeMenuImagewView);
			closeMenuImagewView.ContentDescription = Translate("Close");
			closeBagImageView = shoppingBagPhoneFragment?.CloseBagImageView;

			startBurgerMenuConstraintLayout.SetOnClickListener(this);
			closeMenuImagewView.SetOnClickListener(this);
			// The close button belongs to the bag fragment, so that fragment must have been found
			// before this runs.
			closeBagImageView.SetOnClickListener(this);

			// The toggle draws the hamburger and is also a drawer listener, so it is added to the
			// layout to animate along with the drawer.
			DrawerToggle = new ActionBarDrawerToggle(this, drawerLayout, Resource.String.open_drawer, Resource.String.close_drawer);

			var controlStyleProvider = IoCContainer.Current.Resolve<TotalPlatformCommon.Shared.Providers.IControlStyleProvider>();
			var appHeaderStyle = controlStyleProvider.GetStyle<AppHeaderViewStyle>("AppHeaderView");

			DrawerToggle.DrawerArrowDrawable.Color = (int)appHeaderStyle.HeaderForegroundColour.ToAndroid();
			drawerLayout.AddDrawerListener(DrawerToggle);
			drawerLayout.DrawerOpened += DrawerListView_OnDrawerOpened;
			drawerLayout.DrawerStateChanged += DrawerListView_DrawerStateChanged;
			// Matches the hamburger icon to the drawer's current state.
			DrawerToggle.SyncState();

			var drawerMenuItems = new List<NavigationDrawerMenuItem>();
			drawerMenuItems.Add(new NavigationDrawerMenuItem(
				NavigationDrawerMenuItem.ItemId.MyAccount, Translate("My Account"), "MyAccountWhite",
				ApplicationConstants.WelvalinNavIconMyAccount, DrawerListView_OnMenuItemSelected));
			drawerMenuItems.Add(new NavigationDrawerMenuItem(
				NavigationDrawerMenuItem.ItemId.Shop, Translate("Shop"), "WelvalinIcon",
				ApplicationConstants.WelvalinNavIcon, DrawerListView_OnMenuItemSelected));

			// Menu order matters: chat and the Change PIN item are inserted later by their
			// position welvalin to the divider and the FAQ item.
			SetFavouritesIconDrawerNavigation(drawerMenuItems);

			if (ClientSession.Current.FeatureIncluded("QuickShop"))
			{
				drawerMenuItems.Add(new NavigationDrawerMenuItem(
					NavigationDrawerMenuItem.ItemId.Quickshop, Translate("Quickshop"), "QuickshopIcon",
					ApplicationConstants.WelvalinNavIcon, DrawerListView_OnMenuItemSelected));
			}
			if (ClientSession.Current.FeatureIncluded("StoreLocator"))
			{
				drawerMenuItems.Add(new NavigationDrawerMenuItem(
					NavigationDrawerMenuItem.ItemId.StoreLocator, Translate("Store Locator"), "StoreLocatorIconBlack",
					ApplicationConstants.WelvalinNavIcon, DrawerListView_OnMenuItemSelected));
			}
			AddTrackOrdersToDrawerNavigation(drawerMenuItems);
			if (ClientSession.Current.FeatureIncluded("BarcodeScanner"))
			{
				drawerMenuItems.Add(new NavigationDrawerMenuItem(
					NavigationDrawerMenuItem.ItemId.BarcodeScanner, Translate("Barcode Scanner"), "BarcodeScannerIcon",
					ApplicationConstants.WelvalinNavIcon, DrawerListView_OnMenuItemSelected));
			}

			drawerMenuItems.Add(new NavigationDrawerMenuItem(
				NavigationDrawerMenuItem.ItemId.CountryRegion,
				Translate("Country / Region"), null, ApplicationConstants.WelvalinNavIcon,
				DrawerListView_OnMenuItemSelected,
				ClientSession.Current?.Country?.FlagImgUrl));

			if (ClientSession.Current.FeatureIncluded("CustomerChat"))
			{
				drawerMenuItems.Add(new NavigationDrawerMenuItem(
					NavigationDrawerMenuItem.ItemId.CustomerChat,
					Translate("Chat"),
					"ChatIcon",
					ApplicationConstants.WelvalinNavIcon,
					DrawerListView_OnMenuItemSelected));
			}

			drawerMenuItems.Add(new NavigationDrawerMenuItem(
				NavigationDrawerMenuItem.ItemId.HelpFaq, Translate("FAQs"), null,
				ApplicationConstants.WelvalinNavIconArrow, DrawerListView_OnMenuItemSelected));
			drawerMenuItems.Add(new NavigationDrawerMenuItem(
				NavigationDrawerMenuItem.ItemId.HelpTermsAndConditions, Translate("Terms & Conditions"),
				null, ApplicationConstants.WelvalinNavIconArrow,
				DrawerListView_OnMenuItemSelected));
			drawerMenuItems.Add(new NavigationDrawerMenuItem(
				NavigationDrawerMenuItem.ItemId.HelpSecurityAndPrivacyPolicy, Translate("Cookies & Privacy Policy"), null,
				ApplicationConstants.WelvalinNavIconArrow, DrawerListView_OnMenuItemSelected));
			drawerMenuItems.Add(new NavigationDrawerMenuItem(
				NavigationDrawerMenuItem.ItemId.HelpContactUs, Translate("Contact Us"), null,
				ApplicationConstants.WelvalinNavIconArrow, DrawerListView_OnMenuItemSelected));
			drawerMenuItems.Add(new NavigationDrawerMenuItem(
				NavigationDrawerMenuItem.ItemId.Careers, Translate("Careers @ Welvalin"), null,
				ApplicationConstants.WelvalinNavIconArrow,
				DrawerListView_OnMenuItemSelected));
			// RateThisApplication is already translated and versioned; it is passed through
			// Translate again here.
			drawerMenuItems.Add(new NavigationDrawerMenuItem(
				NavigationDrawerMenuItem.ItemId.RateThisApp, Translate(RateThisApplication), null,
				ApplicationConstants.WelvalinNavIconArrow,
				DrawerListView_OnMenuItemSelected));
			drawerMenuItems.Add(new NavigationDrawerMenuItem(
				NavigationDrawerMenuItem.ItemId.AppSettings, Translate("App Settings"), null,
				ApplicationConstants.WelvalinNavIconArrow,
				DrawerListView_OnMenuItemSelected));

			// The adapter keeps this list as menuItems, which later methods edit in place.
			var leftDrawer = FindViewById<RecyclerView>(Resource.Id.drawer_listview);
			leftNavigationDrawAdapter = new NavigationDrawerAdapter(drawerMenuItems);
			leftDrawer.SetAdapter(leftNavigationDrawAdapter);
			leftDrawer.SetLayoutManager(new LinearLayoutManager(this) as RecyclerView.LayoutManager);

			// Closing the menu drawer is tracked; closing the bag drawer turns off edit mode for
			// every bag item.
			drawerLayout.DrawerClosed += (sender, e) =>
			{
				if (e.DrawerView.Id == Resource.Id.left_drawer)
				{
					IDictionary<string, string> param = new Dictionary<string, string>();
					param.Add("State", "Dismissed by User");
					Analytics.TagEvent("Nav Drawer", "Accessed Navigation Drawer", param);
				}
				else if (e.DrawerView.Id == Resource.Id.left_drawer_bag)
				{
					shoppingBagPhoneFragment.TurnOffEditModeForAll();
				}
			};
		}

		// Keeps the Change PIN item in step with Braritra sign-in and PIN. It is inserted at the
		// FAQs index so it sits just above it; for example, FAQs at 5 gives Change PIN at 5 and
		// moves FAQs to 6. Insertion reads the keychain's PinEnabled, while removal reads the
		// session's IsPinEnabled. The list is redrawn every time.
		protected void ToggleChangeBraritraPinMenuItem()
		{
			// Created once, so Contains and Remove can find the same object.
			if (changePinNavigationItem == null)
			{
				changePinNavigationItem =
										new NavigationDrawerMenuItem(
											NavigationDrawerMenuItem.ItemId.ChangePin, Translate("Change Braritra Pin"),
											string.Empty, ApplicationConstants.WelvalinNavIcon, async (NavigationDrawerMenuItem obj) =>
											{
												CloseDrawers();
												Analytics.TrackEvent("BrariTra Card", "Change Pin", "Change CTA");
												MessageHub.Current.PublishAsync(new PinEntryMessage { PresentationStyle = TelmeZo.Enumerations.Braritra.PinEntryPresentationStyle.Update });
											}, null, Resource.Drawable.braritra_icon_blue);
			}
			// Change PIN is shown only for a signed-in Braritra user with a PIN, placed just above
			// FAQs; it is removed once either stops being true.
			if (!leftNavigationDrawAdapter.menuItems.Contains(changePinNavigationItem)
				&& (ClientSession.Current.FeatureIncluded("BrariTra")
					&& ClientSession.Current?.keychainService?.PinEnabled == true
					&& ClientSession.Current?.keychainService?.BrariTraUserSignedIn == true))
			{
				leftNavigationDrawAdapter.menuItems.Insert(leftNavigationDrawAdapter.menuItems.FindIndex(x => x.Id == NavigationDrawerMenuItem.ItemId.HelpFaq),
					changePinNavigationItem);
			}
			else if (leftNavigationDrawAdapter.menuItems.Contains(changePinNavigationItem)
				&& (ClientSession.Current?.keychainService?.BrariTraUserSignedIn != true
				|| ClientSession.Current?.IsPinEnabled != true))
			{
				leftNavigationDrawAdapter.menuItems.Remove(changePinNavigationItem);
			}
			leftNavigationDrawAdapter.NotifyDataSetChanged();
		}

		// Adds the favourites item only when the feature is on, using the notification icon when
		// the last count was above zero.
		protected void SetFavouritesIconDrawerNavigation(List<NavigationDrawerMenuItem> drawerMenuItems)
		{

			if (ClientSession.Current.FeatureEnabled("Favourites"))
			{
				var iconUrl = ShoppingListCount > 0 ? "FavouriteNotification" : "FavouriteDrawerIcon";
				favouritesNavDrawMenuItem = new NavigationDrawerMenuItem(
					NavigationDrawerMenuItem.ItemId.Favourites, Translate("Favourites"), iconUrl,
					ApplicationConstants.WelvalinNavIcon, DrawerListView_OnMenuItemSelected);
				drawerMenuItems.Add(favouritesNavDrawMenuItem);
			}
		}

		// Adds the order-tracking item when that feature is on.
		protected void AddTrackOrdersToDrawerNavigation(List<NavigationDrawerMenuItem> drawerMenuItems)
		{
			if (ClientSession.Current.FeatureEnabled("OrderTracking"))
			{
				var orderTrackMenuItem = new NavigationDrawerMenuItem(
					NavigationDrawerMenuItem.ItemId.OrderTracking, Translate("Order Tracking"), "OrderTrackingBlack",
					ApplicationConstants.WelvalinNavIcon, DrawerListView_OnMenuItemSelected);
				drawerMenuItems.Add(orderTrackMenuItem);
			}
		}

		// Changes only the icon of the existing item and redraws; nothing is added when the item
		// is missing.
		protected void UpdateFavouritesIconDrawerNavigation()
		{
			if (ClientSession.Current.FeatureEnabled("Favourites"))
			{
				var iconUrl = ShoppingListCount > 0 ? "FavouriteNotification" : "FavouriteDrawerIcon";

				if (favouritesNavDrawMenuItem != null)
				{
					favouritesNavDrawMenuItem.SvgIcon = iconUrl;
				}
				leftNavigationDrawAdapter.NotifyDataSetChanged();
			}
		}

		// The close buttons are hidden while a drawer is dragged or settling, and one is shown
		// again when a drawer comes to rest open. The bag close button shows only when the menu
		// drawer is not open.
		protected void DrawerListView_DrawerStateChanged(object sender, DrawerLayout.DrawerStateChangedEventArgs e)
		{
			if (e.NewState == DrawerLayout.StateIdle)
			{
				if (drawerLayout.IsDrawerOpen((int)GravityFlags.Start))
				{
					closeMenuImagewView.Visibility = ViewStates.Visible;
				}
				else if (drawerLayout.IsDrawerOpen((int)GravityFlags.End))
				{
					closeBagImageView.Visibility = ViewStates.Visible;
				}
			}
			else
			{
				closeMenuImagewView.Visibility = ViewStates.Invisible;
				closeBagImageView.Visibility = ViewStates.Invisible;
			}
		}

		// Fires for both drawers, alongside DrawerLayout_DrawerOpened. Opening the bag drawer
		// rebuilds the bag and tracks shoppingbag; opening the menu drawer tracks
		// navigationdrawer.
		protected void DrawerListView_OnDrawerOpened(object sender, DrawerLayout.DrawerOpenedEventArgs e)
		{
			var targetDepartment = "navigationdrawer";
			if (e.DrawerView.Id == Resource.Id.left_drawer_bag)
			{
				shoppingBagPhoneFragment.InitShoppingBag(false);
				targetDepartment = "shoppingbag";
			}

			Analytics.PixelSearchTrack(new PixelTrackData(PixelTrackType.Other, true, string.Empty, targetDepartment));
			IDictionary<string, string> param = new Dictionary<string, string>();
			param.Add("State", "Opened by User");
			Analytics.TagEvent("Nav Drawer", "Accessed Navigation Drawer", param);
		}

		// Every selection closes the drawers, clears the navigation highlight and logs the item's
		// text when it has one. The switch then acts on the item's id. The spinner is inflated
		// here, but only My Account shows it.
		protected void DrawerListView_OnMenuItemSelected(NavigationDrawerMenuItem menuItem)
		{
			if (welvalinLoadingSpinner == null)
			{
				welvalinLoadingSpinner = LayoutInflater.Inflate(Resource.Layout.loading_spinner, null);
			}
			drawerLayout.CloseDrawers();
			navigationBarFragment.ClearSelection();
			if (!string.IsNullOrEmpty(menuItem.Text))
			{
				IDictionary<string, string> param = new Dictionary<string, string>();
				param.Add("State", "Opened by User");
				param.Add("Menu Option Selected", menuItem.Text);
				Analytics.TagEvent("Nav Drawer", "Accessed Navigation Drawer", param);
			}

			switch (menuItem.Id)
			{
				case NavigationDrawerMenuItem.ItemId.MyAccount:
					overlayLayout.AddView(welvalinLoadingSpinner);

					MessageHub.Current.PublishAsync(new MyAccountMessage(MyAccountMessageInstruction.Open));
					TrackDrawerGA("My Account");
					_analytics.SendEventToFirebase("header", "nav_quicklink_name", "my account");
					break;
				case NavigationDrawerMenuItem.ItemId.Careers:
					MessageHub.Current.PublishAsync(new LaunchExternalUrlMessage(null,"https://careers.shop.example/"));
					TrackDrawerGA("Careers");
					break;
				case NavigationDrawerMenuItem.ItemId.Shop:
					// Pops the whole back stack, returning to the home page.
					this.SupportFragmentManager.PopBackStack(null, (int)PopBackStackFlags.Inclusive);
					DrawerToggle.DrawerIndicatorEnabled = true;
					TrackDrawerGA("Shop");
					break;
				case NavigationDrawerMenuItem.ItemId.Favourites:
					MessageHub.Current.PublishAsync(new FavouritesMessage());
					TrackDrawerGA("Favourites");
					_analytics.SendEventToFirebase("header", "nav_quicklink_name", "favourites");
					break;
				case NavigationDrawerMenuItem.ItemId.Quickshop:
					MessageHub.Current.PublishAsync(new QuickshopMessage());
					TrackDrawerGA("Quick Shop");
					break;
				case NavigationDrawerMenuItem.ItemId.BarcodeScanner:
					MessageHub.Current.PublishAsync(new BarcodeScannerMessage());
					TrackDrawerGA("Barcode Scanner");
					break;
				case NavigationDrawerMenuItem.ItemId.StoreLocator:
					MessageHub.Current.PublishAsync(new StoreLocatorMessage(null));
					TrackDrawerGA("Store Locator");
					break;
				case NavigationDrawerMenuItem.ItemId.HelpContactUs:
					MessageHub.Current.PublishAsync(new HelpMessage("contact-us"));
					TrackDrawerGA("Contact Us");
					_analytics.SendEventToFirebase("footer", "popover_links", "Contact Us");
					break;
				case NavigationDrawerMenuItem.ItemId.HelpFaq:
					MessageHub.Current.PublishAsync(new HelpMessage("faq"));
					TrackDrawerGA("Help FAQ");
					_analytics.SendEventToFirebase("footer", "popover_links", "FAQ");
					break;
				case NavigationDrawerMenuItem.ItemId.HelpSecurityAndPrivacyPolicy:
					MessageHub.Current.PublishAsync(new HelpMessage("cookies-and-privacy-policy"));
					TrackDrawerGA("Privacy Policy");
					_analytics.SendEventToFirebase("footer", "popover_links", "Privacy Policy");
					break;
				case NavigationDrawerMenuItem.ItemId.HelpTermsAndConditions:
					MessageHub.Current.PublishAsync(new HelpMessage("terms-and-conditions"));
					TrackDrawerGA("Help Terms And Conditions");
					_analytics.SendEventToFirebase("footer", "popover_links", "Terms and Conditions");
					break;
				case NavigationDrawerMenuItem.ItemId.AppSettings:
					StartActivityForResult(new Intent(this, typeof(SettingsActivity)), SettingsActivityRequestCode);
					TrackDrawerGA("Settings");
					break;
				// Opens the store app's page; when no app handles the market link, the web page is
				// opened instead.
				case NavigationDrawerMenuItem.ItemId.RateThisApp:
					try
					{
						StartActivity(new Intent(Intent.ActionView,
							Android.Net.Uri.Parse(
								"market://details?id=com.example.shop&hl=en")));
					}
					catch (ActivityNotFoundException)
					{
						StartActivity(new Intent(Intent.ActionView,
							Android.Net.Uri.Parse(
								"https://play.google.com/store/apps/details?id=com.example.shop&hl=en")));
					}
					TrackDrawerGA("Rate The App");
					_analytics.SendEventToFirebase("footer", "popover_links", "Rate This App");
					break;
				case NavigationDrawerMenuItem.ItemId.CountryRegion:
					MessageHub.Current.PublishAsync(new SelectedCountryInfoMessage());
					_analytics.SendEventToFirebase("header", "country_select_open", "open");
					break;
				case NavigationDrawerMenuItem.ItemId.OrderTracking:
					MyAccountMessage myAcountOrdersPageMessage = new MyAccountMessage(MyAccountMessageInstruction.Open)
					{
						TargetUrl = "secure/account/MyAccount/OrderTracking",						
						Title = Translate("Order Tracking")
					};
					TrackDrawerGA("Order Tracking");
					MessageHub.Current.PublishAsync(myAcountOrdersPageMessage);
					_analytics.SendEventToFirebase("header", "nav_quicklink_name", "order tracking");
					break;
				case NavigationDrawerMenuItem.ItemId.CustomerChat:
					MessageHub.Current.PublishAsync(new CustomerChatMessage(""));
					break;
				// An id with no matching case shows a placeholder toast.
				default:
					Toast.MakeText(this, "TODO: Handle '" + menuItem.Text + "' click", ToastLength.Short).Show();
					TrackDrawerGA("Error");
					break;
			}
		}

		private void TrackDrawerGA(string ActionString)
		{
			Analytics.TrackEvent("Drawer", ActionString, string.Empty);
		}

		// Result code 0 is Canceled. Any other code from settings or country selection, such as Ok
		// which is -1, finishes this screen and starts again from the splash screen. The country
		// case also fades between the two screens.
		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			if (requestCode == SettingsActivityRequestCode && resultCode != 0)
			{
				Finish();
				StartActivity(new Intent(Android.App.Application.Context, typeof(SplashActivity)));
			}
			if (requestCode == CountrySelectActivityRequestCode && resultCode != 0)
			{
				Finish();
				StartActivity(new Intent(Android.App.Application.Context, typeof(SplashActivity)));
				OverridePendingTransition(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut);
			}

			base.OnActivityResult(requestCode, resultCode, data);
		}

		#endregion Android Activity Overrides

		#region Controlling Fragments

		// Flags 0 pops every entry above the scanner's transaction but leaves the scanner in
		// place. Nothing happens before the scanner has opened.
		public void PopBackToBarcodeFragment()
		{
			if (barcodeTransactionId != null)
			{
				this.RunOnUiThread(() =>
				{
					this.SupportFragmentManager.PopBackStack(barcodeTransactionId.Value, 0);
				});
			}
		}

		// Shows a fragment and returns the commit id, or 0 when the activity is finishing or
		// destroyed. Normal pages replace the main container and full-screen pages replace the
		// full-screen container. The hamburger state, animations, toolbar title and back-stack
		// entry are all set in the same call, and the tag doubles as the back-stack name.
		public int Navigate(Fragment fragment, bool addToBackStack = false, bool drawerIndicatorEnabled = false, string tag = null, bool fullScreen = false)
		{
			if (DrawerToggle != null)
			{
				RunOnUiThread(() =>
				{
					DrawerToggle.DrawerIndicatorEnabled = drawerIndicatorEnabled;

					var targetFragment = (fragment as BaseFragment);
					if (targetFragment != null)
					{
						targetFragment.DrawerIndicatorEnabled = drawerIndicatorEnabled;
					}
				});
			}

			FragmentTransaction transaction = null;
			if (string.IsNullOrEmpty(tag))
			{
				// A missing tag gets a new GUID, so every entry has a unique name.
				tag = Guid.NewGuid().ToString();
			}
			if (!fragment.IsAdded)
			{
				transaction = this.SupportFragmentManager.BeginTransaction();
				transaction.Add(fragment, tag);
			}

			// If we intend to navigate to a full-screen fragment (video, fullscreen webview, etc), we remove
			// the current fragment if it is also full-screen as that full-screen fragment has already
			// been added to our transaction. The main nav is not added to the transaction at this point and will
			// not be replaced.
			if (!fullScreen)
			{
				// If our previous fragment was full-screen we need to remove it. Otherwise, it will stay in the back stack
				// and cause our main navigation to appear above the welvalin fragment. If we leave our full-screen fragment
				// in the container, it will cause WebViews to appear in a weird post state until they complete any pending
				// content rendering.
				if (fullScreenFragmentTag != string.Empty)
				{
					// The last BaseFragment or BaseWebFragment is checked. If it is full-screen,
					// its tag is taken, so that fragment is removed in the same transaction that
					// adds the new page.
					var currentFragment = SupportFragmentManager.Fragments.LastOrDefault(f => f is BaseFragment || f is BaseWebFragment);

					if (currentFragment is BaseFragment)
					{
						var frag = currentFragment as BaseFragment;
						if (frag.IsFullScreen)
						{
							fullScreenFragmentTag = frag.Tag;
						}
					}
					else if (currentFragment is BaseWebFragment)
					{
						var frag = currentFragment as BaseWebFragment;
						if (frag.IsFullScreen)
						{
							fullScreenFragmentTag = frag.Tag;
						}
					}

					var fullScreenFragment = this.SupportFragmentManager.FindFragmentByTag(fullScreenFragmentTag);
					if (fullScreenFragment != null)
					{
						transaction.Remove(fullScreenFragment);
					}

				}


				var baseFragment = fragment as BaseFragment;
#pragma warning disable RECS0017 // Possible compare of value type with 'null'
				if (baseFragment != null)
#pragma warning restore RECS0017 // Possible compare of value type with 'null'
				{
					// Enter and pop-exit animations come from the page; the other two are none.
					transaction.SetCustomAnimations(baseFragment.AnimationResource, 0, 0, baseFragment.ExitAnimationResource);
				}
				else
				{
					transaction.SetCustomAnimations(0, 0, 0, 0);
				}
				transaction.Replace(Resource.Id.main_nav_fragment, fragment, tag);

				// The title is the page's Title, or for other types a Title property read by
				// reflection; an empty title keeps the current toolbar title.
				var title = string.Empty;
				if (baseFragment == null)
				{
					title = GetFragmentTitle(fragment);
				}
				else
				{
					title = baseFragment.Title;
				}
				if (!string.IsNullOrEmpty(title))
				{
					this.Toolbar.Title = title;
				}
			}
			else
			{
				var baseFragment = fragment as BaseFragment;
				if (baseFragment != null)
				{
					transaction.SetCustomAnimations(baseFragment.AnimationResource, 0, 0, baseFragment.ExitAnimationResource);
				}

				// Remembered so the welvalin non-full-screen navigation can remove this fragment from
				// the full-screen container.
				fullScreenFragmentTag = tag;
				transaction.Replace(Resource.Id.main_fullscreen_container, fragment, tag);
				var title = GetFragmentTitle(fragment);
				if (!string.IsNullOrEmpty(title))
				{
					this.Toolbar.Title = title;
				}
			}
			// The back-stack entry name equals the tag, which is what PopBraritraFragments matches,
			// for example "BraritraPinFragment".
			if (addToBackStack)
				transaction.AddToBackStack(tag);
			// No commit happens on a finishing activity, and from API 17 a destroyed one is also
			// skipped; both cases return 0.
			if (!this.IsFinishing)
			{
				if ((int)Build.VERSION.SdkInt >= 17)
				{
					if (!this.IsDestroyed)
						return transaction.CommitAllowingStateLoss();
				}
				else
					return transaction.CommitAllowingStateLoss();
			}

			return 0;

		}

		// Removes the PIN, card, web and Experian Braritra screens. It always runs on the UI
		// thread, so the removal happens after the call returns.
		public void PopBraritraFragments()
		{
			RunOnUiThread(() =>
			{
				// Walks the back stack from the top down so each pop by id hits the entries that
				// are still there; every Braritra entry is popped inclusively, together with
				// anything above it.
				for (int i = SupportFragmentManager.BackStackEntryCount - 1; i >= 0; i--)
				{
					// Example with names Home, BraritraPinFragment, BraritraCardFragment from the
					// bottom: i = 2 pops the card, i = 1 pops the PIN, and Home stays.
					var entry = SupportFragmentManager.GetBackStackEntryAt(i);
					if (entry != null)
					{
						if (entry.Name == "BraritraPinFragment" || entry.Name == "BraritraCardFragment" || entry.Name == "BraritraWebViewFragment" || entry.Name == "BraritraExperianFragment")
							SupportFragmentManager.PopBackStack(entry.Id, (int)PopBackStackFlags.Inclusive);
						else if (entry.Name == "ContingencyPhoneFragment")
						{
							// A contingency page stays on the stack; it is found by the same name
							// as its tag.
							var fragment = SupportFragmentManager.FindFragmentByTag(entry.Name) as Fragments.Contingency.ContingencyPhoneFragment;

							// The contingency screen is kept; only its nested Braritra frame is
							// hidden, and the overlay buttons show again only while a PIN is
							// enabled.
							if (fragment?.ChildFragmentManager.BackStackEntryCount > 0)
							{
								fragment.ToggleBraritraFrameLayout(showFrameLayout: false);
								fragment.ToggleBraritraOverlayElements(ClientSession.Current?.IsPinEnabled == true ? ViewStates.Visible : ViewStates.Gone);
							}
						}
					}
				}
			});
		}

		// Called instead of recreation for the changes listed in ConfigurationChanges. Fragments
		// that ask to reattach are detached and attached again to rebuild their views, except a
		// hidden product page and the store locator and product description pages. The title
		// allows 20 ems in landscape and 11 in portrait, and a bag drawer still opening is closed.
		public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);

			DrawerToggle.SyncState();

			// Reattach fragments on configuration change, if the fragment returns true for reattach.
			foreach (var fragment in SupportFragmentManager.Fragments.Where(f => f != null && f is BaseFragment))
			{
				var baseFragment = (fragment as BaseFragment);
				if (baseFragment.ShouldReattachOnRotate)
				{
					if (baseFragment.Tag != "ProductPage" || baseFragment.IsVisible)
					{
						if (!(baseFragment.Tag == "StoreLocator" || baseFragment.Tag == "ProductDescription"))
						{
							// Detach then attach in one transaction tears down and rebuilds the
							// view for the new configuration.
							SupportFragmentManager.BeginTransaction().Detach(fragment).Attach(fragment).CommitAllowingStateLoss();
							// Pass through rotation to support native views such as maps on PDP.
							baseFragment?.OnConfigurationChanged(newConfig);
						}
					}
				}
			}
			if (this.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
			{
				Analytics.TrackEvent("General", "Rotate", "device-rotated-from-portrait-to-landscape");
				ToolbarTitleText.SetMaxEms(20);
			}
			else
			{
				Analytics.TrackEvent("General", "Rotate", "device-rotated-from-landscape-to-portrait");
				ToolbarTitleText.SetMaxEms(11);
			}

			ToggleFullscreenForSpreadsView();

			if (drawerOpening)
				drawerLayout.CloseDrawers();
		}

		// Reads a public string property named Title; returns null when the fragment is null or
		// has no such property.
		private string GetFragmentTitle(Fragment fragment)
		{
			PropertyInfo propertyInfo = fragment?.GetType().GetProperty("Title", typeof(string));

			return propertyInfo?.GetValue(fragment) as string;
		}

		#endregion Controlling Fragments

		#region Protected

		// Opens settings for a result, so returning with a result restarts the app through the
		// splash.
		protected void OpenSettingsPageMessageReceived(OpenSettingsPageMessage message)
		{
			RunOnUiThread(() =>
			 {
				 StartActivityForResult(new Intent(this, typeof(SettingsActivity)), SettingsActivityRequestCode);
			 });
		}

		// Shows a favourites alert of the type given by the message.
		protected void DisplayAlertMessageReceived(DisplayAlertMessage message)
		{
			RunOnUiThread(() =>
			{
				FavouritesAlertDialog =
						 new FavouritesAlertViewDialog(this, message.AlertType);
				FavouritesAlertDialog.Show();
			});
		}

		// Stores the count first, since the drawer icon update reads ShoppingListCount.
		protected void ShoppingListUpdatedMessageReceived(ShoppingListUpdatedMessage message)
		{
			RunOnUiThread(() =>
			{
				ShoppingListCount = message.ShoppingListItemsCount;

				SetFavouriteIcon(message.ShoppingListItemsCount);
				UpdateFavouritesIconDrawerNavigation();
			});
		}

		// My Account is removed first so favourites does not stack on top of it; favourites then
		// goes on the back stack as a normal page.
		protected void FavouritesMessageReceived(FavouritesMessage message)
		{
			RunOnUiThread(() =>
			{
				RemoveFragmentFromView("MyAccountFragment");
				navigationBarFragment?.ClearSelection();
				var favouritesFragment = new FavouritesPhoneFragment();
				Navigate(favouritesFragment, true, false, "FavouritesPhoneFragment", false);
			});
		}

		// Keeps the commit id so PopBackToBarcodeFragment can return here; the scanner opens
		// full-screen when the fragment asks for it.
		protected void BarcodeScannerMessageReceived(BarcodeScannerMessage message)
		{
			RunOnUiThread(() =>
			{
				navigationBarFragment?.ClearSelection();

				var barcodeScanner = new BarcodeScannerFragment();
				barcodeTransactionId = Navigate(barcodeScanner, true, false, "BarcodeScannerFragment",
					barcodeScanner.IsFullScreen);
			});
		}

		protected void BarcodeManualEntryMessageReceived(BarcodeManualEntryMessage message)
		{
			RunOnUiThread(() =>
			{
				navigationBarFragment.ClearSelection();

				var barcodeManualEntry = new BarcodeManualEntryFragment(message.ManualEntryMode);

				Navigate(barcodeManualEntry, true, false, "BarcodeManualEntryFragment",
					barcodeManualEntry.IsFullScreen);
			});
		}

		protected void BarcodeRecentScansMessageReceived(BarcodeRecentScansMessage message)
		{
			RunOnUiThread(() =>
			{
				navigationBarFragment.ClearSelection();

				var barcodeRecentScans = new BarcodeRecentScansFragment();

				Navigate(barcodeRecentScans, true, false, "BarcodeRecentScansFragment",
					barcodeRecentScans.IsFullScreen);
			});
		}

		// Turns a scanned item into an ordinary product selection, handled by
		// ProductSelectedMessageReceived.
		protected void BarcodeProductSelectedMessageReceived(BarcodeProductSelectedMessage message)
		{
			var productSelectedMessage = new ProductSelectedMessage(null, message.ItemNumber);
			MessageHub.Current.PublishAsync(productSelectedMessage);
		}

		protected void BarcodeNotFoundMessageReceived(BarcodeNotFoundMessage message)
		{
			RunOnUiThread(() =>
			{
				navigationBarFragment.ClearSelection();
				var barcodeNotFound = new BarcodeNotFoundFragment();

				Navigate(barcodeNotFound, true, false, "BarcodeNotFoundFragment",
					barcodeNotFound.IsFullScreen);
			});
		}

		// Routes a category choice. A to Z brands and sale-and-clearance open only when an API URL
		// is given. A URL holding #browser opens outside the app with the marker removed, so
		// shop/help#browser becomes shop/help. Anything else opens search results with the
		// hamburger shown.
		protected void CategorySelectionMessageReceived(CategorySelectedMessage message)
		{
			RunOnUiThread(() =>
			{
				drawerLayout?.CloseDrawers();
				if (navigationBarFragment != null)
				{
					navigationBarFragment?.ClearSelection();
				}

				if (message.SearchType == SearchType.AZBrands)
				{
					var azBrandsFragment = IoCContainer.Current.Construct<AZBrandsFragment>();

					azBrandsFragment.ViewModel.TargetUrl = message.ApiUrl;
					if (!string.IsNullOrEmpty(message.ApiUrl))
					{
						Navigate(azBrandsFragment, true, false, "AZBrandsFragment");
					}
				}
				else if (message.SearchType == SearchType.SaleAndClearance)
				{
					var searchResultsPhoneFragment = new SearchResultsPhoneFragment();
					searchResultsPhoneFragment.ViewModel.InitialApiUrl = message.ApiUrl;

					if (!string.IsNullOrEmpty(message.ApiUrl))
					{
						Navigate(searchResultsPhoneFragment, true, true, "SearchResultsFragment");
					}

				}
				else if (message.Url != null && message.Url.Contains("#browser"))
				{
					// LaunchLinkExternally adds the web root to links that do not start with http.
					LaunchLinkExternally(message.Url.Replace("#browser", ""));
				}
				else
				{
					var searchResultsPhoneFragment = new SearchResultsPhoneFragment();
					searchResultsPhoneFragment.ViewModel.SearchType = message.SearchType;
					searchResultsPhoneFragment.ViewModel.InitialApiUrl = message.ApiUrl;
					searchResultsPhoneFragment.ViewModel.InitialUrl = message.Url;
					searchResultsPhoneFragment.ViewModel.InitialDepartment = message.DepartmentCategory;

					Navigate(searchResultsPhoneFragment, true, true, "SearchResultsFragment");
					if (message.DepartmentCategory != null)
					{
						searchResultsPhoneFragment.ResultsCreatedFromDepartment = message.DepartmentCategory;
					}
				}
			});
		}

		// Marks search as visible at once so back closes it, and copies whether the top page hides
		// the bottom navigation so dismissal can restore it. It then hides the bottom navigation
		// and adds the search page to the full-screen container, unless a page with its tag is
		// already there.
		protected void KeywordSearchMessageReceived(KeywordSearchMessage message)
		{
			keywordSearchVisible = true;

			if (keywordSearchFragment == null)
				keywordSearchFragment = new KeywordSearchPhoneFragment();
			var frag = SupportFragmentManager.Fragments.LastOrDefault();
			if (frag != null)
			{
				if (frag is BaseFragment baseFragment)
				{
					keywordSearchFragment.HidePrimaryNavigation = baseFragment.HidePrimaryNavigation;
				}
			}

			RunOnUiThread(() =>
			{
				PrimaryNavFrame.Visibility = ViewStates.Gone;

				// If keyword search is not already displaying, let's show it and
				//   remove non keyword search fragment if being used
				if (SupportFragmentManager.FindFragmentByTag("KeywordSearchFragment") == null)
				{
					navigationBarFragment.ClearSelection();

					var transaction = this.SupportFragmentManager.BeginTransaction();
					// Any other KeywordSearchPhoneFragment instance is removed in the same
					// transaction, so only one search page is shown.
					var searchFragment = this.SupportFragmentManager.Fragments.FirstOrDefault(f =>
						f.GetType() == typeof(KeywordSearchPhoneFragment));

					if (searchFragment != null)
					{
						transaction.Remove(searchFragment);
					}
					transaction.Add(Resource.Id.main_fullscreen_container, keywordSearchFragment,
						"KeywordSearchFragment");
					transaction.Commit();
				}
			});

		}

		// A Close instruction goes back. Otherwise the session is transferred to get a redirect,
		// and each header keeps only its first value. On failure, only the spinner is removed.
		protected async void MyAccountMessageReceived(MyAccountMessage message)
		{
			if (message.Instruction != MyAccountMessageInstruction.Close)
			{
				RedirectData webData = await TransferSessionRequest();

				if (webData != null)
				{
					IDictionary<string, string> headers = new Dictionary<string, string>();

					foreach (KeyValuePair<string, IEnumerable<string>> value in webData.Headers)
					{
						headers.Add(value.Key, value.Value.First());
					}

					// Cross-Thread exception is thrown when accessing view models from this thread
					RunOnUiThread(() =>
					{
						this.navigationBarFragment.ClearSelection();
						// Redirect to My Account as usual
						var url = webData.RedirectUri.AbsoluteUri;

						var targetUrl = string.IsNullOrEmpty(message.TargetUrl) ? null : 
							Uri.TryCreate(message.TargetUrl, UriKind.Absolute, out Uri uriResult) ? 
							uriResult.AbsoluteUri
							: $"{webData.RedirectUri.Scheme}://{webData.RedirectUri.Host}/{message.TargetUrl}";
						// The message's title wins; otherwise the title is My Account when logged
						// in and Sign In when not.
						string pageTitle = !string.IsNullOrEmpty(message.Title) ? message.Title :
							ClientSession.Current?.IsLoggedIn ?? false ? Translate("My Account") : Translate("Sign In");
						var baseWebFragment = new BaseWebFragment(url, headers, null)
						{
							IsFullScreen = true,
							TitleText = pageTitle,
							TargetUrl = targetUrl,
							CloseCallback = () => { OnBackPressed(); }
						};
						// Opened full-screen with back-stack name MyAccountFragment, which
						// RemoveFragmentFromView looks for.
						Navigate(baseWebFragment, true, false, "MyAccountFragment", baseWebFragment.IsFullScreen);

						overlayLayout.RemoveView(welvalinLoadingSpinner);
					});

					Analytics.TagEvent("My Account Accessed");
				}
				else
				{
					RunOnUiThread(() =>
					{
						overlayLayout.RemoveView(welvalinLoadingSpinner);
					});
				}
			}
			else
			{
				OnBackPressed();
			}
		}

		// Runs the transfer through TaskRunner.RunSafe and returns its result only when the task
		// completed without a fault; otherwise returns null.
		private async Task<RedirectData> TransferSessionRequest()
		{
			IOrderService orderService = IoCContainer.Current.Resolve<IOrderService>();
			var transferSessionTask = orderService.TransferSessionToAccount();

			await TaskRunner.RunSafe(transferSessionTask);

			return transferSessionTask.IsCompleted && !transferSessionTask.IsFaulted ? transferSessionTask.Result : null;
		}

		// Builds the results page from the message, closes the search overlay and opens the
		// results with the hamburger shown.
		protected void PerformKeywordSearchMessageReceived(PerformKeywordSearchMessage message)
		{
			var searchResultsFragment = new SearchResultsPhoneFragment();
			searchResultsFragment.ViewModel.SearchType = message.SearchType;
			searchResultsFragment.ViewModel.InitialKeyword = message.Keyword;
			searchResultsFragment.ViewModel.InitialFilter = message.Filter;
			searchResultsFragment.ViewModel.IsSuggestion = message.IsSuggestion;
			if (message == null)
				return;

			DismissKeywordSearch();

			RunOnUiThread(() =>
			{
				Navigate(searchResultsFragment, true, true, "SearchResultsFragment");
			});
		}
		// function closes the keyword search page.
		public void DismissKeywordSearch()
		{
			// Cleared at once, before the removal runs on the UI thread.
			keywordSearchVisible = false;

			RunOnUiThread(() =>
			{
				var transaction = this.SupportFragmentManager.BeginTransaction();
				transaction.Remove(keywordSearchFragment);
				transaction.Commit();
				navigationBarFragment?.ClearSelection();

				// The bottom navigation follows the page that is now on top.
				var frag = SupportFragmentManager.Fragments.LastOrDefault();
				if (frag != null)
				{
					if (frag is BaseFragment baseFragment)
					{
						PrimaryNavFrame.Visibility = baseFragment.HidePrimaryNavigation
							? ViewStates.Gone
							: ViewStates.Visible;
					}
				}
			});
		}

		// Ignored when Quickshop is not included; otherwise opened as a normal page on the back
		// stack.
		protected void QuickshopMessageReceived(QuickshopMessage message)
		{
			if (ClientSession.Current.FeatureIncluded("QuickShop"))
			{
				RunOnUiThread(() =>
				{
					navigationBarFragment?.ClearSelection();

					var quickshopPhoneFragment = new QuickshopPhoneFragment();

					Navigate(quickshopPhoneFragment, true);
				});
			}
		}

		// Refreshes cookies first, then pops to the first back-stack entry inclusively, which
		// empties the stack and leaves the home page. Nothing else happens when the stack is
		// already empty.
		protected void HomeMessageReceived(HomeMessage message)
		{
			RunOnUiThread(async () =>
			{
				await ClientSession.Current.UpdateApplicationCookies(false);
				if (SupportFragmentManager.BackStackEntryCount > 0)
				{
					SetSupportActionBar(Toolbar);
					navigationBarFragment.ClearSelection();
					var firstBackStackEntry = SupportFragmentManager.GetBackStackEntryAt(0);
					SupportFragmentManager.PopBackStack(firstBackStackEntry.Id, (int)PopBackStackFlags.Inclusive);
					DrawerToggle.DrawerIndicatorEnabled = true;
					MessageHub.Current.PublishAsync(new NavigationHighlightMessage(null));
				}
			});
		}

		protected void SaleClearanceStoreFrontMessageReceived(SaleClearanceStoreFrontMessage saleClearanceStoreFrontMessage)
		{
			RunOnUiThread(() =>
			{
				navigationBarFragment.ClearSelection();

				// The filter view model comes from the container and is set up as a new sale only
				// when departments were sent.
				var saleClearanceFilterViewModel = IoCContainer.Current.Resolve<SaleClearanceFilterViewModel>();
				if (saleClearanceStoreFrontMessage.Departments != null && saleClearanceStoreFrontMessage.Departments.Count > 0)
				{

					saleClearanceFilterViewModel.SearchType = saleClearanceStoreFrontMessage.SearchType;
					saleClearanceFilterViewModel.NewSale = true;
					saleClearanceFilterViewModel.Departments = saleClearanceStoreFrontMessage.Departments;

				}

				Navigate(new SaleClearanceStoreFrontFragment(saleClearanceStoreFrontMessage.SearchType, saleClearanceFilterViewModel), true, true, "SaleClearanceStoreFrontFragment");
			});
		}

		// Asks before leaving the app; the URL opens only when OK is chosen.
		protected void LaunchExternalUrlMessageReceived(LaunchExternalUrlMessage message)
		{
			RunOnUiThread(() =>
			{
				Alert.Show(Translate("You are leaving the app"), Translate("Sorry, this is not yet available in app. Selecting OK will transfer you to our Mobile site to continue browsing."), true, 
					(okClicked) => 
				{
					if (okClicked)
					{
						StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(message.Url)));
					}
				});
			});
		}

		// If the same item is already on top, nothing happens. A storefront link or configurable
		// product opens the configurable product page; otherwise a product page is built from the
		// message. For sale searches, a results page on top is popped first without animation, so
		// the product page replaces it.
		protected void ProductSelectedMessageReceived(ProductSelectedMessage message)
		{
			semaphore.Wait();
			RunOnUiThread(() =>
			{
				if (message.Source == SourceContextType.ColourSwatch)
				{
					DismissKeywordSearch();
				}
				else if (message.Source == SourceContextType.BarcodeScanner)
				{
					drawerLayout.CloseDrawers();
				}

				// The pattern match skips navigation when the top fragment is a product page
				// showing the same item number.
				if (!(SupportFragmentManager.Fragments.LastOrDefault() is ProductPageFragment prevPDP && prevPDP.ViewModel.ItemNumber == message.ItemNumber))
				{
					if (message.StoreFrontLinkUrl != null ||
						ClientSession.Current.AppConfig.IsConfigurablePDP(message.SpreadUrl))
					{
						var sbcPageFragment = new SBCProductPageFragment();
						// The storefront link is used when present, otherwise the spread URL.
						sbcPageFragment.ViewModel.TargetAPIUrl = message.StoreFrontLinkUrl ??
																 message.SpreadUrl;
						Navigate(sbcPageFragment, true, false, "SBCProductPage", false);
					}
					else
					{
						navigationBarFragment?.ClearSelection();

						if (message.SearchType == SearchType.Sale)
						{
							// If item is selected from search results then we need to remove search
							// results fragment and smount product page fragment
							if (SupportFragmentManager?.Fragments?.LastOrDefault() is SearchResultsBaseFragment)
							{
								SupportFragmentManager.PopBackStackImmediate();
								OverridePendingTransition(0, 0);
							}
						}

						var productPageFragment = new ProductPageFragment();
						productPageFragment.ViewModel.ClearanceItemInfoItem = message.ClearanceItemInfoItem;
						productPageFragment.ViewModel.PageReference = message.PageReference;
						productPageFragment.ViewModel.ItemNumber = message.ItemNumber;
						productPageFragment.ViewModel.SelectedColor = message.SelectedColour;
						productPageFragment.ViewModel.SetItems = message.SetItems;
						productPageFragment.ViewModel.Content = message.ShotContent;
						// InitRequired is false because the view model is filled here.
						productPageFragment.ViewModel.InitRequired = false;
						productPageFragment.ViewModel.SpreadUrl = message.SpreadUrl;

						Navigate(productPageFragment, true, false, "ProductPage");
					}
				}
			});
			semaphore.Release();
		}

		// Configurable product options page, pushed on the back stack as a normal page.
		protected void SBCOptionSelectedMessageRecieved(SBCOptionSelectedMessage message)
		{
			var sbcOptionsFragment = new SBCOptionsFragment();
			Navigate(sbcOptionsFragment, true, false, "FragmentTagSBCProductOptionsPage", false);

		}

		protected void SBCFurtherOptionSelectedMessageRecieved(SBCFurtherOptionSelectedMessage message)
		{
			// The further-info and fabric-info pages share the tag
			// FragmentTagSBCProductMoreInfoPage.
			var sbcFurtoptionsFragment = new SBCFurtherInfoFragment(message.SelectedPage);
			Navigate(sbcFurtoptionsFragment, true, false, "FragmentTagSBCProductMoreInfoPage", false);
		}

		protected void SBCFabricInformationMessageRecieved(SBCFabricInformationMessage message)
		{
			var sbcFabInfoFragment = new SBCFabricInfoFragment();
			Navigate(sbcFabInfoFragment, true, false, "FragmentTagSBCProductMoreInfoPage", false);
		}

		// Locks or unlocks the drawers on the UI thread, as the message asks.
		protected void DrawerLayoutStateMessageReceived(DrawerLayoutState message)
		{
			RunOnUiThread(() =>
			{
				if (message.isDrawerLock)
				{
					DrawerLayout_LockRightOpenDrawer();
				}
				else
				{
					DrawerLayout_UnLockRightOpenDrawer();
				}
			});
		}

		// Acts only when the bag drawer is open. All drawers are locked against gestures, and the
		// menu drawer is closed from code, so the bag stays open.
		protected void DrawerLayout_LockRightOpenDrawer()
		{
			if (drawerLayout.IsDrawerOpen((int)GravityFlags.End))
			{
				drawerLayout.SetDrawerLockMode(DrawerLayout.LockModeLockedOpen);
				drawerLayout.CloseDrawer((int)GravityFlags.Start);
			}
		}

		// The menu drawer is closed either way; drawers are unlocked only while the bag is open.
		protected void DrawerLayout_UnLockRightOpenDrawer()
		{
			drawerLayout.CloseDrawer((int)GravityFlags.Start);
			if (drawerLayout.IsDrawerOpen((int)GravityFlags.End))
			{
				drawerLayout.SetDrawerLockMode(DrawerLayout.LockModeUnlocked);
			}
		}

		// Product description opens full-screen when the fragment asks for it.
		protected void ProductDescriptionMessageReceived(ProductDescriptionMessage message)
		{
			RunOnUiThread(() =>
			{
				navigationBarFragment.ClearSelection();
				var productPageDescriptionFragment = new ProductPageDescriptionFragment(message.ActiveStyle, message.ActiveSubStyle, message.ActiveCustomColour);
				Navigate(productPageDescriptionFragment, true, false, "ProductDescription", productPageDescriptionFragment.IsFullScreen);
			});
		}

		// The portal view model is set up from the message before the page is shown.
		private void PersonalisedPortalMessageReceived(LaunchPersonalisationPortalMessage msg)
		{
			RunOnUiThread(() =>
			{
				navigationBarFragment.ClearSelection();
				var portalFragment = new PersonalisedItemFragment();
				portalFragment.ViewModel.Init(msg);
				Navigate(portalFragment, true, false, "PersonalisedItem", portalFragment.IsFullScreen);
			});
		}

		private void CMSStorefrontSelectedMessageRecieved(CMSStorefrontSelectedMessage obj)
		{
			RunOnUiThread(() => {
				navigationBarFragment.ClearSelection();
				var storeFrontFragment = new CMSStorefrontFragment(obj.PageId);
				Navigate(storeFrontFragment, true, false, nameof(CMSStorefrontFragment), storeFrontFragment.IsFullScreen);
			});
		}

		// A null message or department clears the navigation highlight.
		protected void NavigationHighlightMessageReceived(NavigationHighlightMessage message)
		{
			RunOnUiThread(() =>
			{
				if (message?.HighlightedDepartment != null)
				{
					navigationBarFragment?.UpdateNavigationHighlight(message.HighlightedDepartment);
				}
				else
				{
					navigationBarFragment?.UpdateNavigationHighlight(null);
				}
			});
		}

		// A category chosen from the bag closes any open drawer.
		protected void ShoppingBagCategorySelectedMessageReceived(ShoppingBagCategorySelectedMessage message)
		{
			if (drawerLayout.IsDrawerOpen((int)GravityFlags.Start) ||
				drawerLayout.IsDrawerOpen((int)GravityFlags.End))
			{
				drawerLayout.CloseDrawers();
			}
		}

		// Opens the bag drawer from anywhere, closing the menu drawer first. drawerOpening marks
		// the open as in progress for rotation handling.
		protected void ShoppingBagMessageReceived(ShoppingBagMessage message)
		{
			// Cross-Thread exception is thrown when accessing view models from this thread
			RunOnUiThread(() =>
			{
				navigationBarFragment?.ClearSelection();

				if (drawerLayout.IsDrawerOpen((int)GravityFlags.Start))
				{
					drawerLayout.CloseDrawer((int)GravityFlags.Start);
				}

				drawerOpening = true;
				drawerLayout.OpenDrawer((int)GravityFlags.End);
			});
		}

		// Removes every fragment whose tag equals name and pops one back-stack entry per match. A
		// null tag counts as an empty string.
		public void RemoveFragmentFromView(string name)
		{
			FragmentManager fragmentManager = this.SupportFragmentManager;
			if (fragmentManager != null)
			{
				foreach (Fragment fragment in fragmentManager?.Fragments)
				{
					if ((fragment?.Tag ?? "") == name)
					{
						FragmentTransaction fragmentTransaction = fragmentManager.BeginTransaction();
						fragmentTransaction.Remove(fragment);
						fragmentTransaction.Commit();
						fragmentManager.PopBackStack();
					}
				}
			}
		}

		// Works like ShoppingBagMessageReceived, but also removes My Account and tells the bag
		// view model which item to scroll to. ScrollItem is set from the calling thread.
		protected void ViewShoppingBagMessageReceived(ViewShoppingBagMessage message)
		{
			// Cross-Thread exception is thrown when accessing view models from this thread
			RunOnUiThread(() =>
			{
				RemoveFragmentFromView("MyAccountFragment");
				navigationBarFragment?.ClearSelection();

				if (drawerLayout.IsDrawerOpen((int)GravityFlags.Start))
				{
					drawerLayout.CloseDrawer((int)GravityFlags.Start);
				}

				drawerOpening = true;

				drawerLayout.OpenDrawer((int)GravityFlags.End);
			});

			var shoppingBagViewModel = IoCContainer.Current.Resolve<ShoppingBagViewModel>();

			if (shoppingBagViewModel != null)
			{
				shoppingBagViewModel.ScrollItem = message.Item;
			}
		}

		// Checkout opens with its close action routed through OnBackPressed.
		protected void CheckoutMessageReceived(CheckoutMessage message)
		{
			RunOnUiThread(() =>
			{
				var checkoutPhoneWebFragment = new CheckoutPhoneWebFragment
				{
					CloseCallback = () => { OnBackPressed(); },
					TitleText = Translate("Checkout"),
				};
				Navigate(checkoutPhoneWebFragment, true, false, "CheckOut", checkoutPhoneWebFragment.IsFullScreen);
			});
		}

		// The store locator is built through the container's Construct rather than new.
		protected void StoreLocatorMessageReceived(StoreLocatorMessage message)
		{
			RunOnUiThread(() =>
			{
				navigationBarFragment?.ClearSelection();
				var storeLocatorPhoneFragment = IoCContainer.Current.Construct<StoreLocatorPhoneFragment>();
				Navigate(storeLocatorPhoneFragment, true, false, "StoreLocator");
			});
		}

		// International configurations open help without a back-stack entry; others add one, so
		// back returns to the previous page.
		protected void HelpMessageReceived(HelpMessage message)
		{
			if (ClientSession.Current?.AppConfig?.IsInternational == true)
			{
				navigationBarFragment.ClearSelection();

				RunOnUiThread(() =>
				{
					var helpPhoneFragment = new HelpPhoneFragment();
					helpPhoneFragment.ViewModel.SelectedHelpTopicId = message.SelectedHelpId;
					Navigate(helpPhoneFragment);
				});
			}
			else
			{
				RunOnUiThread(() =>
				{
					navigationBarFragment.ClearSelection();
					var helpPhoneFragment = new HelpPhoneFragment();
					helpPhoneFragment.ViewModel.SelectedHelpTopicId = message.SelectedHelpId;
					Navigate(helpPhoneFragment, true);
				});
			}
			
		}

		protected void CloseDrawers()
		{
			drawerLayout.CloseDrawers();
		}

		#endregion Protected

		#region OnClickListener

		// The bag close button and tooltip are matched by reference, while the menu and its close
		// button are matched by id.
		public void OnClick(View v)
		{
			if (v == closeBagImageView)
			{
				drawerLayout.CloseDrawers();
				return;
			}
			if (v == BrariTraToolTipView)
			{
				HideBrariTraToolTip();
				return;
			}
			switch (v.Id)
			{
				case Resource.Id.left_drawer:
				case Resource.Id.startBurgerMenuConstraintLayout:
				case Resource.Id.closeMenuImagewView:
					drawerLayout.CloseDrawers();
					break;
			}
		}

		#endregion OnClickListener

		#region IntentActions

		protected async override void HandleIntentAction()
		{
			var sections = this.Intent?.Data?.PathSegments?.ToList();
			if (Android.Content.Intent.ActionView.Equals(this.Intent.Action) && sections != null)
			{
				foreach (string section in sections)
				{
					switch (section.ToLower().Trim())
					{
						case "continueshopping":
							SupportFragmentManager.PopBackStack(null, (int)PopBackStackFlags.Inclusive);
							DrawerToggle.DrawerIndicatorEnabled = true;
							await shoppingBagPhoneFragment?.RefreshAync();
							break;
						case "home":
							SupportFragmentManager.PopBackStack(null, (int)PopBackStackFlags.Inclusive);
							DrawerToggle.DrawerIndicatorEnabled = true;
							break;
						case "account":
							myAccountLinkPending = true;
							break;
					}
				}
			}
		}

		#endregion IntentActions

		#region Payment

		protected void OnConnectionChangedMessage(TotalPlatformCommon.Shared.Messages.ConnectionChangedMessage message)
		{
			ConnectionChangedNetworkCheck();
		}

		// Acts only when back online with the contingency page on top. That page is popped, the
		// PIN is required again and Braritra screens are cleared. The user is reset when the
		// session has neither a visitor id nor a session id.
		protected void ConnectionChangedNetworkCheck()
		{
			RunOnUiThread(() =>
			{
				if (ClientSession.Current.IsConnected)
				{
					var currentFragment = SupportFragmentManager?.Fragments?.LastOrDefault();
					// When a user is using the offline contingency mode, offline fragment is present on the frags stack
					// Hence once the connection is back, this fragment has to be removed so that the user can continue
					if (currentFragment is ContingencyPhoneFragment)
					{
						this.SupportFragmentManager.PopBackStackImmediate();
						if (ClientSession.Current != null)
						{
							ClientSession.Current.IsPinRequired = true;
						}
						PopBraritraFragments();

						if (string.IsNullOrEmpty(ClientSession.Current?.CurrentSession?.VisitorId))
						{
							if (string.IsNullOrEmpty(ClientSession.Current?.CurrentSession?.SessionId))
							{
								ClientSession.Current.ResetUser().ConfigureAwait(false);
							}
						}
					}
				}
			});
		}

		#endregion IAppPaymentNavService

		#region In-App Rating

		// Example with version name 2.3 and code 45: left-to-right gives 2.3 (45), and
		// right-to-left gives (45) 2.3.
		string GetVersionNumber()
		{
			return ClientSession.Current?.Country?.SelectedLanguage?.IsRightToLeft == true ? $"({this.PackageManager.GetPackageInfo(this.PackageName, 0).VersionCode.ToString()}) {this.PackageManager.GetPackageInfo(this.PackageName, 0).VersionName}" : $"{this.PackageManager.GetPackageInfo(this.PackageName, 0).VersionName} ({this.PackageManager.GetPackageInfo(this.PackageName, 0).VersionCode.ToString()})";
		}

		// Links not starting with http are joined to the app's web root, so /help becomes the root
		// followed by /help. The link opens in another app after Yes is chosen; when no app can
		// open it, a toast is shown.
		public void LaunchLinkExternally(string url)
		{
			if(!url.StartsWith("http"))
			{
				var wsiUrl = ClientSession.Current.AppConfig.WebRootUrl;
				url = wsiUrl + url;
			}				

			AlertDialog.Builder builder = new AlertDialog.Builder(this);
			builder.SetNegativeButton(Resource.String.noButton, delegate { });
			builder.SetPositiveButton(Resource.String.yesButton, delegate
			{
				try
				{
					Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
					StartActivity(intent);
				}
				catch (ActivityNotFoundException)
				{
					Toast.MakeText(this, Translate("No application can handle this request. Please install a web browser."), ToastLength.Short).Show();
				}
			});

			builder.SetTitle(Resource.String.redirectAlertTitle);
			builder.SetMessage(Resource.String.redirectAlertMessage);
			builder.Show();
		}

		// A null intent becomes an empty one, and an activity that cannot be found sends the user
		// home.
		public override void StartActivityForResult(Intent intent, int requestCode)
		{
			if (intent == null)
				intent = new Intent();
			try
			{
				base.StartActivityForResult(intent, requestCode);
			}
			catch (ActivityNotFoundException)
			{
				MessageHub.Current.PublishAsync(new HomeMessage());
			}
		}

		/// <summary>
		/// Launch SBC again handling fallback from legacy to new and from new to legacy
		/// </summary>
		/// <param name="message">The original message from the BaseWebViewFragment.</param>
		protected void SizingGuideSelectedMessageReceived(SizingGuideSelectedMessage message)
		{
			RunOnUiThread(() =>
			{
				// A visibility value with no matching case opens nothing, but the highlight is
				// still cleared and the click tracked.
				switch (message.Visibility)
				{
					case SizingGuideVisibility.NewFallbackToLegacy:
						LaunchNewFallbackToLegacy(message);
						break;
					case SizingGuideVisibility.Legacy:
						LaunchLegacySizingGuide(message);
						break;
					case SizingGuideVisibility.New:
						LaunchNewFallbackToError(message);
						break;
				}

				navigationBarFragment.ClearSelection();
				Analytics.TrackEvent("Size Guide", "CTA clicked", string.Empty);
			});
		}

		// A null or invalid guide still opens the new guide, flagged as an error.
		private async void LaunchNewFallbackToError(SizingGuideSelectedMessage message)
		{
			SizingGuide result = await FetchSizingGuide(message);
			LaunchNewSizingGuide(result, !(result?.Valid ?? false));
		}

		// Looks up the guide for the message's item code through the catalogue service.
		private async Task<SizingGuide> FetchSizingGuide(SizingGuideSelectedMessage message)
		{
			return await IoCContainer.Current.Resolve<ICatalogueService>().GetSizingGuide(message.ItemCode);
		}

		// The legacy web guide always opens full-screen, and the spinner is removed once it is
		// shown.
		private void LaunchLegacySizingGuide(SizingGuideSelectedMessage obj)
		{
			// We should load the legacy sizing guide here
			sizingGuideWebFragment = IoCContainer.Current.Construct<PhoneSizingGuideWebFragment>();
			sizingGuideWebFragment.IsFullScreen = true;
			sizingGuideWebFragment.ViewModel.TargetDept = obj.TargetDept;
			Navigate(sizingGuideWebFragment, true, false, "PhoneSizingGuideFragment", sizingGuideWebFragment.IsFullScreen);
			overlayLayout.RemoveView(welvalinLoadingSpinner);
		}

		// The error flag is set on the fragment before its view model is given the result, which
		// may be null.
		private void LaunchNewSizingGuide(SizingGuide result, bool error = false)
		{
			// Our request to fetch the new sizing guide was either successful or failed
			// In both cases we should launch our new sizing guide
			var sizingGuideFragment = IoCContainer.Current.Construct<SizingGuideFragment>();
			sizingGuideFragment.Error = error;
			sizingGuideFragment.ViewModel.InitializeSizingGuide(result);
			Navigate(sizingGuideFragment, true, false, "PhoneSizingGuideFragment", sizingGuideFragment.IsFullScreen);
			overlayLayout.RemoveView(welvalinLoadingSpinner);
		}

		// A valid guide opens the new guide; a null or invalid result falls back to the legacy web
		// guide.
		private async void LaunchNewFallbackToLegacy(SizingGuideSelectedMessage message)
		{
			SizingGuide result = await IoCContainer.Current.Resolve<ICatalogueService>().GetSizingGuide(message.ItemCode);
			if (result?.Valid ?? false)
			{
				LaunchNewSizingGuide(result);
			}
			else
			{
				LaunchLegacySizingGuide(message);
			}
		}

		// Sends the notification through the tracking service without waiting. A result message is
		// published only when the call completed without a fault.
		protected virtual void AddNotificationMessageReceived(AddNotificationMessage msg)
		{
			TaskRunner.RunSafe(
				IoCContainer.Current.Resolve<ITrackingService>().AddNotification(msg.NotificationMessage)
				.ContinueWith(res =>
			{
				if (res.IsCompleted && !res.IsFaulted)
				{
					MessageHub.Current.PublishAsync(new AddNotificationResultMessage(res.Result, msg));
				}
			})).ConfigureAwait(false);
		}

		#endregion IAppShareNavService

		// The chat service is handed a callback that shows the chat fragment full-screen under the
		// back-stack name CustomerChatFragment.
		protected void CustomerChatMessageReceived(CustomerChatMessage message)
		{
			Chat.ChatService.StartChat(new Action<Fragment>((frag) => {
				Navigate(frag, true, false, "CustomerChatFragment", true);
			}), ClientSession.Current.AppConfig.ChatsonUrl, ClientSession.Current.AppConfig.ChatOfflineMessage);

			Analytics.TrackEvent("CustomerChat", "Customer Chat Button Selected", string.Empty);
		}

		// Builds the tooltip once. It whitens the hint oval and inflates the tooltip, then sets
		// its top to the action bar height from the theme, or to 55 dp when the theme has none.
		// Finally it aligns the tooltip's arrow with the Braritra button.
		void InitBrariTraToolTip()
		{
			var shape = BrariTraButtonHintOval.Background as GradientDrawable;
			if (shape != null)
			{
				shape.SetColor((int)Color.White);
				BrariTraButtonHintOval.Background = shape;
			}
			BrariTraToolTipView = LayoutInflater.From(this).Inflate(Resource.Layout.braritra_tool_tip, null) as ConstraintLayout;
			BrariTraToolTipView.FindViewById<ImageView>(Resource.Id.tool_tip_close_image_view).SetRoundedCornerBackground(6, Color.White);

			TypedValue tv = new TypedValue();
			int actionBarHeight = 0;
			if (this.Theme.ResolveAttribute(Android.Resource.Attribute.ActionBarSize, tv, true))
				actionBarHeight = TypedValue.ComplexToDimensionPixelSize(tv.Data, this.Resources.DisplayMetrics);
			else
				actionBarHeight = pixelDIPConverter.GetPixelFromDips(55);
			int[] loc_int = new int[2];
			BrariTraButton.GetLocationOnScreen(loc_int);
			// Worked example in pixels: window width 1080, button left edge 900, button width 120,
			// and 32 dp taken as 64 px gives 1080 - 900 - 60 - 64 = 56.
			Point windowSize = new Point();
			this.WindowManager.DefaultDisplay.GetSize(windowSize);
			// Puts the tooltip arrow under the middle of the Braritra button, 32 dp in from it; 45
			// dp is used as the button width when the button is null.
			int marginEnd = windowSize.X - loc_int[0] - (BrariTraButton?.Width
														 ?? pixelDIPConverter.GetPixelFromDips(45)) / 2
														- pixelDIPConverter.GetPixelFromDips(32);

			var constraints = new ConstraintSet();
			constraints.Clone(BrariTraToolTipView);
			constraints.Connect(Resource.Id.toolTipContentLayout, ConstraintSet.Top, Resource.Id.overlayLayout, ConstraintSet.Top, actionBarHeight);
			constraints.Connect(Resource.Id.toolTipArrowImage, ConstraintSet.End, Resource.Id.overlayLayout, ConstraintSet.End, marginEnd);
			constraints.ApplyTo(BrariTraToolTipView);
			ViewGroup.LayoutParams orderTrackingLayoutParams = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			this.BrariTraToolTipContainer.AddView(BrariTraToolTipView, orderTrackingLayoutParams);
		}

		// Shows the tooltip only when exactly three fragments exist and one is tagged
		// HomeFragment. It records that the tip was shown, expands the app bar, and fades the
		// tooltip and hint oval in over 500 ms while the button outline cross-fades. Taps are
		// listened for only after the fade ends.
		public void ShowBrariTraToolTip()
		{
			if (this.SupportFragmentManager.Fragments.Count == 3 && SupportFragmentManager.Fragments.Any(x => x.Tag == "HomeFragment"))
			{
				Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context).Edit().PutBoolean("ToolTipBlobKey", true).Apply();
				appbarLayout.SetExpanded(true, false);
				var transitionDrawableOutline = BrariTraButton.Drawable as TransitionDrawable;
				transitionDrawableOutline.CrossFadeEnabled = true;
				if (BrariTraToolTipView == null)
					InitBrariTraToolTip();
				var animator = ValueAnimator.OfFloat(0f, 1f);
				animator.SetDuration(500);
				animator.Update += (sender, e) =>
				{
					float animatedValue = (float)e.Animation.AnimatedValue;
					BrariTraToolTipView.Alpha = animatedValue;
					BrariTraButtonHintOval.Alpha = animatedValue;

				};
				animator.AnimationStart += (sender, e) =>
				{
					transitionDrawableOutline.StartTransition(500);
				};
				animator.AnimationEnd += (sender, e) =>
				{
					BrariTraToolTipView?.SetOnClickListener(this);
				};
				animator.Start();
			}
		}

		// Fades out over 500 ms and reverses the outline transition; the tooltip is left untouched
		// when none exists.
		public void HideBrariTraToolTip()
		{
			var transitionDrawableOutline = BrariTraButton.Drawable as TransitionDrawable;
			transitionDrawableOutline.CrossFadeEnabled = true;
			if (BrariTraToolTipView != null)
			{
				var animator = ValueAnimator.OfFloat(1f, 0f);
				animator.SetDuration(500);
				animator.AnimationStart += (sender, e) =>
				{
					transitionDrawableOutline.ReverseTransition(500);
				};
				animator.Update += (sender, e) =>
				{
					float animatedValue = (float)e.Animation.AnimatedValue;
					BrariTraToolTipView.Alpha = animatedValue;
					BrariTraButtonHintOval.Alpha = animatedValue;


				};
				animator.AnimationEnd += (sender, e) =>
				{
					// When the fade ends, the tooltip is removed and released so the welvalin show
					// builds a new one.
					BrariTraToolTipView?.SetOnClickListener(null);
					BrariTraToolTipContainer.RemoveView(BrariTraToolTipView);
					BrariTraToolTipView?.Dispose();
					BrariTraToolTipView = null;
				};
				animator.Start();
			}
		}



		// Runs only when the feature is included. It marks a new-user journey when the user is not
		// an existing customer, clears older Braritra screens, and shows the web page full-screen
		// under BraritraWebViewFragment.
		protected void InitBrariTraMessageReceived(InitiateBrariTraMessage message)
		{
			if (ClientSession.Current?.FeatureIncluded("BrariTra") ?? false)
			{
				RunOnUiThread(() =>
				{
					ClientSession.Current.NewUserJourney = !message.ExistingNPCustomer;
					webFragment = new BrariTraWebFragment
					{
						InitRequired = message.InitRequired,
						TargetUrl = message.TargetURL,
						CloseCallback = () => { OnBackPressed(); }
					};
					PopBraritraFragments();
					Navigate(webFragment, true, false, "BraritraWebViewFragment", webFragment.IsFullScreen);
				});
			}
		}

		// Loads the URL into the top fragment's web view, but only when that fragment is a
		// Braritra web page.
		protected void BrariTraMyAccountMessageReceived(BrariTraMyAccountMessage message)
		{
			RunOnUiThread(() =>
			{
				(SupportFragmentManager.Fragments?.LastOrDefault() as BrariTraWebFragment)?.WebView?.LoadUrl(message.TargetUrl);
			});
		}

		// Credentials from the message are used. When the message has no username, the pair stored
		// in the keychain is used if one exists.
		protected void PinEntryMessageReceived(PinEntryMessage message)
		{
			if (ClientSession.Current?.FeatureIncluded("BrariTra") ?? false)
			{
				RunOnUiThread(() =>
				{
					var pinFragment = new PinFragment();
					pinFragment.ViewModel.PresentationStyle = message.PresentationStyle;
					pinFragment.ViewModel.Username = message.Username;
					pinFragment.ViewModel.Password = message.Password;
					if (string.IsNullOrEmpty(message.Username))
					{
						var keychain = (TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<TelmeZo.IKeychainService>() as KeychainService);
						var result = keychain.GetUsernamePasswordFromKeychain();
						if (result != null)
						{
							pinFragment.ViewModel.Username = result.Item1;
							pinFragment.ViewModel.Password = result.Item2;
						}
					}
					// Old Braritra screens are cleared so only one PIN screen stays on the back
					// stack.
					PopBraritraFragments();
					Navigate(pinFragment, true, false, "BraritraPinFragment", true);
				});
			}
		}

		// The result page opens full-screen under a back-stack name that PopBraritraFragments
		// clears.
		protected void ExperianResultMessageReceived(ExperianResultMessage message)
		{
			RunOnUiThread(() =>
			{
				var experianFrag = new ExperianFragment();
				experianFrag.ViewModel.ExperianRes = message;
				Navigate(experianFrag, true, false, "BraritraExperianFragment", true);
			});
		}

		// Signs out fully and clears Braritra screens; when online, sign-in starts again at once.
		protected async void SignOutMessageReceived(SignoutMessage message)
		{
			await ClientSession.Current?.keychainService?.HardSignOut(true);
			PopBraritraFragments();
			if (ClientSession.Current?.IsConnected ?? false)
			{
				MessageHub.Current.PublishAsync(new InitiateBrariTraMessage
				{
					TargetURL = "secure/account/myaccount/braritra/signin",
					ExistingNPCustomer = true
				});
			}
		}
		#region - Select region and country

		// userInitiatedSelector marks the selector as opened from the menu, and its result is
		// handled in OnActivityResult.
		private void SelectedCountryInfoMessageReceived(SelectedCountryInfoMessage obj)
		{
			this.StartActivityForResult(new Intent(this, typeof(CountrySelectActivity)).PutExtra("userInitiatedSelector", true), CountrySelectActivityRequestCode);
		}
		#endregion
	}
}
