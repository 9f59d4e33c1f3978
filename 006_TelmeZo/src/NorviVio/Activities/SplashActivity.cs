/*
 * Acts as the launch and link entry screen: it receives the custom-scheme and https links declared
 * below and initialises Xamarin.Forms, Glide, Branch, analytics and a monitor. It then fades in
 * the splash layout after a delay. When the view model's AppInitComplete becomes true, it opens
 * StartPhoneActivity and passes on the incoming action and data. The sign-out subscription exists
 * only between OnStart and OnStop, and leaving by back needs a second press within two seconds.
 * Branch session results go to BranchIORoutingHub for later routing.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using AndroidX.AppCompat.App;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Content.Res;
using LocalyticsXamarin.Android;
using BranchXamarinSDK;
using NorviVio.Helpers;
using TelmeZo.Messages;
using TelmeZo.ViewModels;
using TelmeZo.Helpers;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using Uri = Android.Net.Uri;
using Bumptech.Glide;
using TelmeZo;
using TinyMessenger;
using AndroidX.Fragment.App;
using System.Collections.Generic;
using TelmeZo.Extensions;
using TelmeZo.Messages.Braritra;
using NorviVio.Activities.Start;
using NorviVio.Fragments.Contingency;
using TelmeZo.Infrastructure;
using Com.Lorvetec.Botman;
using AnalyticsDroid = NorviVio.AnalyticsDroid;

namespace NorviVio.Activities
{
	/// <summary>
	/// SingleTask delivers later links to OnNewIntent on the running instance. NoHistory removes
	/// the splash from the back stack once it starts another activity.
	/// </summary>
	[Activity(Theme = "@style/SplashTheme", LaunchMode = LaunchMode.SingleTask, NoHistory = true)]
	[IntentFilter(
		new string[] { Intent.ActionView },
		DataScheme = "nextfashion",
		DataHost = "open",
		Categories = new string[] { Intent.CategoryDefault, Intent.CategoryBrowsable }
	)]
	[IntentFilter(
	new string[] { Intent.ActionView },
	AutoVerify = true,
	DataScheme = "https",
	DataHost = "links.example",
	Categories = new string[] { Intent.CategoryDefault, Intent.CategoryBrowsable }
	)]
	[IntentFilter(
	new string[] { Intent.ActionView },
	AutoVerify = true,
	DataScheme = "https",
	DataHost = "links-alternate.example",
	Categories = new string[] { Intent.CategoryDefault, Intent.CategoryBrowsable }
	)]
	[IntentFilter(
	new string[] { Intent.ActionView },
	AutoVerify = true,
	DataScheme = "https",
	DataHost = "links.test.example",
	Categories = new string[] { Intent.CategoryDefault, Intent.CategoryBrowsable }
	)]
	[IntentFilter(
	new string[] { Intent.ActionView },
	AutoVerify = true,
	DataScheme = "https",
	DataHost = "links-alternate.test.example",
	Categories = new string[] { Intent.CategoryDefault, Intent.CategoryBrowsable }
	)]
	public class SplashActivity : BaseActivity<SplashViewModel>, IBranchBUOSessionInterface
	{
		IAndroidSplashViewStyleApplicator splashViewStyleApplicator;
		Toast exitToast;
		// Time in milliseconds of the back press that last showed the exit toast; 0 makes the
		// first press always show it.
		long lastBackPressTime = 0;
		// Serves both as the double back press window and as the delay before the splash layout
		// fades in.
		const long exitTimeMs = 2000;
		private TinyMessageSubscriptionToken signoutMessageToken;

		protected override int LayoutResource => Resource.Layout.activity_splash;

		public SplashActivity()
		{
			splashViewStyleApplicator = IoCContainer.Current.Resolve<IAndroidSplashViewStyleApplicator>();
		}

		public void DoMessageSubscriptions()
		{
			signoutMessageToken = MessageHub.Current.Subscribe<SignoutMessage>(SignOutMessageReceived);
		}

		public void DisposeMessageSubscriptions()
		{
			signoutMessageToken?.Dispose();
			signoutMessageToken = null;
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			// The view model's properties are set before base.OnCreate, which starts
			// ViewModel.InitAsync, so they are in place when initialisation begins. Any exception
			// is logged and then rethrown.
			try
			{
				Xamarin.Forms.Forms.Init(this, savedInstanceState);
				Android.Glide.Forms.Init(this, null, false);	

				//BIO
				BranchAndroid.Init(this, Resources.GetString(Resource.String.branchIoKey), this);

				var config = IoCContainer.Current.Resolve<IConfigurationProvider>();

				var analytics = (AnalyticsDroid)IoCContainer.Current.Resolve<IAnalyticsService>();
				analytics?.Initialise(this, config.GAClientId);
				var cid = TelmeZo.Analytics.GetAnalyticsProperty("&cid");
				// Attaches the Google Analytics client id to Branch requests as metadata.
				Branch.GetInstance().SetRequestMetadata("$google_analytics_client_id", cid);


				var extras = Intent?.Extras;
				if (extras != null)
				{
					// A launching intent can ask for a cache clear through the "refreshCache"
					// extra; a missing extra gives false.
					ViewModel.ClearCacheRequired = extras.GetBoolean("refreshCache");
				}

				// Gives the view model a way to clear Glide's disk cache without it referencing
				// Android.
				ViewModel.ClearCache = () =>
				{
					Glide.Get(this).ClearDiskCache();
				};

				CYFMonitor.Initialize(Application);

				// Width and height in inches come from pixels divided by dpi, and the diagonal
				// follows from Pythagoras. For example, 1080 px at 420 dpi is about 2.57 and 2340
				// px at 420 dpi is about 5.57, giving about 6.14 inches.
				var x = Resources.DisplayMetrics.WidthPixels / Resources.DisplayMetrics.Xdpi;
				var y = Resources.DisplayMetrics.HeightPixels / Resources.DisplayMetrics.Ydpi;

				var screenSizeInInchs = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));
				ViewModel.ScreenSizeInInches = screenSizeInInchs;

				base.OnCreate(savedInstanceState);

				// This lookup works only because base.OnCreate has already set the layout.
				var style = FindViewById<RelativeLayout>(Resource.Id.relativeLayoutSpash);
				var root = style?.RootView;
				
				splashViewStyleApplicator.ApplyStyle(this, "SplashView", Resource.Id.imageSplash,Resource.Id.welvalinLogo, root);
				
				// The layout starts invisible and fades from 0 to 1 over 300 ms, after a 2000 ms
				// delay.
				style.Alpha = 0;
				style.Visibility = ViewStates.Visible;
				style.Animate().Alpha(1).SetDuration(300).SetStartDelay(exitTimeMs).Start();

				(IoCContainer.Current.Resolve<IKeychainService>() as KeychainService).Create(this);
			}
			catch (Exception e)
			{
				LoggingHelper.Instance.Error("SplashActivity.onCreate", e);
				throw e;
			}
		}

		protected override void OnStart()
		{
			base.OnStart();
			DoMessageSubscriptions();
			// The watcher handles a completion that happens after this point; OnResume covers one
			// that happened earlier.
			ViewModel.WatchProperty("AppInitComplete", ViewModel_OnAppInitCompleteChanged);
		}

		protected override void OnResume()
		{
			base.OnResume();
			if (ViewModel.AppInitComplete) // have to double-check if this finished between OnStart and OnResume
			{
				ViewModel_OnAppInitCompleteChanged();
			}
		}

		protected override void OnPause()
		{
			base.OnPause();
		}

		protected override void OnStop()
		{
			base.OnStop();
			// Pairs with DoMessageSubscriptions in OnStart, so sign-out messages are handled only
			// while the activity is started.
			DisposeMessageSubscriptions();
		}

		public override void OnBackPressed()
		{
			// If the first fragment is a ContingencyPhoneFragment with child fragments, that
			// fragment handles back and the exit logic is skipped.
			var fragment = SupportFragmentManager.Fragments.FirstOrDefault();
			if (fragment is ContingencyPhoneFragment)
			{
				var fragmentActivity = fragment as ContingencyPhoneFragment;
				if (fragmentActivity.ChildFragmentManager.Fragments.Count > 0)
				{
					fragmentActivity.OnBackPressed();
					return;
				}
			}

			// Ticks divided by 10000 gives milliseconds. A press at 100000 shows the toast and
			// stores 100000. A press at 101500 fails the test (100000 < 99500 is false) and exits.
			// A press at 103000 passes it (100000 < 101000) and shows the toast again.
			if (lastBackPressTime < (DateTime.Now.Ticks / 10000) - exitTimeMs)
			{
				exitToast = Toast.MakeText(this, "Press again to exit the app.".Translate(), ToastLength.Long);
				exitToast.Show();
				lastBackPressTime = DateTime.Now.Ticks / 10000;
			}
			else
			{
				exitToast?.Cancel();
				base.OnBackPressed();
			}
		}

		public void DismissBraritraFrameLayout()
		{
			var fragment = SupportFragmentManager.Fragments.FirstOrDefault();
			if (fragment is ContingencyPhoneFragment)
			{
				(fragment as ContingencyPhoneFragment)?.ToggleBraritraFrameLayout(false);
			}
		}

		void ViewModel_OnAppInitCompleteChanged()
		{
			// The work is posted to the UI thread and the flag is read again there, so a call made
			// while it is false does nothing.
			RunOnUiThread(() =>
			{
				if (ViewModel.AppInitComplete)
				{
					FindViewById<ImageView>(Resource.Id.welvalinLogo).SetLayerType(LayerType.None, null);
					var type = GetAppActivityType();
					var intent = new Intent(Android.App.Application.Context, type);
					// The link that started the app goes on to the start screen, which handles its own.
					intent.SetAction(Intent?.Action).SetData(Intent?.Data);
					StartActivity(intent);
					OverridePendingTransition(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut);
				}
			});
		}

		Type GetAppActivityType()
		{
			return typeof(StartPhoneActivity);
		}


		protected override void OnNewIntent(Intent intent)
		{
			base.OnNewIntent(intent);
			Localytics.OnNewIntent(this, intent);
		}

		// Only Branch objects with a non-empty canonical URL are captured, and the flag tells
		// routing to check for the link again.
		public void InitSessionComplete(BranchUniversalObject buo, BranchLinkProperties blp)
		{
			if (buo?.canonicalUrl?.IsNullOrEmpty() == false)
			{
				BranchIORoutingHub.SetCapturedBUO(buo);
				BranchIORoutingHub.ShouldRecheckForBranchLink = true;
			}
		}


		// Returns an empty dictionary when the object or its metadata is null.
		private Dictionary<string, string> GetBranchMetaDataProperties(BranchUniversalObject buo)
		{
			return buo?.metadata?.GetCustomMetadata() ??
			 new Dictionary<string, string>();
		}

		// Writes the error code and message to the console and tracks the message in App Center
		// under the MainApplication name.
		public void SessionRequestError(BranchError error)
		{
			Console.WriteLine("Branch session initialization error: "+error.ErrorCode);
			Console.WriteLine(error.ErrorMessage);
			TelmeZo.Infrastructure.AppCenterLoggingHelper.Instance.TrackEvent(nameof(MainApplication), error.ErrorMessage, null, "SessionRequestError", "", "");
		}

		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			// A result for request code 113 that is not canceled closes this splash and starts a
			// new one, which runs the launch flow again.
			if (requestCode == 113 && resultCode != Result.Canceled)
			{
				Finish();
				StartActivity(new Intent(Android.App.Application.Context, typeof(SplashActivity)));
			}

			base.OnActivityResult(requestCode, resultCode, data);

		}

		// The hard sign-out is awaited first. Then, on the UI thread, the overlay is hidden and
		// OnBackPressed runs, so the usual fragment and exit toast rules apply.
		protected async void SignOutMessageReceived(SignoutMessage message)
		{
			//Clear braritra creds
			await (IoCContainer.Current.Resolve<IKeychainService>() as KeychainService)?.HardSignOut(true);

			RunOnUiThread(() =>
			{
				var fragment = SupportFragmentManager.Fragments.FirstOrDefault();
				if (fragment is ContingencyPhoneFragment)
				{
					(fragment as ContingencyPhoneFragment)?.ToggleBraritraOverlayElements(ViewStates.Gone);
				}
				OnBackPressed();
			});
		}
	}
}
