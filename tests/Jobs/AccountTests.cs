// J21, J22, J33, J34, J35: my account and sign-in, sign out, the account card's sign-in, the contingency screen and the app settings.
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Webkit;
using AndroidHost;
using NorviVio.Fragments.Web;
using TelmeZo.Models;
using Xunit;

namespace Tests
{
	[Collection("account")]
	[TestCaseOrderer("Tests.JobOrderer", "Tests")]
	public class AccountTests
	{
		readonly AppFixture app = AppFixture.Current;

		[Fact]
		public void J21_my_account_opens_the_web_sign_in_and_the_app_learns_the_customer_signed_in()
		{
			if (app.Session.Invoke(() => ClientSession.Current.IsLoggedIn))
				J22_the_home_sign_out_bar_signs_the_customer_out();
			app.ToHome();
			OpenSignIn();
			Assert.False(app.Session.Invoke(() => ClientSession.Current.IsLoggedIn));

			// A new customer registers from the sign-in page; the app keeps the typed e-mail as after a sign-in.
			string email = $"{System.Guid.NewGuid():N}@shop.example";
			app.Session.Tap("Register");
			app.Page("Register</button>");
			SignIn(email, "letmein3", "Register");
			app.Until(() => KeptEmail() == email, "the app keeps the registered e-mail");
			app.BackHome();
			SignOut();
			OpenSignIn();

			SignIn("sam@shop.example", "wrong");
			app.Page("The email address or password is not correct.");
			SignIn("sam@shop.example", "letmein2");
			app.Until(() => ClientSession.Current.IsLoggedIn && ClientSession.Current.AppCookies?.FirstName == "Sam" && (AppSession.Find("HomeSignoutUsersNameTextView") as Android.Widget.TextView)?.Text == "SAM", "the app knows Sam signed in");
			// The app read the typed e-mail from the sign-in page by a script, and keeps it for the next sign-in.
			app.Until(() => KeptEmail() == "sam@shop.example", "the app keeps the typed e-mail");
		}

		static string KeptEmail() => (TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<TelmeZo.IKeychainService>() as NorviVio.KeychainService).GetUsernamePasswordFromKeychain()?.Item1;

		/// <summary>J21's way in: my account in the drawer, which shows the site's sign-in page.</summary>
		void OpenSignIn()
		{
			_ = app.Site;
			app.Session.Item("drawer_listview", 0);
			app.Page("Sign in</button>");
		}

		/// <summary>J21's sign-in page: the customer types their details and taps Sign in (or the register page's Register).</summary>
		void SignIn(string email, string password, string button = "Sign in")
		{
			// The app syncs its cookies at most once a second.
			app.Until(() => !(System.DateTime.Now - ClientSession.Current.LastTimeApplicationCookiesUpdated < System.TimeSpan.FromSeconds(1.1)), "the customer has typed");
			app.Session.Type("email", email);
			app.Session.Type("password", password);
			app.Session.Tap(button);
		}

		[Fact]
		public void J21_order_tracking_shows_the_signed_in_customers_orders_page()
		{
			if (!app.Session.Invoke(() => ClientSession.Current.IsLoggedIn))
				J21_my_account_opens_the_web_sign_in_and_the_app_learns_the_customer_signed_in();
			_ = app.Site;
			app.Session.Back();
			app.Until(() => AppSession.Find("action_trackorders").Enabled, "the home page shows");

			app.Session.Tap("action_trackorders");
			var web = app.Page("You have no orders.");
			Assert.Equal(app.Site + "/secure/account/MyAccount/OrderTracking", app.Session.Invoke(() => web.Url));

			// Sam's order is his on a new install too; one placed signed out stays with its device.
			string his = PlaceOrder();
			app.BackHome();
			SignOut();
			string device = PlaceOrder();
			string data = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "telmezo-tests-" + System.Guid.NewGuid().ToString("N"));
			string screen = app.Host(data, "item countryRecyclerView 34\ntap confirmationButton\nwait 3000\ntap action_trackorders\nwait 2000\ntype email sam@shop.example\ntype password letmein2\ntap Sign in\nwait 2000\nquit\n");
			System.IO.Directory.Delete(data, true);
			Assert.Contains(his + " ", screen);
			Assert.DoesNotContain(device + " ", screen);
		}

