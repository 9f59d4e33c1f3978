/*
 * Sets up the app's dependency injection. RegisterComponentsWithIocContainer fills an
 * IIoCContainer with messaging, data, tracking, formatting, product-list and CMS services. It
 * starts with the platform registrations and ends with RegisterAppComponents. Some objects are
 * shared across several interfaces, either by registering one built instance twice or by
 * registering factories that resolve another interface. View models go into a separate
 * ViewModelProvider, which is itself placed in the container. RegisterViews pairs view model types
 * with pages, and PostPlatformBootstrapperRegistration adds the shopping bag view model when the
 * caller invokes it.
 */
using LocalyticsXamarin.Shared;
using TelmeZo.Extensions;
using TelmeZo.Helpers;
using TelmeZo.Infrastructure;
using TelmeZo.Infrastructure.Interfaces;
using TelmeZo.Models;
using TelmeZo.Providers;
using TelmeZo.Services;
using TelmeZo.Services.CMS;
using TelmeZo.Services.CmsUrl;
using TelmeZo.Services.Interfaces;
using TelmeZo.Services.MessageHubPublisher;
using TelmeZo.Services.NavigationUrlParser;
using TelmeZo.Services.Storefront;
using TelmeZo.ViewModels;
using NorvaVio.Shared.Providers;
using NorvaVio.Shared.ViewModels;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using Plugin.Geolocator.Abstractions;
using System.Net.Http;
using TinyMessenger;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Shared.Services;
using TotalPlatformCommon.Shared.Services.Interfaces;
using TotalPlatformCommon.Shared.ViewModels;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;
using TotalPlatformCommon.Shared.ViewModels.ProductList;
using FavouritesService = TotalPlatformCommon.Shared.ViewModels.ProductList.FavouritesService;

namespace TelmeZo.Infrastructure
{
    public static partial class Bootstrapper
    {
        public static void RegisterComponentsWithIocContainer(IIoCContainer container)
        {
            // Platform-specific registrations are made first, before the shared services below and
            // the app-level ones added at the end by RegisterAppComponents.
            RegisterPlatformComponents(container);

            //Tiny Messenger
            container.RegisterSingleton<ITinyMessengerHub, TinyMessengerHub>();

            //Services
            container.Register<IConnectivity>(CrossConnectivity.Current);
            container.RegisterSingleton<ISchedulerTimer, SchedulerTimer>();
            container.RegisterSingleton<ITranslationProvider, TranslationProvider>();
            container.RegisterSingleton<IDateTimeProvider, DateTimeProvider>();
            container.RegisterSingleton<IDeviceDetail, DeviceDetail>();
            container.RegisterSingleton<ITaskHelper, TaskHelper>();

            container.RegisterSingleton<IHelpService, HelpService>();

            container.RegisterSingleton<IOrderService, OrderService>();

            container.RegisterSingleton<IStoreService, StoreService>();

            container.RegisterSingleton<ISearchService, SearchService>();

            container.RegisterSingleton<IAsyncDepartmentDataProvider, AsyncDepartmentDataProvider>();

            container.RegisterSingleton<IClientSession, ClientSession>();

            container.RegisterMultiCastInstance<IApiRequestHandler, ApiRequestHandler>();

            container.RegisterSingleton<ITrackingService, TrackingService>();
            container.RegisterSingleton<IMonetateService, MonetateService>();
            container.RegisterSingleton<IAnalyticsUrlAppender, AnalyticsUrlAppender>();

            // These two are registered by concrete class with no interface, so consumers must ask
            // for PixelSearchTrackingService or FavouritesDataContext directly.
            container.RegisterSingleton<PixelSearchTrackingService>();
            container.RegisterSingleton<FavouritesDataContext>();
            container.RegisterSingleton<IDeviceInformationService, DeviceInformationService>();

            container.RegisterSingleton<IEmailValidationProvider, EmailValidationProvider>();
            container.RegisterSingleton<IPriceFormatProvider, PriceFormatProvider>();
            container.RegisterSingleton<IImageMapProvider, ImageMapProvider>();
            container.RegisterSingleton<IItemCodeFormatProvider, ItemCodeFormatProvider>();
            container.RegisterSingleton<IColourProvider, ColourProvider>();
            container.RegisterSingleton<IImageServiceFailureProvider, ImageServiceFailureHelper>();
            container.RegisterSingleton<IProductDescriptionHelper, ProductDescriptionHelper>();
            container.RegisterMultiCastInstance<HttpMessageHandler, HttpClientHandler>();

            container.RegisterSingleton<ICmsService, CmsService>();
            container.RegisterSingleton<IKeyValueStorageService, AkavacheKeyValueStorageService>();
            // One CatalogueService object is built here and registered under both
            // ICatalogueService and ITPCatalogueProvider. Both interfaces therefore hand out the
            // same object and share its state.
            var catalogueService = container.Construct<CatalogueService>();
            container.Register<ICatalogueService>(catalogueService);
            container.Register<ITPCatalogueProvider>(catalogueService);
            container.RegisterSingleton<IAppCenterLoggingProvider, AppCenterLoggingHelper>();
            // The colour selector view model is registered by its concrete class, which matches
            // the concrete type that RegisterViews maps to ColourListPage.
            container.RegisterMultiCastInstance<ProductColorSelectorViewModel>();
            container.RegisterSingleton<IUITestBackdoorSetupService, UITestBackdoorService>();

            // The factory resolves IUITestBackdoorSetupService, so the narrower
            // IUITestBackdoorService gives back whatever object the setup interface is registered
            // to. There is no separate UITestBackdoorService.
            container.RegisterSingleton<IUITestBackdoorService>(x => x.Resolve<IUITestBackdoorSetupService>());

            container.RegisterSingleton<IPriceFormatter, ClientSessionPriceFormatter>();
            container.RegisterSingleton<IKeyValueStorageService, AkavacheKeyValueStorageService>();
            container.RegisterSingleton<IFeatureSetupService, FeatureService>();
            // IFeatureService and ILegacyFeatureService both defer to the IFeatureSetupService
            // registration. All three interfaces then lead to the FeatureService that the
            // container hands out for IFeatureSetupService.
            container.RegisterSingleton<IFeatureService>(x => x.Resolve<IFeatureSetupService>());
            container.RegisterSingleton<ILegacyFeatureService>(x => x.Resolve<IFeatureSetupService>());
            container.RegisterSingleton<IInternationalService, ClientSessionInternationalService>();

            container.RegisterMultiCastInstance<IProductListPriceFormatter, ProductListPriceFormatter>();
            container.RegisterMultiCastInstance<IProductListMessengerService, ProductListMessengerService>();
            container.RegisterMultiCastInstance<IProductListMappingService, ProductListMappingService>();
            container.RegisterMultiCastInstance<IProductListAccessibilityService, ProductListAccessibilityService>();
            container.RegisterMultiCastInstance<IFavouritesService, FavouritesService>();

            container.RegisterMultiCastInstance<IProductColorSelectorMessengerService, ProductColorSelectorMessengerService>();
            container.RegisterMultiCastInstance<IProductColorSelectorAccessibilityService, ProductColorSelectorAccessibilityService>();

            // Five implementations share IProductListItemView and are told apart only by these
            // string keys. Anything that resolves a template must use exactly one of these names.
            container.RegisterMultiCastInstance<IProductListItemView, ProductListItemLoadingView>("LoadingTemplate");
            container.RegisterMultiCastInstance<IProductListItemView, ProductListItemDefaultView>("DefaultTemplate");
            container.RegisterMultiCastInstance<IProductListItemView, ProductListItemSuitView>("SuitTemplate");
            container.RegisterMultiCastInstance<IProductListItemView, ProductListItemDiscountView>("DiscountTemplate");
            container.RegisterMultiCastInstance<IProductListItemView, ProductListItemSpecialEventView>("SpecialEventTemplate");

            container.RegisterMultiCastInstance<INavigationUrlParserService, NavigationUrlParserService>();
            container.RegisterMultiCastInstance<IStorefrontService, StorefrontService>();

            container.RegisterMultiCastInstance<IMessageHubPublisherService, MessageHubPublisherService>();
            container.RegisterMultiCastInstance<ICmsUrlProvider, CmsUrlProvider>();

            container.RegisterSingleton<IExperimentalFeatureService, ExperimentalFeatureService>();

            // App-level registrations come last, after every shared service above is in place.
            RegisterAppComponents(container);
        }

