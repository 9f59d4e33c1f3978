// J2, J4-J5: the shell around every screen (department bar, drawer menu, toolbar), the drawer's country picker and the home page.
using System;
using System.Linq;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidHost;
using AndroidX.Fragment.App;
using NorviVio.Fragments.Common;
using NorviVio.Fragments.Home;
using NorviVio.Fragments.SearchResults;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Tests in the "shell" collection share one fixture and xUnit runs them one at a time, so each
	/// test sees the app as the test before it left it.
	/// </summary>
	[Collection("shell")]
	[TestCaseOrderer("Tests.JobOrderer", "Tests")]
	public class ShellTests
	{
		/// <summary>
		/// Every instance reads the one shared fixture from AppFixture.Current instead of having it
		/// injected.
		/// </summary>
		readonly AppFixture app = AppFixture.Current;

		public ShellTests()
		{
			// xUnit builds a new instance for each test, so each test starts from the home screen.
			app.BackHome();
		}

		/// <summary>
		/// One string per child row, joining its TextViews with " | ", blanks kept; an array that
		/// is missing, not a ViewGroup or not shown gives an empty array.
		/// </summary>
		string[] Items(string listId) => app.Session.Invoke(() => app.Activity.FindViewById(app.Activity.Resources.GetIdentifier(listId, "id", null)) is ViewGroup list && list.IsShown
			? Enumerable.Range(0, list.ChildCount).Select(i => string.Join(" | ", list.GetChildAt(i).FindAll<TextView>().Select(t => t.Text))).ToArray() : new string[0]);

		[Fact]
		public void J2_the_drawers_country_picker_lists_the_served_countries_and_Ireland_restarts_in_its_settings()
		{
			void Choose(string country, string code)
			{
				// Adding one makes "not listed" 0 and the first row 1; subtracting one afterwards
				// gives back the row index.
				int index = app.Until(() => Array.IndexOf(Items("drawer_listview"), "Country / Region") + 1, "the drawer lists Country / Region") - 1;
				// The count taken before the tap lets the wait below skip intents started earlier,
				// such as those from the first start.
				int started = app.Session.Invoke(() => Android.App.AndroidRuntime.StartedIntents.Count);
				app.Session.Item("drawer_listview", index);
				app.ChooseCountry(country);
				app.Until(() => Android.App.AndroidRuntime.StartedIntents.Skip(started).Any(i => i.ComponentType == typeof(NorviVio.Activities.Start.StartPhoneActivity)), "the app restarts");
				app.ToHome();
				// For example, choosing Ireland with code "ie" needs "/catalogue/v3/ie/" in the
				// catalogue's base address.
				Assert.Contains($"/catalogue/v3/{code}/", app.Session.Invoke(() => TelmeZo.Models.ClientSession.Current.catalogueService.BaseAddress.ToString()));
			}

			Choose("Ireland", "ie");
			Assert.Equal("Ireland", app.Session.Invoke(() => ((TextView)AppSession.Find("countryTextView")).Text));
			// Switching back leaves the app in United Kingdom settings for the tests after this
			// one.
			Choose("United Kingdom", "gb");
		}

		[Fact]
		public void J4_the_bar_shows_the_back_end_departments_and_the_logo_returns_home()
		{
			// The property pattern yields null while the bar is empty, so the wait runs until rows
			// appear.
			var bar = app.Until(() => Items("navigation_bar_recycler_view") is { Length: > 0 } items ? items : null, "the department bar shows");
			Assert.Equal(new[] { "WOMEN", "MEN", "HOME", "KIDS" }, bar.Take(4));
			Assert.Contains("Store Locator", Items("drawer_listview"));

			// Row 1 is "MEN", as the assertion above shows.
			app.Session.Item("navigation_bar_recycler_view", 1);
			app.Until(() => app.TopFragment is NavigationDetailsFragment, "the Men menu shows");
			app.Session.Tap("action_navigation_home");
			// A back stack of zero shows the logo cleared the stack and did not push another home
			// page.
			app.Until(() => app.TopFragment is HomeFragment && ((FragmentActivity)app.Activity).SupportFragmentManager.BackStackEntryCount == 0, "the home page shows again");
		}

		[Fact]
		public void J5_the_home_page_recommends_products_that_open_their_page()
		{
			var home = app.Until(() => app.TopFragment as HomeFragment, "the home page shows");
			app.Until(() => home.ViewModel.IntelligentRecommendations?.Count > 0, "the recommendations load");
			// The carousel's header opens it when it is folded (as it is when the page is shown again).
			if (Items("intellRecRecycler").Length == 0)
				app.Session.Tap("intellRecTextView");
			var recommended = app.Until(() => Items("intellRecRecycler") is { Length: > 0 } items ? items : null, "the recommendations show");
			// Each row reads as price then name, such as "£26 | Oxford Shirt".
			Assert.All(recommended, r => Assert.Matches(@"^£\d+ \| \w", r));

			app.Session.Item("intellRecRecycler", 0);
			var page = app.Until(() => app.TopFragment as NorviVio.Fragments.ProductPage.ProductPageFragment, "the product page opens");
			// Part 1 of the split is the name after the price.
			Assert.EndsWith(recommended[0].Split(" | ")[1], app.Until(() => page.ViewModel.ProductName, "the product loads"));
		}
	}
}
