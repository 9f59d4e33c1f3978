// J6-J11: the catalogue screens a user reaches from the shell: department menu, product lists, keyword search, A-Z brands, sale and CMS storefronts.
using System;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidHost;
using NorviVio.Fragments.AZBrands;
using NorviVio.Fragments.CMSStorefront;
using NorviVio.Fragments.Common;
using NorviVio.Fragments.SearchResults;
using TelmeZo.Enumerations;
using TelmeZo.Messages;
using Xunit;

namespace Tests
{
	[Collection("app")]
	[TestCaseOrderer("Tests.JobOrderer", "Tests")]
	public class CatalogueTests
	{
		readonly AppFixture app;

		public CatalogueTests(AppFixture app)
		{
			this.app = app;
			app.ToHome();
		}

		string Text(string id) => app.Session.Invoke(() => { try { return (AppSession.Find(id) as TextView)?.Text; } catch (ArgumentException) { return null; } });

		/// <summary>The product list's tiles as the user reads them (name | price...), once the list shows the given count.</summary>
		string[] Tiles(string count)
		{
			app.Until(() => Text("resultsPageTotalRecordsView") == count ? "" : null, "the list shows " + count);
			return app.Session.Invoke(() => AppSession.Find("searchResultsRecyclerView").FindAll<View>().OfType<ViewGroup>().Where(v => v.Parent == AppSession.Find("searchResultsRecyclerView"))
				.Select(t => string.Join(" | ", t.FindAll<TextView>().Where(x => x.Visibility == ViewStates.Visible && !string.IsNullOrWhiteSpace(x.Text)).Select(x => x.Text.Trim()))).ToArray());
		}

		/// <summary>Taps a department on the bottom bar and waits for its menu (J6).</summary>
		ExpandableListView OpenDepartment(string name)
		{
			int index = app.Until(() => (AppSession.Find("navigation_bar_recycler_view") as AndroidX.RecyclerView.Widget.RecyclerView).FindAll<TextView>().Select(t => t.Text).ToList().IndexOf(name) is int i && i >= 0 ? i + 1 : 0, "the bar shows " + name) - 1;
			app.Session.Item("navigation_bar_recycler_view", index);
			app.Until(() => (app.TopFragment as NavigationDetailsFragment)?.ViewModel.SecondaryNavigationItems?.Count > 0, "the " + name + " menu loads");
			return app.Session.Invoke(() => (ExpandableListView)AppSession.Find("navigation_details_list_view"));
		}

		int Group(string text) => app.Session.Invoke(() => ((NavigationDetailsFragment)app.TopFragment).ViewModel.SecondaryNavigationItems.FindIndex(i => i.Text == text));

		[Fact]
		public void J6_a_department_menu_opens_a_category_of_the_back_end()
		{
			var menu = OpenDepartment("WOMEN");
			int dresses = Group("Dresses");
			app.Session.Invoke(() => menu.TapChild(dresses, 0));

			Assert.Equal(new[] { "Linen Blend Midi Dress | Now £45 | Was £60", "Linen Blend Midi Dress | £45" }, Tiles("2 items"));
			Assert.Equal("Dresses", Text("categoryNameText"));
		}

		[Fact]
		public void J7_sorting_a_product_list_reorders_it_from_the_back_end()
		{
			app.Publish(new CategorySelectedMessage(app.ApiUrl + "/catalogue/v3/gb/en-gb/category/home", "/shop/home", null, SearchType.Category));
			Assert.Equal("Harlow 3 Seater Sofa | £799", Tiles("3 items").Last());

			app.Session.Tap("searchResultsToolbarSort");
			app.Session.Settle();
			app.Session.Item("dialog", 2);
			app.Session.Dialog("positive");
			app.Until(() => Tiles("3 items")[0].StartsWith("Harlow"), "the list is sorted by price, highest first");
			Assert.Equal("Arc Floor Lamp | £90", Tiles("3 items")[1]);
		}

		[Fact]
		public void J8_a_keyword_suggests_and_searches_and_is_kept_as_a_recent_search()
		{
			app.Session.Tap("action_search");
			app.Session.Settle();
			app.Session.Type("KeywordEditText", "dres");
			app.Until(() => app.Session.Invoke(() => AppSession.Find("searchResults").FindAll<TextView>().Any(t => t.Text == "Dresses")) ? "" : null, "the suggestions show");
			app.Session.Enter("KeywordEditText");

			Assert.Equal(3, Tiles("3 items").Length);
			Assert.Equal("dres", Text("categoryNameText"));
			app.Session.Tap("action_search");
			app.Until(() => app.Session.Invoke(() => AppSession.Find("searchResults").FindAll<TextView>().Any(t => t.Text == "dres")) ? "" : null, "the recent searches list the keyword");
			app.Session.Back();
		}

		[Fact]
		public void J9_probe()
		{
			var menu = OpenDepartment("WOMEN");
			int brands = Group("Brands A-Z");
			app.Session.Invoke(() => menu.TapGroup(brands));
			app.Until(() => app.TopFragment as AZBrandsFragment, "brands");
			app.Session.Settle(1000);
			Assert.Fail(app.Session.Screen() + string.Join("\n", app.Session.Errors));
		}

		[Fact]
		public void J10_the_sale_department_lists_the_reduced_products()
		{
			var menu = OpenDepartment("SALE");
			int women = Group("Women");
			app.Session.Invoke(() => menu.TapChild(women, 0));

			Assert.Equal(new[] { "Linen Blend Midi Dress | Now £45 | Was £60" }, Tiles("1 items"));
		}

		[Fact]
		public void J11_probe()
		{
			var menu = OpenDepartment("WOMEN");
			int edit = Group("The Summer Edit");
			app.Session.Invoke(() => menu.TapGroup(edit));
			app.Until(() => app.TopFragment as CMSStorefrontFragment, "storefront");
			app.Session.Settle(1000);
			Assert.Fail(app.Session.Screen() + string.Join("\n", app.Session.Errors));
		}
	}
}
