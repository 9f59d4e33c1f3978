// J36-J42: the platform jobs: rate this app, external links, deep links, telemetry, ads, the waiting room and the UI-test backdoor.
using System;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using System.Reactive.Linq;
using Akavache;
using AndroidHost;
using BranchXamarinSDK;
using TelmeZo.Helpers;
using Xunit;

namespace Tests
{
	/// <summary>
	/// xUnit gives every class in the "app" collection the same AppFixture instance and runs those
	/// classes one after another, so these tests drive one live app in turn.
	/// </summary>
	[Collection("app")]
	[TestCaseOrderer("Tests.JobOrderer", "Tests")]
	public class PlatformTests
	{
		/// <summary>
		/// The shared fixture, so the screen, session and stored data one test leaves are what the
		/// next one finds.
		/// </summary>
		readonly AppFixture app;

		public PlatformTests(AppFixture app)
		{
			this.app = app;
			// xUnit builds a new instance for each test, so this puts every test on the home
			// screen before it starts.
			app.ToHome();
		}

		/// <summary>Opens the drawer's item whose text starts so, as the user taps it.</summary>
		void Drawer(string item)
		{
			// FindIndex gives -1 while the item is missing, so adding 1 gives 0 and the wait keeps
			// polling; subtracting 1 afterwards gives back the row. For example, an item in row 2
			// yields 3 from the lambda and 2 as the index.
			int index = app.Until(() => AppSession.Find("drawer_listview").FindAll<TextView>().Select(t => t.Text).ToList().FindIndex(t => t != null && t.StartsWith(item)) + 1, "the drawer lists " + item) - 1;
			app.Session.Item("drawer_listview", index);
			// Settle runs after the tap so that the caller sees the screen the tap opens.
			app.Session.Settle();
		}

		/// <summary>Waits for the app to hand a link to another app; gives its address.</summary>
		string ExternalLink(int before) => app.Until(() => AndroidRuntime.ExternalIntents.Count > before ? AndroidRuntime.ExternalIntents.Last().Data?.ToString() : null, "a link is handed to another app");

		/// <summary>Starts the app's activity whose intent filter takes the link, as the host's --link does.</summary>
		static void Link(string uri) => AndroidRuntime.Launch(null, new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(uri)).AddCategory(Android.Content.Intent.CategoryBrowsable));

		[Fact]
		public void J36_rate_this_app_opens_the_store_listing()
		{
			// The count is taken before acting, so ExternalLink only accepts an intent handed over
			// after this point and not one an earlier test left at the end of the list.
			int before = AndroidRuntime.ExternalIntents.Count;
			Drawer("Rate This App");
			Assert.Equal("market://details?id=com.example.shop&hl=en", ExternalLink(before));
		}

		[Fact]
		public void J36_the_second_completed_order_asks_for_a_rating_and_keeps_the_answer()
		{
			int before = AndroidRuntime.ExternalIntents.Count;
			// The message is published directly, with one completed order in its model, rather
			// than completing orders through the screens.
			app.Publish(new TelmeZo.Messages.RateAppMessage { CompOrders = new TelmeZo.Models.CompletedOrders { OrdersCompleted = 1 } });
			// The wait needs a non-null result, so "" means the dialog shows and null means keep
			// polling.
			app.Until(() => AndroidRuntime.Dialogs.Any(d => d.IsShowing) ? "" : null, "the rating prompt shows");
			app.Session.Dialog("positive");
			Assert.Equal("market://details?id=com.example.shop&hl=en", ExternalLink(before));
			// GetObject throws while the key is not yet stored, so the catch returns false and the
			// wait retries until the stored model has RatingAlreadyRequested set.
			app.Until(() => { try { return BlobCache.LocalMachine.GetObject<TelmeZo.Models.CompletedOrders>("CompletedOrders").Wait().RatingAlreadyRequested; } catch (Exception) { return false; } }, "the answer is kept, so the prompt is not shown again");
		}

		[Fact]
		public void J37_careers_warns_of_leaving_the_app_then_opens_the_browser()
		{
			int before = AndroidRuntime.ExternalIntents.Count;
			Drawer("Careers");
			// The warning's OK must be tapped before any intent is handed on, so the count checked
			// below only grows after it.
			app.Session.Dialog("OK");
			Assert.Equal("https://careers.shop.example/", ExternalLink(before));
			Assert.Equal(Android.Content.Intent.ActionView, AndroidRuntime.ExternalIntents.Last().Action);
		}

