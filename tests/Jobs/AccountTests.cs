// J21, J22, J33, J34, J35: my account and sign-in, sign out, the account card's sign-in, the contingency screen and the app settings.
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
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
			app.ToHome();
			SignIn("sam@shop.example", "letmein2");
			app.Until(() => ClientSession.Current.IsLoggedIn && ClientSession.Current.AppCookies?.FirstName == "Sam", "the app knows Sam signed in");
		}

		/// <summary>J21's path: my account's web sign-in, with the customer's details.</summary>
		void SignIn(string email, string password)
		{
			app.Session.Item("drawer_listview", 0);
			var web = app.Until(() => (app.TopFragment as BaseWebFragment)?.Tag == "MyAccountFragment" ? app.TopFragment.View.FindAll<WebView>().FirstOrDefault(w => w.Url?.Contains("/web/secure/account/") == true) : null, "the account page loads");

			Assert.False(app.Session.Invoke(() => ClientSession.Current.IsLoggedIn));

			// The web page's own part, as its browser would do it: the sign-in form is posted, then the redirect followed.
			using var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
			var signIn = http.GetAsync(app.Session.Invoke(() => web.Url)).Result;
			string page = http.GetStringAsync(signIn.Headers.Location).Result;
			// The person types their details: the app syncs its cookies at most once a second.
			app.Until(() => !(System.DateTime.Now - ClientSession.Current.LastTimeApplicationCookiesUpdated < System.TimeSpan.FromSeconds(1.1)), "the customer has typed");
			var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["email"] = email, ["password"] = password });
			var signedIn = http.PostAsync(Regex.Match(page, "action=\"([^\"]+)\"").Groups[1].Value, form).Result;
			app.Session.Invoke(() => web.Navigate(signedIn.Headers.Location.ToString()));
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
			app.Session.Tap("HomeSignoutLinkText");
			app.Until(() => !ClientSession.Current.IsLoggedIn && ClientSession.Current.CurrentSession != null && !Shown("HomeSignoutLinkContainer"), "the customer is signed out with a new session");
		}

		[Fact]
		public void J33_a_card_holder_without_a_card_enabled_taps_the_toolbar_card_and_gets_the_card_sign_in()
		{
			if (app.Session.Invoke(() => ClientSession.Current.IsLoggedIn))
				J22_the_home_sign_out_bar_signs_the_customer_out();
			app.ToHome();
			SignIn("alex@shop.example", "letmein1");
			app.Until(() => ClientSession.Current.AppCookies?.NPUI == true, "the app knows Alex holds a card");
			app.Session.Back();
			app.Until(() => Shown("braritra_button"), "the toolbar shows the card button");

			app.Session.Tap("braritra_button");
			app.Until(() => AndroidRuntime.Dialogs.Any(d => d.IsShowing) ? "" : null, "the app asks to enable the card");
			app.Session.Dialog("positive");
			var web = app.Until(() => app.TopFragment is BrariTraWebFragment f && f.Tag == "BraritraWebViewFragment" ? f.WebView : null, "the card sign-in opens");
			// The session is handed to the back end's web account pages; the browser's part (the hand-over's redirect) as the page does it.
			string handOver = app.Until(() => web.Url?.Contains("/web/secure/account/myaccount?t=") == true ? web.Url : null, "the account pages load in the card's web view");
			using var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
			app.Session.Invoke(() => web.Navigate(http.GetAsync(handOver).Result.Headers.Location.ToString()));

			// Signed in on the account pages, the card web view goes on to the sign-in the message names, on the site's host.
			var signIn = new System.Uri(app.Until(() => web.Url?.EndsWith("/secure/account/myaccount/braritra/signin") == true ? web.Url : null, "the card sign-in loads"));
			Assert.Equal(new System.Uri(app.ApiUrl).Host, signIn.Host);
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
			}
			finally
			{
				app.Session.Invoke(() => Plugin.Connectivity.CrossConnectivity.SetConnected(true));
			}
			app.Until(() => !(AndroidRuntime.CurrentActivity as AndroidX.Fragment.App.FragmentActivity).SupportFragmentManager.Fragments.Any(f => f is NorviVio.Fragments.Contingency.ContingencyPhoneFragment && f.IsVisible), "the contingency screen goes");
		}

		[Fact]
		public void J35_app_settings_done_restarts_the_app_through_the_splash()
		{
			app.ToHome();
			app.Session.Item("drawer_listview", 15);
			app.Until(() => AndroidRuntime.CurrentActivity is NorviVio.SettingsActivity, "the settings screen shows");
			int started = app.Session.Invoke(() => AndroidRuntime.StartedIntents.Count);

			app.Session.Item("list", 2);
			app.Until(() => AndroidRuntime.StartedIntents.Skip(started).Any(i => i.ComponentType == typeof(NorviVio.Activities.SplashActivity)), "the splash starts again");
			app.ToHome();
		}

		static bool Shown(string idName) => AndroidRuntime.CurrentActivity.FindViewById(AndroidRuntime.CurrentActivity.Resources.GetIdentifier(idName, "id", null)) is Android.Views.View v && v.IsShown;
	}
}
