using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Akavache;
using Newtonsoft.Json;
using Plugin.Connectivity.Abstractions;
using TelmeZo.Configuration;
using TelmeZo.Infrastructure;
using TelmeZo.Models.Braritra;
using TelmeZo.Models.DebuggingTools;
using TelmeZo.Models.International;
using TelmeZo.Services.Interfaces;
using TinyIoC;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Configuration;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Services.Interfaces;

namespace TelmeZo.Models
{
    /// <summary>
    /// The shopper's session, registered once in the container: country and language, the back
    /// end session with its bag, the application cookies that carry the sign-in state, the
    /// application and content configuration and the features they switch on, PIN state and the
    /// translations of the selected language. Property changes are announced through
    /// PropertyChanged with the property's name.
    /// </summary>
    public class ClientSession : IClientSession
    {
        private readonly object cookiesLock = new object();
        private Task cookiesUpdateInProgress = Task.CompletedTask;

        private Country country;
        private ApplicationConfiguration appConfig;
        private ContentConfiguration contentConfig;
        private Session currentSession;
        private ApplicationCookies appCookies;
        private BrariTraAccountDetailsResponse brariTraAccountDetails;
        private IAppSettingsProvider applicationSettingsProvider;
        private bool isLoggedIn;

        public ClientSession()
        {
            // Services resolve the settings provider from the container; this always hands out
            // the session's current one, also after ResetAppSettingsProvider.
            TinyIoCContainer.Current.Register(typeof(IAppSettingsProvider), c => ApplicationSettingsProvider);
        }

        public static ClientSession Current => IoCContainer.Current.Resolve<IClientSession>() as ClientSession;