		[Theory]
		[InlineData("https://www.shop.example/style/st200001/200001#200001", "ProductPageFragment")]
		[InlineData("https://www.shop.example/storelocator", "StoreLocatorPhoneFragment")]
		[InlineData("https://www.shop.example/barcodescanner", "BarcodeScannerFragment")]
		[InlineData("https://www.shop.example/quickshop", "QuickshopPhoneFragment")]
		public void J38_a_deep_link_opens_the_screen_it_names(string link, string screen)
		{
			// The routing is called on the UI thread with only the canonical URL set, so no Branch
			// session is involved.
			app.Session.Invoke(() => BranchIORoutingHub.PerformLaunchDeepLinking(new BranchUniversalObject { canonicalUrl = link }));
			// TopFragment can be null between screens, and the ?. keeps the wait polling instead
			// of throwing.
			app.Until(() => app.TopFragment?.GetType().Name == screen, "the link opens " + screen);
		}

		[Fact]
		public void J38_a_link_of_the_app_starts_its_splash_and_the_Branch_session_opens_the_linked_product()
		{
			app.Session.Invoke(() => Link("https://links.example/style/st200001/200001#200001"));
			// The launch runs inside Invoke, so the splash is already the current activity when
			// Invoke returns.
			Assert.IsType<NorviVio.Activities.SplashActivity>(app.Activity);
			// The timeout is longer because the splash and the Branch session both run before the
			// product page opens.
			app.Until(() => app.TopFragment?.GetType().Name == "ProductPageFragment", "the link opens the product page", 30000);
		}

		[Fact]
		public void J38_a_product_link_on_a_cold_start_syncs_the_cookies_of_the_session_it_starts()
		{
			// As the host's --link on a kept data dir: the product's request comes before the session exists.
			var session = TelmeZo.Models.ClientSession.Current;
			DateTime? started = null;
			// The ??= keeps the first value, so started records when CurrentSession first became
			// non-null, and later changes do not move it.
			session.PropertyChanged += (s, e) => started ??= e.PropertyName == "CurrentSession" && session.CurrentSession != null ? DateTime.Now : null;
			app.Session.Invoke(() =>
			{
				// Clearing both values makes the link's product request come before any session,
				// and makes the cookie time start empty so a stale value cannot pass the wait.
				session.CurrentSession = null;
				session.LastTimeApplicationCookiesUpdated = null;
				Link("https://links.example/style/st200001/200001#200001");
			});
			// A comparison with a null DateTime? is false, so the wait only passes once both
			// values are set and the cookies were fetched at or after the session started.
			app.Until(() => session.LastTimeApplicationCookiesUpdated >= started, "the new session's cookies are fetched", 30000);
		}

		[Fact]
		public void J38_a_link_to_an_unknown_product_shows_the_error_page()
		{
			app.Session.Invoke(() => Link("https://links.example/product/nothing#999999"));
			// The == true turns null (no product page yet) into false, so the wait keeps polling.
			app.Until(() => (app.TopFragment as NorviVio.Fragments.ProductPage.ProductPageFragment)?.View.FindAll<NorviVio.Platform.Controls.ErrorPage>().Any() == true, "the error page shows", 30000);
		}

		[Fact]
		public void J38_an_account_link_before_the_splash_has_run_starts_the_app_and_opens_My_Account()
		{
			// As the host's --link on a cold start: the link starts the shell, and the splash has set nothing up.
			app.Session.Invoke(() =>
			{
				// With AppConfig cleared, the app is in the state it has before the splash has
				// loaded anything.
				TelmeZo.Models.ClientSession.Current.AppConfig = null;
				Link("valbelia://phone/account");
			});
			app.Until(() => app.TopFragment?.Tag == "MyAccountFragment", "the link opens My Account", 30000);
			app.Session.Back();
		}

		[Fact]
		public void J39_a_category_page_tells_the_decision_engine_and_the_search_pixel_what_was_seen()
		{
			app.BackHome();
			// The category is reset and the count of events is taken first, so the waits below
			// only pass on what this page sends.
			Backend.Program.PixelCategory = null;
			int views = Events("monetate:context:ProductView");
			// The women's menu, then its Shop All link.
			app.Session.Item("navigation_bar_recycler_view", app.Until(() => AppSession.Find("navigation_bar_recycler_view").FindAll<TextView>().Select(t => t.Text).ToList().IndexOf("WOMEN") + 1, "the bar shows WOMEN") - 1);
			// The pattern gives null until the top fragment is the details fragment and its
			// secondary items have loaded.
			var menu = app.Until(() => app.TopFragment as NorviVio.Fragments.Common.NavigationDetailsFragment is { } f && f.ViewModel.SecondaryNavigationItems?.Count > 0 ? f : null, "the women menu loads");
			// The group index comes from the view model's list of items, looked up by the link's
			// text.
			app.Session.Invoke(() => ((ExpandableListView)AppSession.Find("navigation_details_list_view")).TapGroup(menu.ViewModel.SecondaryNavigationItems.FindIndex(i => i.Text == "Shop All Women")));
			app.Until(() => Events("monetate:context:ProductView") > views, "the decision engine hears of the products viewed");
			app.Until(() => Backend.Program.PixelCategory == "home|women|women", "the category pixel names the category");
		}

