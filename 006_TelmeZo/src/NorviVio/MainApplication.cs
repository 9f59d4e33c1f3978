using System;

using Android.App;
using Android.Content;
using Android.Gms.Tasks;
using Android.Net.Http;
using Android.OS;
using Android.Runtime;
using BranchXamarinSDK;
using Firebase.Messaging;
using Java.Interop;
using LocalyticsXamarin.Android;
using LocalyticsXamarin.Shared;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.Services.Interfaces;
using Plugin.CurrentActivity;
using TotalPlatformCommon.Android.Providers;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Services.Interfaces;
using Xamarin.Essentials;

namespace NorviVio
{
    [MetaData("io.branch.sdk.auto_link_disable", Value = "false")] // Whether or not branch tracks the links using native OS capabilities, for Android set this value to false.
    [MetaData("io.branch.sdk.TestMode", Value = "false")] // Branch Test mode, this value should be correct on builds for release where false is the value that you need. This is refering DEBUG FLAG for test branch env, setting this to false will send the calls to the live branch env.
    [MetaData("io.branch.sdk.BranchKey", Value = "YOUR_BRANCH_KEY")] // Branch Live API keys, make sure you set the correct values here when going for release.
    [Application]

    public class MainApplication : Application, Application.IActivityLifecycleCallbacks, IOnCompleteListener 
    {
        public MainApplication(IntPtr handle, JniHandleOwnership transer)
          : base(handle, transer)
        {
        }

        public static LocalyticsSDK localyticsXamarin;
        public static bool DisableInAppMessaging;

        readonly Lazy<IUITestBackdoorSetupService> _uiTestBackdoorService = new Lazy<IUITestBackdoorSetupService>(() => IoCContainer.Current.Resolve<IUITestBackdoorSetupService>());

        public override async void OnCreate()
        {
            base.OnCreate();

            // Starts true so that Localytics delays session-start in-app messages until something
            // else clears this flag; the delegate reads the field each time it is asked.
            DisableInAppMessaging = true;
            LocalyticsSDK.InAppDelaySessionStartMessagesDelegate = () => DisableInAppMessaging;

            // Initialize Xamarin Essentials
            Xamarin.Essentials.Platform.Init(this);

            // Initialize Plugin.CurrentActivity
            CrossCurrentActivity.Current.Init(this);

            // Setup IoC container via standard bootstrap
            IoCContainer.Current.RegisterSingleton<IGlobalContextProvider, GlobalContextProvider>(new GlobalContextProvider(ApplicationContext));
            // The context provider is registered before the bootstrap runs, so components it
            // registers can resolve it; the configuration resolved welvalin relies on this bootstrap.
            Bootstrapper.RegisterComponentsWithIocContainer(IoCContainer.Current);

            // Start Localytics
            IConfigurationProvider config = IoCContainer.Current.Resolve<IConfigurationProvider>();

            // The app key has to be set before AutoIntegrate, which starts the Localytics session.
            Localytics.SetOption("ll_app_key", config.LocalyticsKey);
            localyticsXamarin = LocalyticsSDK.SharedInstance;
            Localytics.AutoIntegrate(this);   
            Localytics.WillShowPushNotification += LocalyticsWillShowPushNotification;

            // Register for Activity events to know when in foreground or no longer in foreground
            RegisterActivityLifecycleCallbacks(this);

            Akavache.BlobCache.ApplicationName = "Welvalin";

            //BranchAndroid Init
            BranchAndroid.GetAutoInstance(ApplicationContext);

            /**
              * [UnregisterPush] has been removed and replaced by [RegisterPush] to control the push token registration process
              * You should call [RegisterPush] to enable push notifications with your app.
              *
              * https://docs.prod.localytics.com/analytics/native-android/push-notifications/implementing-push
              */
            try
            {
                // Push registration failures are swallowed so that startup goes on to the token
                // request, crash checks, cache setup and App Center start.
                Localytics.RegisterPush(); // This must be called after the data passed to the GCM service in the manifest is configured correctly
            }
            catch(Exception)
            {
                //fail silently
            }

            // The token result arrives later in OnComplete on this instance; it is only logged
            // there.
            FirebaseMessaging.Instance.GetToken().AddOnCompleteListener(this);

            //Check if app has crashed before - https://docs.microsoft.com/en-us/appcenter/sdk/crashes/xamarin-forms#checking-if-app-has-crashed-before

            await Crashes.HasCrashedInLastSessionAsync();
            // Because OnCreate is async void, everything after this await runs after OnCreate has
            // returned, and any exception here is not caught.
            await Crashes.GetLastSessionCrashReportAsync();

            // HTTP Cache Directory creation
            try
            {
                // ExternalCacheDir can be null when external storage is unavailable; only
                // IOException is caught, so other failures propagate.
                var cacheDir = new Java.IO.File(Android.App.Application.Context.ExternalCacheDir, "http");
                // 10 * 1024 * 1024 = 10,485,760 bytes.
                var cacheSize = 10 * 1024 * 1024; // 10 MiB
                HttpResponseCache.Install(cacheDir, cacheSize);
            }
            catch (Java.IO.IOException)
            {
            }

            Microsoft.AppCenter.AppCenter.Start(config.AppCenterKey, typeof(Analytics), typeof(Crashes));
        }