        /// <summary>
        /// Set by the web views when a deep-linked page signs the shopper in or out.
        /// </summary>
        public static bool BranchLoggedInState { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public ICatalogueService catalogueService => IoCContainer.Current.Resolve<ICatalogueService>();

        public IOrderService orderService => IoCContainer.Current.Resolve<IOrderService>();

        public ITrackingService trackingService => IoCContainer.Current.Resolve<ITrackingService>();

        public IKeychainService keychainService => IoCContainer.Current.Resolve<IKeychainService>();

        public IAsyncDepartmentDataProvider DepartmentDataProvider => IoCContainer.Current.Resolve<IAsyncDepartmentDataProvider>();

        public Country Country
        {
            get => country;
            set => SetProperty(ref country, value);
        }

        public ApplicationConfiguration AppConfig
        {
            get => appConfig;
            set => SetProperty(ref appConfig, value);
        }

        public ContentConfiguration ContentConfig
        {
            get => contentConfig;
            set
            {
                var previousDomain = contentConfig?.BloomReachAutosuggestDomain;
                SetProperty(ref contentConfig, value);
                // The search service takes its autosuggest domain from here when it is reset, so a
                // search service made before the first configuration arrived is pointed at it now.
                if (value?.BloomReachAutosuggestDomain != previousDomain && IoCContainer.Current.CanResolve<ISearchService>())
                {
                    (IoCContainer.Current.Resolve<ISearchService>() as SearchService)?.ResetService();
                }
            }
        }

        public Session CurrentSession
        {
            get => currentSession;
            set => SetProperty(ref currentSession, value);
        }

        public ApplicationCookies AppCookies
        {
            get => appCookies;
            private set => SetProperty(ref appCookies, value);
        }

        public BrariTraAccountDetailsResponse BrariTraAccountDetails
        {
            get => brariTraAccountDetails;
            set => SetProperty(ref brariTraAccountDetails, value);
        }

        /// <summary>
        /// Built on first use; the settings are read from preferences when it is built.
        /// </summary>
        public IAppSettingsProvider ApplicationSettingsProvider => applicationSettingsProvider ?? ResetAppSettingsProvider();

        public IList<TranslatableString> Translations { get; private set; }

        public List<RecentRequestRecord> RecentRequestsList { get; } = new List<RecentRequestRecord>();

        /// <summary>
        /// Set by the web views when they see the shopper sign in or out.
        /// </summary>
        public bool IsLoggedIn
        {
            get => isLoggedIn;
            set => SetProperty(ref isLoggedIn, value);
        }

        /// <summary>
        /// Recognised by name from the cookies, whether or not fully signed in.
        /// </summary>
        public bool IsSoftLoggedIn => !string.IsNullOrEmpty(AppCookies?.FirstName);

        public bool IsAnonymous => !IsLoggedIn && !IsSoftLoggedIn;

        public bool IsConnected => IoCContainer.Current.Resolve<IConnectivity>().IsConnected;

        /// <summary>
        /// True when the connection in use is Wi-Fi.
        /// </summary>
        public bool IsWifiConnection => IoCContainer.Current.Resolve<IConnectivity>().ConnectionTypes.Contains(ConnectionType.WiFi);

        public bool IsCheckoutEnabled => FeatureIncluded("CheckOut");

        public bool IsPinEnabled { get; set; }

        public bool IsPinRequired { get; set; }

        public bool PinAuthenticated { get; set; }

        public bool NewUserJourney { get; set; }

        public bool ForceSignOut { get; set; }

        public string CookieUrl { get; set; }

        public string GUID { get; private set; }

        public bool IsReturningVisitor { get; private set; }

        public DateTime? LastTimeAddToBagOccured { get; set; }

        public DateTime? LastTimeApplicationCookiesUpdated { get; set; }

        public DateTime? LastTimeMergeBagHappened { get; set; }

        /// <summary>
        /// The address stored with the signed-in account.
        /// </summary>
        public string NotificationEmailAddress => keychainService.GetUsernamePasswordFromKeychain()?.Item1;

        /// <summary>
        /// The CMS addresses the settings screen's alternative switch sets, else the CMS
        /// environment the application configuration names.
        /// </summary>
        public string CMSWebViewBaseResourceURL => ApplicationSettingsProvider.CMSBaseResourceUrl ?? AppConfig?.CmsEnvironmentBaseUrl;

        public string CMSWebViewContentURL => ApplicationSettingsProvider.CMSContentUrl ?? AppConfig?.CmsEnvironmentBaseUrl;

        /// <summary>
        /// Loads the country, the visitor GUID, the back end session, the cookies and the card
        /// details kept on the device.
        /// </summary>
        public async Task InitAsync()
        {
            Country ??= await keychainService.GetUserPreferredCountry();

            var storedGuid = await keychainService.GetGUID();
            IsReturningVisitor = !string.IsNullOrEmpty(storedGuid);
            if (!IsReturningVisitor)
            {
                storedGuid = Guid.NewGuid().ToString();
                await keychainService.SaveGUID(storedGuid);
            }
            GUID = storedGuid;

            await orderService.GetSessionAsync();
            if (CurrentSession != null)
            {
                await UpdateApplicationCookies(false);
                // The shopper's state with this session: what follows it (the favourites, which the
                // start-up preload asked for before the session existed) loads again.
                MessageHub.Current.Publish(new LoginStateChangeMessage(IsLoggedIn));
            }

            BrariTraAccountDetails = keychainService.GetBrariTraAccountDetailsResponse();
        }

        /// <summary>
        /// A feature is included when the content configuration lists it, unless the feature
        /// service overrides it. Names compare without regard to case.
        /// </summary>
        public bool FeatureIncluded(string featureName)
        {
            if (IoCContainer.Current.Resolve<IFeatureService>().TryGetOverride(featureName, out var overridden))
            {
                return overridden;
            }
            return ContentConfig?.FeatureInclusions?.Any(f => string.Equals(f, featureName, StringComparison.OrdinalIgnoreCase)) ?? false;
        }

        public bool FeatureIncluded(ClientFeatures feature)
        {
            return FeatureIncluded(feature.ToString());
        }

        /// <summary>
        /// The app switches features on through the same list as FeatureIncluded.
        /// </summary>
        public bool FeatureEnabled(string featureName)
        {
            return FeatureIncluded(featureName);
        }

        /// <summary>
        /// Collections the application configuration leaves out of the menus.
        /// </summary>
        public bool CollectionExcluded(string collectionName)
        {
            return AppConfig?.ExcludedCollectionMenuItems?.Any(c => string.Equals(c, collectionName, StringComparison.OrdinalIgnoreCase)) ?? false;
        }

        /// <summary>
        /// Reads the cookies of the session from the tracking service and announces AppCookies
        /// when they changed. With serializeFirst a call waits for one already running and then
        /// reads again; without it, it joins the running one. echoIdentity passes the shopper's
        /// name and reference on to analytics. useGeolocator is accepted for callers that keep
        /// location out; the sync never uses location.
        /// </summary>
        public Task UpdateApplicationCookies(bool echoIdentity = true, bool useGeolocator = true, bool serializeFirst = true)
        {
            lock (cookiesLock)
            {
                if (!serializeFirst && !cookiesUpdateInProgress.IsCompleted)
                {
                    return cookiesUpdateInProgress;
                }
                var previous = cookiesUpdateInProgress;
                cookiesUpdateInProgress = UpdateApplicationCookiesAfter(previous, echoIdentity);
                return cookiesUpdateInProgress;
            }
        }

        private async Task UpdateApplicationCookiesAfter(Task previous, bool echoIdentity)
        {
            try
            {
                await previous;
            }
            catch (Exception)
            {
                // The earlier sync failing does not stop this one.
            }

            // Without a session there is nothing to sync.
            if (CurrentSession == null)
            {
                return;
            }

            var cookies = await trackingService.GetApplicationsCookies();
            if (cookies != null && (AppCookies == null || !AppCookies.Equals(cookies) || AppCookies.NPUI != cookies.NPUI))
            {
                AppCookies = cookies;
            }

            if (echoIdentity && cookies != null)
            {
                var analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
                analytics.SendNameToLocalytics(cookies.FirstName);
                analytics.SendRpidToLocalytics(cookies.RPId);
            }
        }

        /// <summary>
        /// Fetches the content configuration again (for the consumer given, or the app's own)
        /// and takes it when its content differs, or always when forced.
        /// </summary>
        public async Task UpdateContentConfig(string request, bool forceUpdate)
        {
            var consumer = string.IsNullOrEmpty(request) ? AppConfig?.Consumer : request;
            var activeCollections = await IoCContainer.Current.Resolve<IExperimentalFeatureService>().GetActiveCollectionsAsync();
            var latest = await catalogueService.GetContentConfigurationAsync(consumer, activeCollections);
            if (latest != null && (forceUpdate || IsContentConfigDifferent(latest)))
            {
                ContentConfig = latest;
            }
        }

        /// <summary>
        /// Different when the content version, batch or site map differs from the current one.
        /// </summary>
        public bool IsContentConfigDifferent(ContentConfiguration other)
        {
            if (other == null || ContentConfig == null)
            {
                return other != ContentConfig;
            }
            return ContentConfig.ContentVersion != other.ContentVersion
                || ContentConfig.BatchID != other.BatchID
                || ContentConfig.SiteMapID != other.SiteMapID;
        }

        /// <summary>
        /// Loads the translation file the application configuration names.
        /// </summary>
        public async Task LoadTranslations()
        {
            var endpoint = AppConfig?.StaticTranslationFileEndpoint;
            if (string.IsNullOrEmpty(endpoint))
            {
                return;
            }
            using (var client = new HttpClient(IoCContainer.Current.Resolve<HttpMessageHandler>()))
            {
                var json = await client.GetStringAsync(endpoint);
                Translations = JsonConvert.DeserializeObject<List<TranslatableString>>(json);
            }
        }

        /// <summary>
        /// The audience segment the cookies carry, when home page personalisation is on.
        /// </summary>
        public string GetManualAudienceSegmentIdentifierHomepageCmsPersonalisation()
        {
            return FeatureIncluded("HomepageCMSPersonalisation") ? AppCookies?.ManualAudienceSegment : null;
        }

        /// <summary>
        /// Reads the card details of the signed-in account from the back end and keeps them on
        /// the device, in the keychain and in the cache the contingency screen reads.
        /// </summary>
        public async Task GetBrariTraDetails()
        {
            var details = await orderService.GetBrariTraAccountDetailsResponse();
            if (details != null)
            {
                keychainService.SaveBrariTraAccountDetailsResponse(details);
                await BlobCache.UserAccount.InsertObject("CardDetails", details);
            }
            BrariTraAccountDetails = details;
        }

        /// <summary>
        /// Forgets the shopper: cookies, card details and PIN state go, and a new back end session
        /// is started.
        /// </summary>
        public async Task ResetUser(bool isBrariTra = false)
        {
            // Signed out before the cookies go, so what watches the cookies sees an anonymous shopper.
            IsLoggedIn = false;
            AppCookies = null;
            BrariTraAccountDetails = null;
            await BlobCache.UserAccount.InvalidateObject<BrariTraAccountDetailsResponse>("CardDetails");
            PinAuthenticated = false;
            if (isBrariTra)
            {
                IsPinRequired = false;
            }
            CurrentSession = null;
            await orderService.GetSessionAsync();
            // The new session's cookies (its RPId for the saved items), as InitAsync loads them;
            // the last sync was for the old session, so it doesn't hold this one back.
            if (CurrentSession != null)
            {
                LastTimeApplicationCookiesUpdated = null;
                await UpdateApplicationCookies(false);
            }
        }

        public Task HardSignOut()
        {
            return keychainService.HardSignOut();
        }

        /// <summary>
        /// Builds a new settings provider, so changed preferences are read again.
        /// </summary>
        public IAppSettingsProvider ResetAppSettingsProvider()
        {
            applicationSettingsProvider = new AppSettingsProvider();
            return applicationSettingsProvider;
        }

        public async Task ClearAllCaches()
        {
            await BlobCache.LocalMachine.InvalidateAll();
            await BlobCache.UserAccount.InvalidateAll();
        }

        private void SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