		[Fact]
		public void J39_a_category_page_whose_address_ends_in_a_one_word_category_gives_the_pixel_the_whole_word()
		{
			app.BackHome();
			Backend.Program.PixelCategory = null;
			// The address ends in "women-dresses", and the pixel is expected to take "dresses" as
			// a whole word.
			app.Publish(new TelmeZo.Messages.CategorySelectedMessage(app.ApiUrl + "/catalogue/v3/gb/en-gb/category/women-dresses", "/shop/category-dresses", new TotalPlatformCommon.Shared.Models.Department { Url = "/women" }, TelmeZo.Enumerations.SearchType.Category));
			app.Until(() => Backend.Program.PixelCategory == "home|women|dresses", "the category pixel names the whole category");
		}

		[Fact]
		public void J39_the_home_page_view_reaches_the_search_pixel()
		{
			// Back home from a page that sends no pixel (the pages left on the stack send theirs again as it empties).
			app.Publish(new TelmeZo.Messages.HomeMessage());
			app.Until(() => app.TopFragment is NorviVio.Fragments.Home.HomeFragment, "the home page shows");
			// Moving to the Store Locator first means the second HomeMessage leaves a page that
			// sends no pixel, so the pixel hit counted next can only come from the home page.
			Drawer("Store Locator");
			int pixels = Backend.Program.PixelHits;
			app.Publish(new TelmeZo.Messages.HomeMessage());
			app.Until(() => Backend.Program.PixelHits > pixels, "the home page's pixel is sent");
		}

		[Fact]
		public void J39_the_product_page_asks_for_recommendations_for_its_product()
		{
			int details = Events("monetate:context:ProductDetailView");
			app.Publish(new TotalPlatformCommon.Shared.Messages.ProductSelectedMessage(null, "100001", null, null, null, null, null, null, TelmeZo.Enumerations.SourceContextType.ProductLanding));
			app.Until(() => Events("monetate:context:ProductDetailView") > details, "the recommendation request names the product");
		}

		static int Events(string type)
		{
			// The logs are read under the back end's lock because the code that appends to them
			// shares the same dictionary. The sum counts matching events across every session's
			// log.
			lock (Backend.Program.Gate)
				return Backend.Program.DecisionEvents.Values.Sum(log => log.Count(e => e == type));
		}

		[Fact]
		public void J40_the_home_page_asks_for_its_ad_and_with_no_ad_served_shows_no_ad_cell()
		{
			app.Publish(new TelmeZo.Messages.HomeMessage());
			var home = app.Until(() => app.TopFragment as NorviVio.Fragments.Home.HomeFragment, "the home page shows");
			// The wait returns as soon as the home page has created its ad view.
			var ad = app.Until(() => home.AdView, "the home page asks for an ad");
			Assert.Equal("/6499/app/homepage", ad.AdUnitId);
			app.Session.Settle();
			Assert.Null(ad.CustomTemplateAd);
			// The ad view has no parent when no ad cell holds it. Parent is read on the UI thread.
			Assert.Null(app.Session.Invoke(() => ad.Parent));
		}

		[Fact]
		public void J42_the_UI_test_backdoor_overrides_a_feature_the_app_then_honours()
		{
			app.Publish(new TelmeZo.Messages.HomeMessage());
			app.Until(() => app.TopFragment is NorviVio.Fragments.Home.HomeFragment, "the home page shows");
			// The finally block clears the overrides with an empty string, so a failing assert
			// does not leave Store Locator turned off for the tests after this one.
			try
			{
				app.Session.InvokeExported("UITestBackdoorOverrideFeatures", "StoreLocator=false");
				app.Session.Invoke(() => BranchIORoutingHub.PerformLaunchDeepLinking(new BranchUniversalObject { canonicalUrl = "https://www.shop.example/storelocator" }));
				app.Session.Settle();
				// With the feature turned off, the link is expected to leave the home page on top.
				Assert.IsType<NorviVio.Fragments.Home.HomeFragment>(app.TopFragment);
			}
			finally
			{
				app.Session.InvokeExported("UITestBackdoorOverrideFeatures", "");
			}
			// The same link, sent again after the reset, checks that clearing the override brings
			// the feature back.
			app.Session.Invoke(() => BranchIORoutingHub.PerformLaunchDeepLinking(new BranchUniversalObject { canonicalUrl = "https://www.shop.example/storelocator" }));
			app.Until(() => app.TopFragment is NorviVio.Fragments.StoreLocator.StoreLocatorPhoneFragment, "the link opens the store locator again");
		}
	}
}