		[Fact]
		public void J21_back_from_my_account_after_signing_in_shows_the_results_it_was_opened_from()
		{
			app.BackHome();
			if (app.Session.Invoke(() => ClientSession.Current.IsLoggedIn))
				SignOut();
			SearchLamp();
			app.Until(() => app.TopFragment is NorviVio.Fragments.SearchResults.SearchResultsPhoneFragment, "the results show");
			OpenSignIn();
			SignIn("sam@shop.example", "letmein2");
			app.Page("Sam Patel");
			app.Session.Back();
			app.Until(() => app.TopFragment is NorviVio.Fragments.SearchResults.SearchResultsPhoneFragment, "Back shows the results again");
		}

		/// <summary>The toolbar's search, for "lamp": the results page opens over the screen shown.</summary>
		void SearchLamp()
		{
			app.Session.Tap("action_search");
			app.Until(() => app.Activity.FindViewById(NorviVio.Resource.Id.KeywordEditText)?.IsShown == true, "the search box shows");
			app.Session.Type("KeywordEditText", "lamp");
			app.Session.Enter("KeywordEditText");
		}

		/// <summary>J20's checkout: an item into the bag, the bag's Checkout and the page's Place order; gives the order's number.</summary>
		string PlaceOrder()
		{
			app.BackHome();
			app.Until(() => !(System.DateTime.Now - ClientSession.Current.LastTimeAddToBagOccured < System.TimeSpan.FromSeconds(1.1)), "a second since the last add");
			app.Publish(new TotalPlatformCommon.Shared.Messages.AddToBagMessage("100003", "08", false, 1, null, null, TelmeZo.Enumerations.SourceContextType.ProductPage, null, null));
			app.Until(() => AndroidRuntime.CurrentActivity.FindViewById<Android.Widget.TextView>(NorviVio.Resource.Id.fragment_bag_view_item_count)?.Text == "1", "the bag holds the item");
			app.Session.Tap("shopping_bag");
			app.Until(() => ((AndroidX.DrawerLayout.Widget.DrawerLayout)AppSession.Find("drawer_layout")).IsDrawerOpen((int)Android.Views.GravityFlags.End), "the bag's drawer opens");
			app.Session.Tap("checkoutButton");
			app.Page("Place order");
			app.Session.Tap("Place order");
			return System.Text.RegularExpressions.Regex.Match(app.Page(" placed, total").Data, "Order (A\\d+) placed").Groups[1].Value;
		}

		[Fact]
		public void J22_the_home_sign_out_bar_signs_the_customer_out()
		{
			if (!app.Session.Invoke(() => ClientSession.Current.IsLoggedIn))
				J21_my_account_opens_the_web_sign_in_and_the_app_learns_the_customer_signed_in();
			app.Session.Back();
			SignOut();
		}

		/// <summary>J22's tap: the home page's sign-out bar.</summary>
		void SignOut()
		{
			app.Until(() => Shown("HomeSignoutLinkText"), "the home page shows the sign-out bar");
			app.Session.Tap("Sign out");
			app.Until(() => !ClientSession.Current.IsLoggedIn && ClientSession.Current.CurrentSession != null && !Shown("HomeSignoutLinkContainer"), "the customer is signed out with a new session");
		}

		[Fact]
		public void J33_a_card_holder_without_a_card_enabled_taps_the_toolbar_card_and_gets_the_card_sign_in()
		{
			if (app.Session.Invoke(() => ClientSession.Current.IsLoggedIn))
				J22_the_home_sign_out_bar_signs_the_customer_out();
			app.ToHome();
			AlexEnablesTheCard();
			var web = app.Until(() => app.TopFragment is BrariTraWebFragment f && f.Tag == "BraritraWebViewFragment" ? f.WebView : null, "the card sign-in opens");

			// The session is handed to the site's account pages; signed in there, the card web view goes on to the sign-in the message names, on the site's host.
			app.Until(() => web.Data?.Contains("40012345") == true, "the card sign-in loads");
			Assert.Equal(app.Site + "/secure/account/myaccount/braritra/signin", app.Session.Invoke(() => web.Url));
			// Home by the logo (Back would go back through the card web view's pages), then signed out.
			app.BackHome();
			SignOut();
		}

