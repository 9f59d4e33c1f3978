/*
 * Loads the application and content configuration at startup and decides whether the app can run
 * normally or must enter a contingency state. The constructor resolves the session, contingency
 * provider and feature service from IoCContainer, and InitAsync then does all of its work inside
 * one background task. If either configuration request fails or returns null, or the content
 * configuration itself asks for contingency mode, a contingency state is forced and
 * AppInitComplete stays false. Otherwise the stored app mode and content configuration are
 * compared with the current ones to decide whether every cache is wiped. The current values are
 * then written to BlobCache.LocalMachine and flushed, the forced state is removed, and
 * AppInitComplete is set.
 */
using TelmeZo.Configuration;
using TelmeZo.Enumerations;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.Services.Interfaces;
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Configuration;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Shared.Services.Interfaces;
using Application = Xamarin.Forms.Application;
using Microsoft.AppCenter.Crashes;

namespace TelmeZo.ViewModels
{
    public class SplashViewModel : BaseViewModel
    {
        /// <summary>
        /// Optional callback that runs just before clientSession.ClearAllCaches whenever a clear is
        /// triggered; it is invoked with ?., so leaving it null is allowed.
        /// </summary>
        public Action ClearCache;
        /// <summary>
        /// Setting this forces a cache clear on the welvalin InitAsync. It is reset once that clear
        /// starts.
        /// </summary>
        public bool ClearCacheRequired;

        private bool _appInitComplete = false;
        private readonly ClientSession clientSession;
        public double ScreenSizeInInches { get; set; }
        /// <summary>
        /// Becomes true only at the end of the normal path. Every contingency outcome leaves it
        /// false, and RaiseAndUpdate notifies listeners when it changes.
        /// </summary>
        public bool AppInitComplete
        {
            get => _appInitComplete;
            set => RaiseAndUpdate(ref _appInitComplete, value);
        }
        private readonly IContingencyModeProvider _contingencyModeProvider;
        private readonly IExperimentalFeatureService _experimentalFeatureService;

        public SplashViewModel()
        {
            // The direct cast throws InvalidCastException if the registered IClientSession is not
            // a ClientSession.
            clientSession = (ClientSession)IoCContainer.Current.Resolve<IClientSession>();
            _contingencyModeProvider = IoCContainer.Current.Resolve<IContingencyModeProvider>();
            _experimentalFeatureService = IoCContainer.Current.Resolve<IExperimentalFeatureService>();
        }

