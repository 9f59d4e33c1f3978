using NorviVio.Platform.Services;
using NorviVio.Providers;
using NorvaVio.Android.Providers;
using NorvaVio.Android.Views;
using System.Collections.Generic;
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
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Models.Styles;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Shared.Services.Interfaces;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;
using Xamarin.Forms;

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
            // The favourites code tags events through the older IAnalytics, which the same object serves.
            container.RegisterSingleton<IAnalytics>(x => (IAnalytics)x.Resolve<IAnalyticsService>());
            // The product page preloads its Monetate banner image through the app's image service.
            container.RegisterSingleton<IImageService, WelvalinImageService>();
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
            container.RegisterSingleton<IControlStyleProvider>(x => new ControlStyleProvider(ControlStyles(x.Resolve<IFontProvider>())));
            container.RegisterSingleton<ITypefaceLoadingProvider, TypefaceLoadingProvider>();
            container.RegisterSingleton<IAndroidLabelStyleApplicator, AndroidLabelStyleApplicator>();
            container.RegisterSingleton<IAndroidButtonStyleApplicator, AndroidButtonStyleApplicator>();
            container.RegisterSingleton<IAndroidLabelButtonStyleApplicator, AndroidLabelButtonStyleApplicator>();
            container.RegisterSingleton<IAndroidSplashViewStyleApplicator, AndroidSplashViewStyleApplicator>();
            container.RegisterSingleton<IFragmentProvider>(x =>
            {
                var fragmentProvider = new AndroidFragmentProvider(x.Resolve<IViewModelProvider>());
                // The fragments the screens ask the provider for by view model.
                fragmentProvider.Register(typeof(HomeCategoryBarViewModel), typeof(NorviVio.Fragments.Home.HomeCategoryBarFragment));
                fragmentProvider.Register(typeof(IHomeFooterViewModel), typeof(NorvaVio.Android.Fragments.HomeFooterFragment));
                fragmentProvider.Register(typeof(ContingencyViewModel), typeof(NorviVio.Fragments.Contingency.ContingencyPhoneFragment));
                return fragmentProvider;
            });
            container.RegisterSingleton<IGeolocator>(x => CreateGeolocatorInstance(IoCContainer.Current));
        }

        /// <summary>
        /// The app's named control styles: a white-on-black header and splash, black primary
        /// buttons with upper-case text, white bordered buttons, bold titles. Ids not listed here
        /// leave their controls as the layout made them.
        /// </summary>
        private static Dictionary<string, object> ControlStyles(IFontProvider fontProvider)
        {
            var regular = fontProvider.GetFont(FontWeight.Regular);
            var medium = fontProvider.GetFont(FontWeight.Medium);
            var bold = fontProvider.GetFont(FontWeight.Semibold);
            return new Dictionary<string, object>
            {
                ["AppHeaderView"] = new AppHeaderViewStyle { HeaderForegroundColour = Color.White, HeaderBackgroundColour = Color.Black, HeaderLogoSizeInDips = new Size(120, 24), HeaderLogoAlignment = AppHeaderLogoAlignment.Centred },
                ["SplashView"] = new ViewControlStyle { BackgroundColour = Color.Black },
                ["PrimaryPushButton"] = new ButtonControlStyle { Font = bold, BackgroundColour = Color.Black, TextCaseRequest = TextCaseRequest.Upper },
                ["BorderedPushButton"] = new ButtonControlStyle { Font = regular, BackgroundColour = Color.White, BorderColor = Color.Black, BorderWidths = new Thickness(1) },
                ["BagDoneButton"] = new ButtonControlStyle { Font = bold },
                ["MyAccountLabel"] = new ButtonControlStyle { Font = medium, TextCaseRequest = TextCaseRequest.Upper },
                ["SignoutLabelButton"] = new ButtonControlStyle { Font = regular },
                ["TitleLabel"] = new LabelControlStyle(bold),
                ["InfoLabel"] = new LabelControlStyle(regular),
                ["SocialHeader"] = new LabelControlStyle(medium),
                ["SocialImage"] = new ViewControlStyle { LeftPadding = 8, RightPadding = 8 },
                ["SizingTableTitle"] = new LabelControlStyle(bold),
                ["SizingGuideHowToMeasureTitle"] = new LabelControlStyle(bold),
                ["SizingGuideHowToMeasureBullet"] = new ViewControlStyle { BackgroundColour = Color.Black, CornerRadius = new CornerRadius(12) },
                ["SizingGuideHowToMeasureBulletNumber"] = new LabelControlStyle(bold),
            };
        }
    }
}
