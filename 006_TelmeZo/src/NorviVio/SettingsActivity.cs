/*
 * Provides a settings screen that loads a debug or production preference layout depending on
 * whether the app is debuggable. It then shows stored values as summaries and applies them when
 * Done is tapped. SettingsActivity only hosts SettingsFragment in place of its content view. On
 * Done, the fragment marks settings as set, registers components again and empties the local
 * Akavache cache. It then resets the session's app settings provider and the catalogue, order,
 * tracking, help, store and search services. Finally it adds a divider to the recent requests
 * list, returns Result.Ok and finishes the hosting activity.
 */
using System;
using System.Reactive.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Preferences;
using Akavache;
using Newtonsoft.Json;
using TelmeZo;
using TelmeZo.Models;
using TelmeZo.Services;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared;
using TelmeZo.Models.DebuggingTools;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TelmeZo.Infrastructure;

using Application = Android.App.Application;
using TrackingService = TelmeZo.Services.TrackingService;

namespace NorviVio
{
    [Activity(Label = "Settings")]
    public class SettingsActivity : Activity
    {
        public const int RequestCode = 113;

        protected override void OnCreate(Bundle savedInstanceState){
            base.OnCreate(savedInstanceState);
            FragmentManager.BeginTransaction()
                           .Replace(Android.Resource.Id.Content, new SettingsFragment()).Commit();
        }
    }

    public class SettingsFragment : PreferenceFragment
    {
        bool buildIsTestOrDebug;

        public override void OnCreate(Bundle savedInstanceState){
            base.OnCreate(savedInstanceState);
            // The Debuggable flag of the installed package decides which preference XML is loaded
            // and whether the endpoint preferences are wired.
            buildIsTestOrDebug = (Application.Context.ApplicationInfo.Flags & ApplicationInfoFlags.Debuggable) != 0;
            if (buildIsTestOrDebug) {
                AddPreferencesFromResource(Resource.Xml.developer_preferences);
            } else {
                AddPreferencesFromResource(Resource.Xml.production_preferences);
            }

            //APP MODE OVERRIDE
            var appModeOverridePreference = FindPreference("pref_appmodeoverride");
            // Shows the stored override, or "Default" if none is saved.
            appModeOverridePreference.Summary = appModeOverridePreference.SharedPreferences.GetString("pref_appmodeoverride", "Default");
            appModeOverridePreference.PreferenceChange += AppModeOverride_PreferenceChange;

            //DONE
            var donePreference = FindPreference("pref_done");
            donePreference.PreferenceClick += Done_PreferenceClick;

            //END POINTS
            if (buildIsTestOrDebug) 
            {
                var cmsBaseApiPreference = FindPreference("pref_cmsbaseapiurl");
                cmsBaseApiPreference.Summary = cmsBaseApiPreference.SharedPreferences.GetString("pref_cmsbaseapiurl", "Not Set");
                cmsBaseApiPreference.PreferenceChange += ApiRoute_PreferenceChange;

                var shopperCenterBaseApiPreference = FindPreference("pref_baseapiurl");
                shopperCenterBaseApiPreference.Summary = shopperCenterBaseApiPreference.SharedPreferences.GetString("pref_baseapiurl", "NULL");
                shopperCenterBaseApiPreference.PreferenceChange += ApiRoute_PreferenceChange;
            }
            else
            {
                // The production layout must still contain both categories and the override
                // preference; FindPreference returning null for any of them would throw here.
                var ps = PreferenceScreen;
                var testSettingsCatPreference = (PreferenceCategory)FindPreference("pref_testsettings_cat");
                ps.RemovePreference(testSettingsCatPreference);
                var appSettingsCatPreference = (PreferenceCategory)FindPreference("pref_appsettings_cat");
                // The override preference is taken off the screen even though its change handler
                // was attached above.
                appSettingsCatPreference.RemovePreference(appModeOverridePreference);
            }
        }

        async void Done_PreferenceClick(object sender, Preference.PreferenceClickEventArgs e)
        {
            // Detaches first so that a second tap during the awaits below cannot run the reset
            // sequence twice.
            e.Preference.PreferenceClick -= Done_PreferenceClick;
            var prefs = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
            var prefsEditor = prefs.Edit();

            //Set that settings have been set in case we want to assign default settings in the future.
            prefsEditor.PutBoolean("pref_set", true);

            // Apply writes the change in the background and does not wait for the disk.
            prefsEditor.Apply();

            // This runs before the Resolve calls below, so the services are resolved from these
            // new registrations.
            Bootstrapper.RegisterComponentsWithIocContainer(IoCContainer.Current);
            //Clear all previously cached results and reload the boot process.

            await BlobCache.LocalMachine.InvalidateAll();
            // Flush follows InvalidateAll so that the emptied cache is also written out to
            // storage.
            await BlobCache.LocalMachine.Flush();

            // Each `as` cast yields null if the container returns another implementation, and the
            // matching ResetService call below would then throw.
            var catalogueService = IoCContainer.Current.Resolve<ICatalogueService>() as CatalogueService;
            var orderService = IoCContainer.Current.Resolve<IOrderService>() as OrderService;
            var trackingService = IoCContainer.Current.Resolve<ITrackingService>() as TrackingService;
            var helpService = IoCContainer.Current.Resolve<IHelpService>() as HelpService;
            var storeService = IoCContainer.Current.Resolve<IStoreService>() as StoreService;
            var searchService = IoCContainer.Current.Resolve<ISearchService>() as SearchService;

            ClientSession.Current.ResetAppSettingsProvider();
            catalogueService.ResetService();
            orderService.ResetService();
            trackingService.ResetService();
            helpService.ResetService();
            storeService.ResetService();
            searchService.ResetService();
            // The divider record separates requests made before the settings change from those
            // made after it.
            ClientSession.Current.RecentRequestsList.Add(new RecentRequestRecord { IsDivider = true });
            // Reports Ok to whichever activity started this screen for a result, then closes it.
            Activity.SetResult(Result.Ok);
            Activity.Finish();
        }

        void ApiRoute_PreferenceChange(object sender, Preference.PreferenceChangeEventArgs e){
            // Assumes the new value is a string; a non-string value makes this cast throw.
            e.Preference.Summary = (string)e.NewValue;
        }

        void AppModeOverride_PreferenceChange(object sender, Preference.PreferenceChangeEventArgs e){
            e.Preference.Summary = (string)e.NewValue;
        }
    }
}