		[Fact]
		public void J34_losing_the_network_shows_the_contingency_screen_until_it_returns()
		{
			app.ToHome();
			try
			{
				// The phone loses its network (what Android's connectivity broadcast tells the plugin).
				app.Session.Invoke(() => Plugin.Connectivity.CrossConnectivity.SetConnected(false));
				app.Until(() => (AndroidRuntime.CurrentActivity as AndroidX.Fragment.App.FragmentActivity)?.SupportFragmentManager.Fragments.Any(f => f is NorviVio.Fragments.Contingency.ContingencyPhoneFragment && f.IsVisible), "the contingency screen shows");
				Assert.Contains("internet connection", app.Session.Invoke(() => ((Android.Widget.TextView)AppSession.Find("contingency_error_textview")).Text));
				// No card, so no card overlay.
				Assert.False(app.Session.Invoke(() => Shown("braritra_container_drawable")));
			}
			finally
			{
				app.Session.Invoke(() => Plugin.Connectivity.CrossConnectivity.SetConnected(true));
			}
			app.Until(() => !(AndroidRuntime.CurrentActivity as AndroidX.Fragment.App.FragmentActivity).SupportFragmentManager.Fragments.Any(f => f is NorviVio.Fragments.Contingency.ContingencyPhoneFragment && f.IsVisible), "the contingency screen goes");
		}

		[Fact]
		public void J34_with_the_back_end_down_the_contingency_screen_asks_for_time_and_offers_no_update()
		{
			app.ToHome();
			var provider = app.Session.Invoke(() => TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces.IContingencyModeProvider>());
			try
			{
				// What the splash does when the back end doesn't answer.
				app.Session.Invoke(() => provider.ForceState(TelmeZo.Enumerations.ContingencyState.ApiUnavailable));
				app.Until(() => Shown("contingency_error_textview"), "the contingency screen shows");
				Assert.Contains("technical difficulties", app.Session.Invoke(() => ((Android.Widget.TextView)AppSession.Find("contingency_error_textview")).Text));
				Assert.False(app.Session.Invoke(() => Shown("contingency_update_button")));
				// No card holder with a PIN is signed in, so no card overlay.
				Assert.False(app.Session.Invoke(() => Shown("braritra_container_drawable")));
			}
			finally
			{
				app.Session.Invoke(() => provider.RemoveForcedState());
			}
			app.Until(() => !Shown("contingency_error_textview"), "the contingency screen goes");

			// The app starts again (the sign-outs before cleared what its splash cached) and caches the features; then Alex signs in,
			// sets up his card's PIN (Back from the card page leads to it) and sees his card, whose details the app fetches.
			app.Session.Invoke(() =>
			{
				var shell = AndroidRuntime.CurrentActivity;
				shell.Finish();
				shell.StartActivity(new Android.Content.Intent(Application.Context, typeof(NorviVio.Activities.SplashActivity)));
			});
			app.ToHome();
			AlexEnablesTheCard();
			app.Page("40012345");
			app.Session.Back();
			EnterPin("Create a PIN");
			EnterPin("Confirm your PIN");
			app.Until(() => Shown("cardNumberTextView"), "the card shows");
			// The card's details, kept on the device beside Alex's sign-in, are not taken for an account.
			Assert.Equal("alex@shop.example", KeptEmail());
			app.BackHome();
			// Opened again, the app's session holds no card details: the card comes from the cache.
			app.Session.Invoke(() => ClientSession.Current.BrariTraAccountDetails = null);
			try
			{
				app.Session.Invoke(() => provider.ForceState(TelmeZo.Enumerations.ContingencyState.ApiUnavailable));
				app.Until(() => Shown("braritra_container_drawable"), "the contingency screen shows the card overlay");
				app.Session.Tap("braritra_container_drawable");
				EnterPin("enter your PIN");
				app.Until(() => Shown("cardNumberTextView") && ((Android.Widget.TextView)AppSession.Find("cardNumberTextView")).Text == "6300123412341234", "the card shows");
			}
			finally
			{
				app.Session.Invoke(() => provider.RemoveForcedState());
			}
			app.Until(() => !Shown("contingency_error_textview"), "the contingency screen goes");
			// The PIN goes, for the later tests; signed out, the app forgets the card's details.
			app.BackHome();
			app.Session.Invoke(() =>
			{
				ClientSession.Current.keychainService.ClearKeychain();
				ClientSession.Current.keychainService.BrariTraUserSignedIn = ClientSession.Current.IsPinEnabled = false;
			});
			SignOut();
			Assert.DoesNotContain("CardDetails", app.Session.Invoke(() => System.Reactive.Linq.Observable.Wait(Akavache.BlobCache.UserAccount.GetAllKeys())));
		}