        public override void OnTerminate()
        {
            // Blocks until Akavache has written out its pending cache data.
            Akavache.BlobCache.Shutdown().Wait();
            base.OnTerminate();
            UnregisterActivityLifecycleCallbacks(this);
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            // Update the current activity reference
            CrossCurrentActivity.Current.Activity = activity;

            // Initialize Xamarin Forms
            Xamarin.Forms.Forms.Init(activity, savedInstanceState);
            // Glide handles image loading for Forms; this runs on every activity creation together
            // with Forms.Init.
            Android.Glide.Forms.Init(activity, null, false);

            // Runs after Forms.Init because this registration depends on the platform already
            // being set up; it repeats for every created activity.
            TelmeZo.Infrastructure.Bootstrapper.PostPlatformBootstrapperRegistration(IoCContainer.Current);
            
            // The catalogue service is reset each time any activity is created.
            IoCContainer.Current.Resolve<ICatalogueService>().ResetService();
        }

        public void OnActivityDestroyed(Activity activity)
        {
        }

        public void OnActivityPaused(Activity activity)
        {
        }

        public void OnActivityResumed(Activity activity)
        {
            // Update the current activity reference
            CrossCurrentActivity.Current.Activity = activity;
            // User properties are sent again on every resume so login state and locale changes are
            // picked up.
            SetUserProperties();
        }

        private void SetUserProperties()
        {
            var analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
            analytics.SetFirebaseUserProperty("rpid", ClientSession.Current?.AppCookies?.RPId ?? "");
            analytics.SetFirebaseUserProperty("siteVersion", GetVersionAndBuildNumber());
            // ClientSession.Current is dereferenced without a null check here, unlike the line
            // above.
            analytics.SetFirebaseUserProperty("loggedInStatus", ClientSession.Current.IsLoggedIn.ToString());
            analytics.SetFirebaseUserProperty("siteLayout", "app");
            analytics.SetFirebaseUserProperty("deviceType", "Android");
            // Falls back to "GB" and "EN" when the locale has no country or language code.
            analytics.SetFirebaseUserProperty("siteCountry", IoCContainer.Current.Resolve<ILocale>().Country?.ToUpper() ?? "GB");
            analytics.SetFirebaseUserProperty("siteCountryLanguage", IoCContainer.Current.Resolve<ILocale>().LanguageCode?.ToUpper() ?? "EN");
        }

        public string GetVersionAndBuildNumber()
        {
            var versionName = Android.App.Application.Context.PackageManager.GetPackageInfo(Android.App.Application.Context.PackageName, 0).VersionName;
            var versionCode = Android.App.Application.Context.PackageManager.GetPackageInfo(Android.App.Application.Context.PackageName, 0).VersionCode;

            // Produces versionName-versionCode, for example "5.2-120".
            return $"{versionName}-{versionCode}";
        }

        

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        public void OnActivityStarted(Activity activity)
        {
            // Update the current activity reference
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityStopped(Activity activity)
        {
            // Flush the Android HTTP response cache
            HttpResponseCache.Installed?.Flush();
        }

        public override void OnTrimMemory(TrimMemory level)
        {
            // Forces a full blocking collection on every trim-memory callback, regardless of
            // level.
            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
            base.OnTrimMemory(level);
        }

        #region Localytics

        public AndroidX.Core.App.NotificationCompat.Builder LocalyticsWillShowPushNotification(AndroidX.Core.App.NotificationCompat.Builder builder, PushCampaign pushCampaign)
        {
            System.Console.WriteLine("WillShowPushNotification() -  Campaign Name: " + pushCampaign.Name + ", Campaign Message: " + pushCampaign.Message);
            return builder
                    .SetSmallIcon(Resource.Drawable.icon)
                    .SetColor(GetColor(Resource.Color.WelvalinGreen));
        }

        #endregion

        #region UITest Backoor

        /// <summary>
        /// Export exposes the method to Java by name, and Preserve keeps the linker from removing
        /// it.
        /// </summary>
        [Export]
        [Preserve]
        public void UITestBackdoorOverrideFeatures(string featuresString)
        {
            // A null features string is passed as empty.
            _uiTestBackdoorService.Value.OverrideFeatures(featuresString ?? string.Empty);
        }

        #endregion

        public void OnComplete(Android.Gms.Tasks.Task task)
        {
            try
            {
                // Reading Result on a failed task can throw; that case lands in the catch below.
                string firebaseToken = task?.Result?.ToString() ?? "Failed";
                Android.Util.Log.Info("FCM Token : ", firebaseToken);
            }
            catch(Exception ex)
            {
                Android.Util.Log.Error("Firebase Callback failed", $"{ex.Message}");
            }
        }

        /// <summary>
        /// This is a hack to make sure the linker retains these classes and their properties for Localytics Xamarin.
        /// </summary>
        /// <param name="authenticator"></param>
        /// <param name="okio"></param>
        public void ReferenceOkHttp(Square.OkHttp3.IAuthenticator authenticator, Square.OkIO.OkIO okio)
        {
            // Need to create references to any class used / referenced in the okhttp / okio nuget packages.
        }
    }
}