        public override async Task InitAsync()
        {
            // The whole sequence runs through Task.Run, so the property updates below happen off
            // the caller's thread.
            await Task.Run(async () =>
            {
                var catalogueService = IoCContainer.Current.Resolve<ICatalogueService>();
                var keychainService = IoCContainer.Current.Resolve<IKeychainService>();
                clientSession.IsPinEnabled = keychainService.PinEnabled;
                DeviceDetail.Current.Client.AppMode = AppMode.Phone;
                // Any OS name other than "Android" maps to "iPhone". The value is sent with the
                // content request and later stored as AppConfig.Consumer.
                string deviceType = DeviceInformation.Create().DeviceOSName == "Android" ? "AndroidPhone" : "iPhone";

                // This is awaited outside the try block, so an exception here fails InitAsync
                // instead of forcing contingency.
                var activeCollectionIds = await _experimentalFeatureService.GetActiveCollectionsAsync();
                // Both requests start before anything awaits them, so they run at the same time.
                var applicationConfigTask = catalogueService.GetApplicationConfigurationAsync();
                var contentConfigTask = catalogueService.GetContentConfigurationAsync(deviceType, activeCollectionIds);
                try
                {
                    // WhenAll rethrows only one exception, and catching it here lets each task's
                    // state be checked on its own.
                    await Task.WhenAll(applicationConfigTask, contentConfigTask);
                }
                catch (Exception)
                {
                    // A failed request is examined through the task states below.
                }
                // The fault check comes before Result because reading Result on a faulted task
                // throws.
                if (!applicationConfigTask.IsCompleted || applicationConfigTask.IsFaulted || applicationConfigTask.Result == null)
                {
                    _contingencyModeProvider.ForceState(ContingencyState.ApiUnavailable);
                }
                else
                {
                    clientSession.AppConfig = applicationConfigTask.Result;
                    // These overwrite whatever UIType and Consumer the server returned.
                    clientSession.AppConfig.UIType = "Phone";
                    clientSession.AppConfig.Consumer = deviceType;
                    if (!contentConfigTask.IsCompleted || contentConfigTask.IsFaulted || contentConfigTask.Result == null)
                    {
                        _contingencyModeProvider.ForceState(ContingencyState.ApiUnavailable);
                    }
                    else
                    {
                        clientSession.ContentConfig = contentConfigTask.Result;
                        await IsAppCenterFeatureIncluded();

                        if (clientSession.ContentConfig.ContingencyMode)
                        {
                            _contingencyModeProvider.ForceState(ContingencyState.ApiConfiguredAsContingency);
                        }
                        else
                        {
                            IntentUrls.SetIntentUrlsForAppMode(DeviceDetail.Current.Client.AppMode);

                            // Catch turns a missing key or a failed read into "". On a first
                            // launch "" differs from the current mode, so a clear is triggered.
                            var previousAppMode = await BlobCache.LocalMachine.GetObject<string>("appMode").Catch(Observable.Return(""));
                            var currentAppMode = Enum.GetName(typeof(AppMode), DeviceDetail.Current.Client.AppMode);

                            // A missing or unreadable stored configuration becomes null, which
                            // also forces a clear.
                            var previousContentConfig = await BlobCache.LocalMachine.GetObject<ContentConfiguration>("CatalogueConfig/ContentConfig").Catch(Observable.Return((ContentConfiguration)null));
                            // Any one of the five conditions is enough to trigger a clear; for
                            // example, the same mode with an unchanged configuration but
                            // ClearCacheRequired set still clears.
                            if (
                                clientSession.ApplicationSettingsProvider.ClearCacheOnAppLaunch ||
                                ClearCacheRequired ||
                                previousAppMode != currentAppMode ||
                                previousContentConfig == null ||
                                clientSession.IsContentConfigDifferent(previousContentConfig))
                            {
                                ClearCacheRequired = false;
                                ClearCache?.Invoke();
                                await clientSession.ClearAllCaches();
                                // This runs only after ClearAllCaches completes. If clearing
                                // throws, the launch flag stays set for the welvalin attempt.
                                clientSession.ApplicationSettingsProvider.ResetClearCacheOnAppLaunch();
                            }

                            // These stored values are what the welvalin launch compares against.
                            await BlobCache.LocalMachine.InsertObject("appMode", currentAppMode);
                            await BlobCache.LocalMachine.InsertObject("CatalogueConfig/ContentConfig", clientSession.ContentConfig);
                            // The contingency screen reads the card feature from here when the back end is down.
                            await BlobCache.LocalMachine.InsertObject("BrariTra", clientSession.FeatureIncluded("BrariTra") ? "enabled" : "disabled");

                            // Flush persists the writes above before initialisation is marked
                            // complete.
                            await BlobCache.LocalMachine.Flush();

                            // Removes any contingency state forced earlier, now that the
                            // configuration has loaded and been saved.
                            _contingencyModeProvider.RemoveForcedState();
                            AppInitComplete = true;
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Turns off crash reporting and stores false under "VisualStudioAppCenter" when the
        /// feature is absent. When the feature is included nothing is written, so a false stored by
        /// an earlier launch stays in place.
        /// </summary>
        private async Task IsAppCenterFeatureIncluded()
        {
            var includeAppCenter = clientSession.FeatureIncluded("VisualStudioAppCenter");
            if (!includeAppCenter)
            {
                await Crashes.SetEnabledAsync(false);
                await BlobCache.LocalMachine.InsertObject("VisualStudioAppCenter", includeAppCenter);
            }
        }
    }
}