        private static void RegisterAppComponents(IIoCContainer container)
        {
            // The provider is cast to its interface so that the Register<IViewModelProvider> call
            // below receives that object, and the view model registrations that follow are made on
            // it.
            var viewModelProvider = (IViewModelProvider)(new ViewModelProvider());

            // The provider is put in the container before its view models are added. The container
            // holds this same object, so the later Register calls still reach whoever resolves
            // IViewModelProvider.
            container.Register<IViewModelProvider>(viewModelProvider);

            // These view model mappings live in the ViewModelProvider, not the IoC container.
            viewModelProvider.Register<ISignOutBarViewModel, SignOutBarViewModel>();
            viewModelProvider.Register<IProductSummaryViewModel, ProductSummaryViewModel>();
            viewModelProvider.Register<IProductListViewModel, ProductListViewModel>();
            viewModelProvider.Register<IHomeFooterViewModel, HomeFooterViewModel>();

            container.RegisterSingleton<IStringProvider, StringProvider>();
            container.RegisterSingleton<IValueProvider, ValueProvider>();
            container.RegisterSingleton<IStringFormatProvider, StringFormatProvider>();
            container.RegisterSingleton<ICountryProvider, CountryProvider>();
        }

        public static void RegisterViews(IViewProvider viewProvider)
        {
            // Each call pairs a view model type with the page type shown for it. The product list
            // is keyed by its interface, but the colour selector is keyed by its concrete class.
            viewProvider.Register(typeof(IProductListViewModel), typeof(ProductListPage));
            viewProvider.Register(typeof(ProductColorSelectorViewModel), typeof(ColourListPage));
        }

        public static void PostPlatformBootstrapperRegistration(IIoCContainer container)
        {
            // ShoppingBagViewModel is kept out of RegisterComponentsWithIocContainer, so it is
            // registered only when a caller invokes this method separately.
            container.RegisterSingleton<ShoppingBagViewModel>();
        }

        private static IGeolocator CreateGeolocatorInstance(IoCContainer container)
        {
            // The geolocator plugin's shared Current object is returned after its DesiredAccuracy
            // is set to 500.0, which the plugin measures in metres. The container argument is not
            // used.
            var locator = Plugin.Geolocator.CrossGeolocator.Current;
            locator.DesiredAccuracy = 500.0;
            return locator;
        }
    }
}