		/// <summary>J33's and J34's start: Alex, a card holder, signs in and taps the toolbar's card button, and yes to enabling the card.</summary>
		void AlexEnablesTheCard()
		{
			OpenSignIn();
			SignIn("alex@shop.example", "letmein1");
			app.Until(() => ClientSession.Current.AppCookies?.NPUI == true, "the app knows Alex holds a card");
			app.Session.Back();
			app.Until(() => Shown("braritra_button"), "the toolbar shows the card button");
			app.Session.Tap("braritra_button");
			app.Until(() => AndroidRuntime.Dialogs.Any(d => d.IsShowing) ? "" : null, "the app asks to enable the card");
			app.Session.Dialog("positive");
		}

		/// <summary>J34's PIN pad, once its label asks: the customer taps 1, 2, 3, 4.</summary>
		void EnterPin(string asks)
		{
			app.Until(() => Shown("btnOne") && ((Android.Widget.TextView)AppSession.Find("pinEntryLabel")).Text.Contains(asks), "the PIN pad asks: " + asks);
			foreach (string button in new[] { "btnOne", "btnTwo", "btnThree", "btnFour" })
				app.Session.Tap(button);
		}

		[Fact]
		public void J35_a_settings_row_ticks_at_a_tap_and_done_restarts_the_app_through_the_splash()
		{
			app.ToHome();
			// Opened over a results page, which Done's restart does not draw again.
			SearchLamp();
			app.Until(() => (app.Activity.FindViewById(NorviVio.Resource.Id.resultsPageTotalRecordsView) as Android.Widget.TextView)?.Text == "1 item", "the results show");
			app.Session.Item("drawer_listview", 15);
			app.Until(() => AndroidRuntime.CurrentActivity is NorviVio.SettingsActivity, "the settings screen shows");
			int started = app.Session.Invoke(() => AndroidRuntime.StartedIntents.Count), errors = app.Session.Errors.Count;

			// A finger on a row ticks its box, and again unticks it (the later tests' launches keep their cache).
			app.Session.Tap("Clear cache on launch");
			Assert.True(app.Session.Invoke(() => Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(app.Activity).GetBoolean("pref_clearcache", false)));
			app.Session.Tap("Clear cache on launch");

			app.Session.Item("list", 2);
			app.Until(() => AndroidRuntime.StartedIntents.Skip(started).Any(i => i.ComponentType == typeof(NorviVio.Activities.SplashActivity)), "the splash starts again");
			app.ToHome();
			Assert.Equal(errors, app.Session.Errors.Count);
		}

		static bool Shown(string idName) => AndroidRuntime.CurrentActivity.FindViewById(AndroidRuntime.CurrentActivity.Resources.GetIdentifier(idName, "id", null)) is Android.Views.View v && v.IsShown;
	}
}
