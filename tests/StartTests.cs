// J1-J3: the start path, from process start through the country picker and the splash to the shell.
using System.Linq;
using Android.App;
using NorviVio.Activities;
using NorviVio.Activities.Start;
using TelmeZo;
using TelmeZo.Models;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Shared.Services.Interfaces;
using Xunit;

namespace Tests
{
	[Collection("start")]
	[TestCaseOrderer("Tests.JobOrderer", "Tests")]
	public class StartTests
	{
		readonly AppFixture app;

		public StartTests(AppFixture app)
		{
			this.app = app;
		}

		[Fact]
		public void J1_OnCreate_registers_the_Android_services_the_shared_code_resolves()
		{
			app.Session.Invoke(() =>
			{
				var ioc = IoCContainer.Current;
				Assert.IsType<NorviVio.Providers.ConfigurationProvider>(ioc.Resolve<IConfigurationProvider>());
				Assert.IsType<NorviVio.AnalyticsDroid>(ioc.Resolve<IAnalyticsService>());
				Assert.IsType<NorviVio.Providers.ContingencyModeProvider>(ioc.Resolve<IContingencyModeProvider>());
				// One keychain behind both interfaces, so the country the picker stores is the one the splash reads.
				Assert.Same(ioc.Resolve<IKeychainService>(), ioc.Resolve<IKeychainProvider>());
				Assert.Same(ioc.Resolve<TelmeZo.Services.Interfaces.ICatalogueService>(), ioc.Resolve<ITPCatalogueProvider>());
				Assert.IsType<CountrySelectActivity>(AndroidRuntime.CurrentActivity);
			});
		}

		[Fact]
		public void J2_choosing_a_country_stores_it_and_starts_the_splash()
		{
			app.ChooseCountry("United Kingdom");

			var splash = app.Until(() => AndroidRuntime.StartedIntents.LastOrDefault(i => i.ComponentType == typeof(SplashActivity)), "the splash is started");
			Assert.False(splash.GetBooleanExtra("refreshCache", true));
			var stored = IoCContainer.Current.Resolve<IKeychainService>().GetUserPreferredCountry().Result;
			Assert.Equal("gb", stored.CountryCode);
			app.Until(() => AndroidRuntime.Activities.All(a => a is not CountrySelectActivity), "the picker is gone");
			// The app shows its screens (the contingency screen, dialogs) over the activity Xamarin.Essentials names: the resumed one.
			Assert.Same(app.Activity, app.Session.Invoke(() => Xamarin.Essentials.Platform.CurrentActivity));
		}

		[Fact]
		public void J3_the_splash_loads_the_configuration_from_the_back_end_and_opens_the_shell()
		{
			app.ToHome();
			// The first start's home page shows the back end's CMS page in its web view.
			app.Until(() => app.TopFragment is NorviVio.Fragments.Home.HomeFragment home && home.View.FindViewById<Android.Webkit.WebView>(NorviVio.Resource.Id.cmsWebView).Data?.Contains("<body") == true, "the home page's CMS content shows");

			var session = ClientSession.Current;
			Assert.Equal(app.ApiUrl + "/cdn/", session.AppConfig.CdnUrl);
			Assert.Equal("Phone", session.AppConfig.UIType);
			Assert.NotNull(session.ContentConfig);
			Assert.DoesNotContain(AndroidRuntime.Activities, a => a is SplashActivity);
		}
	}
}
