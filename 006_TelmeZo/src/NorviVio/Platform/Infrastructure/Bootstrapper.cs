using NorviVio.Platform.Services;
using NorviVio.Providers;
using NorvaVio.Android.Providers;
using NorvaVio.Android.Views;
using Plugin.Geolocator.Abstractions;
using TelmeZo.Services;
using TelmeZo.Services.Interfaces;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Android.Constants;
using TotalPlatformCommon.Android.Providers;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Android.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Android.Services;
using TotalPlatformCommon.Android.Views;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Shared.Services.Interfaces;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;

namespace TelmeZo.Infrastructure
{
    /// <summary>
    /// The Android head's part of the bootstrap: the platform implementations of the interfaces the
    /// shared code resolves. It runs first in RegisterComponentsWithIocContainer, because the shared
    /// registrations construct services (the catalogue service) that resolve these.
    /// </summary>
    public static partial class Bootstrapper
    {
        static partial void RegisterPlatformComponents(IIoCContainer container);

        static partial void RegisterPlatformComponents(IIoCContainer container)
        {
            container.RegisterSingleton<IConfigurationProvider, ConfigurationProvider>();
            container.RegisterSingleton<IKeychainService, NorviVio.KeychainService>();
            // Both keychain interfaces hand out the one service, so a stored country is seen by both.
            container.RegisterSingleton<IKeychainProvider>(x => x.Resolve<IKeychainService>());
            container.RegisterSingleton<IAnalyticsService, NorviVio.AnalyticsDroid>();
            container.RegisterSingleton<INavigationProvider, NavigationProvider>();
            container.RegisterSingleton<IHttpClientFactory, HttpClientFactory>();
            container.RegisterSingleton<ICyfMonitorWrapper, CyfMonitorWrapper>();
            // The head's provider, which shows the contingency screen, over 011's base.
            container.RegisterSingleton<IContingencyModeProvider, NorviVio.Providers.ContingencyModeProvider>();
            container.RegisterSingleton<IFirebaseStrings, FirebaseStrings>();
            container.RegisterSingleton<IFirebaseRemoteConfigService, FirebaseRemoteConfigService>();
            container.RegisterSingleton<IFontProvider, FontProvider>();
            container.RegisterSingleton<ILocale, LocaleDroid>();
            container.RegisterSingleton<IHapticFeedbackService, HapticFeedbackService>();
            container.RegisterSingleton<IPixelDIPConverterProvider, PixelDIPConverterProvider>();
            // The SVGs are embedded in the app's own assembly.
            container.RegisterSingleton<ISvgProvider>(x => new SvgProvider(typeof(Bootstrapper).Assembly));
            container.RegisterSingleton<ITypefaceProvider, TypefaceProvider>();
            container.RegisterSingleton<IAndroidImageProvider, AndroidImageProvider>();
            container.RegisterSingleton<IAndroidViewStyleApplicator, AndroidViewStyleApplicator>();
            container.RegisterSingleton<IAndroidViewProvider>(x =>
            {
                var viewProvider = new AndroidViewProvider(x.Resolve<IViewModelProvider>());
                RegisterViews(viewProvider);
                // The Android views of the view models the screens ask the provider for.
                viewProvider.Register(typeof(ISignOutBarViewModel), typeof(HomeSignOutBarView));
                viewProvider.Register(typeof(IProductSummaryViewModel), typeof(ProductSummaryView));
                viewProvider.Register(typeof(ShoppingBagItemViewModel), typeof(ShoppingBagPhoneItemViewHolder));
                viewProvider.Register(typeof(ShoppingBagPhoneItemViewHolder), ShoppingBagPhoneItemViewHolder.LayoutResource);
                return viewProvider;
            });
            container.RegisterSingleton<IGeolocator>(x => CreateGeolocatorInstance(IoCContainer.Current));
        }
    }
}
