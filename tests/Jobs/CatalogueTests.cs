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
	/// <summary>
	/// Every test here drives the app through the same AppFixture.Current. The app's state carries
	/// from one test to the next: the screen it is on, open dialogs and the bag. Tests in one xUnit
	/// collection never run in parallel with each other, and JobOrderer sets the order they run in.
	/// </summary>
	[Collection("catalogue")]
	[TestCaseOrderer("Tests.JobOrderer", "Tests")]
	public class CatalogueTests
	{
		readonly AppFixture app = AppFixture.Current;

		/// <summary>
		/// xUnit builds a new instance for each test, so this runs before every test. Each one
		/// therefore starts on the home page, whatever screen the previous test left open.
		/// </summary>
		public CatalogueTests()
		{
			app.BackHome();
		}

		/// <summary>
		/// The view is looked up by its resource name, not by a generated id. The check passes only
		/// when that view exists, is visible, and some TextView inside it has exactly this text. A
		/// missing view fails the `is View list` pattern and gives false.
		/// </summary>
		bool ListShows(string id, string text) => app.Session.Invoke(() => app.Activity.FindViewById(app.Activity.Resources.GetIdentifier(id, "id", null)) is View list && list.Visibility == ViewStates.Visible && list.FindAll<TextView>().Any(t => t.Text == text));

		/// <summary>
		/// Gives null when Find throws ArgumentException or the view isn't a TextView. Callers use
		/// null to mean "not there". AddToBag waits for Text("overlay_price") to be null, and J10
		/// asserts there is no price history link this way.
		/// </summary>
		string Text(string id) => app.Session.Invoke(() => { try { return (AppSession.Find(id) as TextView)?.Text; } catch (ArgumentException) { return null; } });

		/// <summary>The product list's tiles as the user reads them (name | price...).</summary>
		string[] Shown() => app.Session.Invoke(() =>
		{
			// Gives an empty array while the list is missing or hidden, so waits on Shown() keep
			// polling until the results appear.
			var list = app.Activity.FindViewById(NorviVio.Resource.Id.searchResultsRecyclerView);
			// Each direct child ViewGroup of the recycler view counts as one tile. Only its
			// visible, non-blank TextViews are kept, trimmed and joined, giving strings such as
			// "Linen Blend Midi Dress | Now £45 | Was £60".
			return list == null || list.Visibility != ViewStates.Visible ? new string[0] : list.FindAll<ViewGroup>().Where(v => v.Parent == list)
				.Select(t => string.Join(" | ", t.FindAll<TextView>().Where(x => x.Visibility == ViewStates.Visible && !string.IsNullOrWhiteSpace(x.Text)).Select(x => x.Text.Trim()))).ToArray();
		});

		/// <summary>The tiles, once the list's header counts what it shows.</summary>
		string[] Tiles() => app.Until(() => Shown() is { Length: > 0 } shown && Text("resultsPageTotalRecordsView")?.StartsWith(shown.Length + " ") == true ? shown : null, "the product list shows");

		/// <summary>Taps a department on the bottom bar and waits for its menu (J6).</summary>
		ExpandableListView OpenDepartment(string name)
		{
			// IndexOf gives -1 for a name that isn't listed. Mapping a hit to i + 1 and a miss to
			// 0 makes the awaited value nonzero only once the name shows. The final - 1 undoes the
			// shift: WOMEN at position 2 gives 3, and then index 2.
			int index = app.Until(() => (AppSession.Find("navigation_bar_recycler_view") as AndroidX.RecyclerView.Widget.RecyclerView).FindAll<TextView>().Select(t => t.Text).ToList().IndexOf(name) is int i && i >= 0 ? i + 1 : 0, "the bar shows " + name) - 1;
			// This taps by adapter position. It relies on the bar's TextViews being found in the
			// same order as the adapter's items.
			app.Session.Item("navigation_bar_recycler_view", index);
			// With any other fragment on top, or items not yet loaded, the null-conditional gives
			// null. `null > 0` is false, so the wait continues.
			app.Until(() => (app.TopFragment as NavigationDetailsFragment)?.ViewModel.SecondaryNavigationItems?.Count > 0, "the " + name + " menu loads");
			// The menu is returned as an ExpandableListView so callers can tap groups and children
			// by the positions Group finds.
			return app.Session.Invoke(() => (ExpandableListView)AppSession.Find("navigation_details_list_view"));
		}

		/// <summary>
		/// Gives -1 for a missing text. The position is used as the ExpandableListView group index,
		/// which assumes the view model's list order matches the menu's group order.
		/// </summary>
		int Group(string text) => app.Session.Invoke(() => ((NavigationDetailsFragment)app.TopFragment).ViewModel.SecondaryNavigationItems.FindIndex(i => i.Text == text));

		[Fact]
		public void J6_a_department_menu_opens_a_category_of_the_back_end()
		{
			var menu = OpenDepartment("WOMEN");
			int dresses = Group("Dresses");
			// Taps the first child row of the Dresses group.
			app.Session.Invoke(() => menu.TapChild(dresses, 0));

			var tiles = Tiles();
			// This is the tile of the reduced dress: its now price and its was price.
			Assert.Contains("Linen Blend Midi Dress | Now £45 | Was £60", tiles);
			Assert.DoesNotContain(tiles, t => t.StartsWith("Ribbed Crew Neck"));
			Assert.Equal("Dresses", Text("categoryNameText"));
		}

		[Fact]
		public void J6_back_from_a_product_list_shows_the_department_menu_again()
		{
			var menu = OpenDepartment("WOMEN");
			int dresses = Group("Dresses");
			app.Session.Invoke(() => menu.TapChild(dresses, 0));
			// Waiting for the tiles first makes Back leave a loaded product list, rather than a
			// screen that is still opening.
			Tiles();

			app.Session.Back();
			// `?.IsShown != true` also passes when the spinner view is gone, so the menu counts as
			// back once it is listed and not loading.
			app.Until(() => app.TopFragment is NavigationDetailsFragment && ListShows("navigation_details_list_view", "Dresses") && app.Activity.FindViewById(NorviVio.Resource.Id.navigation_details_loading_spinner)?.IsShown != true, "the menu shows again");
		}

		[Fact]
		public void J6_a_department_with_new_items_heads_its_menu_with_New_In()
		{
			var menu = OpenDepartment("WOMEN");
			// "New In Women" must be group 0, the head of the menu.
			Assert.Equal(0, Group("New In Women"));
			app.Session.Invoke(() => menu.TapGroup(0));

			// Sorting descending makes the check independent of display order: "Ribbed…" sorts
			// before "Linen…".
			Assert.Equal(new[] { "Ribbed Crew Neck T-Shirt | £18", "Linen Blend Midi Dress | £45" }, Tiles().OrderByDescending(t => t));
		}

		[Fact]
		public void J7_a_colour_chip_above_the_list_filters_it()
		{
			// Publishing the message opens the category's list directly, without going through the
			// department menu.
			app.Publish(new CategorySelectedMessage(app.ApiUrl + "/catalogue/v3/gb/en-gb/category/women", "/shop/women", null, SearchType.Category));
			Tiles();
			// The chips are checked only after the tiles, since they appear above an already
			// loaded list.
			app.Until(() => ListShows("QuickLinksRecyclerView", "Navy"), "the colour chips show");

			// The chip at position 0 is taken to be Navy. The wait below then needs exactly one
			// tile, the navy dress.
			app.Session.Item("QuickLinksRecyclerView", 0);
			app.Until(() => Shown() is { Length: 1 } shown && shown[0] == "Linen Blend Midi Dress | Now £45 | Was £60", "the list holds the navy dress only");
		}

		[Fact]
		public void J7_sorting_a_product_list_reorders_it_from_the_back_end()
		{
			app.Publish(new CategorySelectedMessage(app.ApiUrl + "/catalogue/v3/gb/en-gb/category/home", "/shop/home", null, SearchType.Category));
			// The sofa must not lead before sorting, so its leading place afterwards shows that
			// the sort reordered the list.
			Assert.NotEqual("Harlow 3 Seater Sofa | £799", Tiles()[0]);

			app.Session.Tap("searchResultsToolbarSort");
			app.Session.Settle();
			// The wait below takes row 2 of the sort dialog as price, highest first.
			app.Session.Item("dialog", 2);
			app.Session.Dialog("OK");
			app.Until(() => Shown().FirstOrDefault()?.StartsWith("Harlow") == true, "the list is sorted by price, highest first");
			// After the sofa, the lamp comes second.
			Assert.Equal("Arc Floor Lamp | £90", Tiles()[1]);
		}

		[Fact]
		public void J7_a_tile_swiped_to_another_colour_opens_the_product_it_shows_after_a_sort()
		{
			app.Publish(new CategorySelectedMessage(app.ApiUrl + "/catalogue/v3/gb/en-gb/category/women", "/shop/women", null, SearchType.Category));
			// Five tiles must show before the pictures are swiped and the list is sorted.
			Assert.Equal(5, Tiles().Length);
			// Each tile of a product in two colours has its picture swiped, as a finger does, to the second colour.
			app.Session.Invoke(() => app.View("searchResultsRecyclerView").FindAll<AndroidX.ViewPager.Widget.ViewPager>().Where(p => p.Adapter.Count == 3).ToList().ForEach(p => p.SetCurrentItem(2, true)));

			app.Session.Tap("searchResultsToolbarSort");
			app.Session.Settle();
			// The wait below takes row 1 as price, lowest first.
			app.Session.Item("dialog", 1);
			app.Session.Dialog("OK");
			app.Until(() => Shown().FirstOrDefault()?.StartsWith("Ribbed Crew Neck") == true, "the list is sorted by price, lowest first");
			// The white tee's tile opens the white tee.
			int white = app.Session.Invoke(() => ((SearchResultsPhoneFragment)app.TopFragment).ViewModel.SearchResults[0].items.FindIndex(i => i.ItemNumber == "100-003"));
			// The tile is tapped at the position of 100-003 in the view model's first result set.
			// This assumes the adapter lists those items in the same order.
			app.Session.Item("searchResultsRecyclerView", white);
			app.Until(() => Text("TitleText") == "Ribbed Crew Neck T-Shirt", "the tee's page shows");
			// The item number proves the tile opened the white tee and not the tee in the tile's
			// other colour.
			Assert.Equal("100-003", Text("ItemNumberText"));
		}

		[Fact]
		public void J7_an_unknown_category_shows_the_no_results_message()
		{
			app.Publish(new CategorySelectedMessage(app.ApiUrl + "/catalogue/v3/gb/en-gb/category/no-such-category", "/shop/no-such-category", null, SearchType.Category));

			// The no-results message must show on the search results fragment, with no product
			// tiles.
			app.Until(() => app.TopFragment is SearchResultsPhoneFragment && app.Activity.FindViewById(NorviVio.Resource.Id.noResultsText)?.IsShown == true, "the no-results message shows");
			Assert.Empty(Shown());
			Assert.Equal("Sorry, we found no results", Text("noResultsText"));
		}

		[Fact]
		public void J7_the_filter_lists_all_its_groups_and_a_colour_filters_the_list()
		{
			app.Publish(new CategorySelectedMessage(app.ApiUrl + "/catalogue/v3/gb/en-gb/category/women-dresses", "/shop/women-dresses", null, SearchType.Category));
			// The women-dresses category holds two tiles, and the filter should narrow them to
			// one.
			Assert.Equal(2, Tiles().Length);

			app.Session.Tap("searchResultsToolbarFilter");
			// The wait needs both the colour option "Navy (1)" and a "Price" group. Group titles
			// are trimmed because they may carry padding.
			app.Until(() => ListShows("FilterOptionsRecyclerView", "Navy (1)") && AppSession.Find("FilterCategoriesRecyclerView").FindAll<TextView>().Any(t => t.Text.Trim() == "Price"), "the filter lists its groups and the colours");
			// Option 0 is taken to be Navy, so the button should then count one result.
			app.Session.Item("FilterOptionsRecyclerView", 0);
			app.Until(() => Text("ViewResultsButton") == "VIEW 1 RESULTS", "the filter counts the navy dresses");
			app.Session.Tap("ViewResultsButton");
			app.Until(() => Shown().Length == 1, "the list shows the navy dress only");
		}

		[Fact]
		public void J8_a_keyword_suggests_and_searches_and_is_kept_as_a_recent_search()
		{
			app.Session.Tap("action_search");
			// An empty string, not null, means the keyword box exists and is clear, because Text
			// gives null for a missing view.
			app.Until(() => Text("KeywordEditText") == "", "the search box shows");
			app.Session.Type("KeywordEditText", "dres");
			app.Until(() => ListShows("searchResults", "Dresses"), "the suggestions show");
			// The action key on the keyword box runs the search.
			app.Session.Enter("KeywordEditText");

			Assert.Contains("Cord Pinafore Dress | £14 - £18", Tiles());
			// The list header shows the keyword with a capital first letter: "dres" becomes
			// "Dres".
			Assert.Equal("Dres", Text("categoryNameText"));
			app.Session.Tap("action_search");
			app.Until(() => ListShows("searchResults", "Dres"), "the recent searches list the keyword");
			Assert.Equal("Recent searches", Text("recent_searches_text"));
			app.Session.Back();
			// Back closes the search overlay and leaves the results list on top.
			app.Until(() => app.TopFragment is SearchResultsPhoneFragment, "the search box closes");

			// The app starts again on the data of three searches: the search's first opening lists them, though they load after it opens.
			string data = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "telmezo-tests-" + Guid.NewGuid().ToString("N"));
			// The folder has a GUID name under the temp path, so the host starts the app on fresh
			// data. The script taps row 34 of the country list, confirms it, runs three searches
			// with a two-second wait each, then quits.
			app.Host(data, "item countryRecyclerView 34\ntap confirmationButton\nwait 3000\n" + string.Concat(new[] { "dres", "shirt", "hood" }.Select(k => $"tap action_search\ntype KeywordEditText {k}\nenter KeywordEditText\nwait 2000\n")) + "quit\n");
			// A second start on the same folder only opens search. The text it returns is the
			// screen dump the regex reads.
			string screen = app.Host(data, "tap action_search\nquit\n");
			// The folder is deleted only after both starts have used it.
			System.IO.Directory.Delete(data, true);
			// Reading starts from the tap command, so earlier output can't match. Recent searches
			// must list newest first: Hood, Shirt, Dres.
			Assert.Matches("#recent_searches_text \"Recent searches\"\\s+ListView #searchResults\\s+\\[0\\] Hood\\s+\\[1\\] Shirt\\s+\\[2\\] Dres\\s", screen.Substring(screen.IndexOf("> tap action_search")));
		}

		[Fact]
		public void J8_a_keyword_with_no_match_shows_the_no_results_message()
		{
			app.Session.Tap("action_search");
			app.Until(() => Text("KeywordEditText") == "", "the search box shows");
			app.Session.Type("KeywordEditText", "zzqqx");
			app.Session.Enter("KeywordEditText");

			app.Until(() => app.TopFragment is SearchResultsPhoneFragment && app.Activity.FindViewById(NorviVio.Resource.Id.noResultsText)?.IsShown == true, "the no-results message shows");

			// A no-results answer that gives no page total is taken as no results too.
			var viewModel = ((SearchResultsPhoneFragment)app.TopFragment).ViewModel;
			// A search whose TotalResults is "0" and whose SearchResults object is empty is given
			// straight to the view model, without a request to the back end.
			app.Session.Invoke(() => viewModel.UpdateFromLoadedSearch(new TelmeZo.Models.Search { SearchConfig = new TelmeZo.Models.SearchSearchConfiguration { TotalResults = "0" }, SearchResults = new TelmeZo.Models.SearchSearchResults() }));
			Assert.Equal(SearchStatus.LoadedNoResults, viewModel.Status);
		}

		[Fact]
		public void J9_a_brand_of_the_A_Z_list_opens_its_products()
		{
			var menu = OpenDepartment("WOMEN");
			int brands = Group("Brands A-Z");
			app.Session.Invoke(() => menu.TapGroup(brands));
			// Gives the letter list only once the A-Z fragment shows the "W" letter. Until then it
			// gives null and the wait keeps polling.
			var letters = app.Until(() => app.TopFragment is AZBrandsFragment && ListShows("BrandCategoriesRecyclerView", "W") ? (ExpandableListView)app.View("BrandCategoriesRecyclerView") : null, "the brands' letters show");
			// Group 1 is the second letter group. The brand is then tapped by its visible name.
			app.Session.Invoke(() => letters.TapGroup(1));
			app.Session.Tap("Welvalin Home");

			Assert.Contains("Harlow 3 Seater Sofa | £799", Tiles());
			// The second call reads the tiles again after they are already listed.
			Assert.DoesNotContain(Tiles(), t => t.StartsWith("Linen Blend"));
			Assert.Equal("Welvalin Home", Text("categoryNameText"));
			app.Session.Back();
			// Back returns to the A-Z page, whose toolbar title shows again.
			app.Until(() => app.TopFragment is AZBrandsFragment && Text("toolbar_title") == "A-Z Brands", "back on the A-Z page, its title shows again");
		}

		[Fact]
		public void J9_a_brand_banner_of_the_A_Z_page_opens_the_page_of_its_brand()
		{
			// Every brand's banners show whichever department opens the page, and a banner lists its brand across the departments.
			foreach (var (department, banner, brand, products) in new[] { ("HOME", 1, "Norva", new[] { "Leather Loafers", "Straight Fit Jeans" }), ("MEN", 2, "Welvalin Home", new[] { "Harlow 3 Seater Sofa" }) })
			{
				// The constructor runs once per test, so each pass of the loop goes home itself
				// before opening the next department.
				app.BackHome();
				var menu = OpenDepartment(department);
				app.Session.Invoke(() => menu.TapGroup(Group("Brands A-Z")));
				// All three banner children must be laid out before the banner at the tuple's
				// position is tapped.
				app.Until(() => app.TopFragment is AZBrandsFragment && app.Session.Invoke(() => ((ViewGroup)app.View("BrandsBannerRecyclerView")).ChildCount) == 3, "every brand's banner shows");
				app.Session.Item("BrandsBannerRecyclerView", banner);

				var tiles = Tiles();
				// Every expected product must begin some tile, so HOME's Norva banner lists both
				// the men's loafers and the jeans.
				Assert.All(products, p => Assert.Contains(tiles, t => t.StartsWith(p)));
				Assert.Equal(brand, Text("categoryNameText"));
			}
		}

		[Fact]
		public void J10_the_sale_department_lists_the_reduced_products()
		{
			var menu = OpenDepartment("SALE");
			int women = Group("Women");
			// Opens the first child of the sale menu's Women group.
			app.Session.Invoke(() => menu.TapChild(women, 0));

			var tiles = Tiles();
			Assert.Contains(tiles, t => t.StartsWith("Linen Blend Midi Dress"));
			Assert.DoesNotContain(tiles, t => t.StartsWith("Ribbed Crew Neck"));
			// The header shows "Sale", not the group's name.
			Assert.Equal("Sale", Text("categoryNameText"));
		}

		[Fact]
		public void J10_the_clearance_keyword_box_searches_each_keyword_on_the_keyboards_action_key()
		{
			var menu = OpenDepartment("CLEARANCE");
			app.Session.Invoke(() => menu.TapChild(Group("Women"), 0));
			// The keyword box belongs to the clearance list, so the list must show before typing
			// starts.
			app.Until(() => Text("categoryNameText") == "Clearance", "the clearance list shows");

			app.Session.Type("searchResultsHeaderSearchEditText", "sofa");
			app.Session.Enter("searchResultsHeaderSearchEditText");
			// "0 items" in the header means the sofa search was answered and found nothing.
			app.Until(() => Text("categoryNameText") == "Sofa" && Text("resultsPageTotalRecordsView") == "0 items", "the clearance list shows no sofa");
			// A second keyword searches for itself.
			app.Session.Type("searchResultsHeaderSearchEditText", "crew");
			// A second Enter in the same box runs a new search for the new keyword. It doesn't
			// filter the sofa results.
			app.Session.Enter("searchResultsHeaderSearchEditText");

			app.Until(() => Text("categoryNameText") == "Crew", "the clearance list shows the keyword's results");
			Assert.Contains(Tiles(), t => t.StartsWith("Ribbed Crew Neck"));

			// The tee's page: its price with the currency, and no price history link, as it has no history.
			app.Session.Item("searchResultsRecyclerView", Array.FindIndex(Tiles(), t => t.StartsWith("Ribbed Crew Neck")));
			app.Until(() => Text("TitleText") == "Ribbed Crew Neck T-Shirt" && Text("PriceText") == "£18", "the tee's page shows its price");
			// Null means the link view is absent from the page.
			Assert.Null(Text("priceHistoryTextView"));

			// The duvet set in the Home clearance has a price history: its page's link opens the history's rows.
			app.BackHome();
			// The earlier menu belonged to the fragment that BackHome left, so the department is
			// opened again.
			menu = OpenDepartment("CLEARANCE");
			app.Session.Invoke(() => menu.TapChild(Group("Home"), 0));
			// The Home clearance holds only the duvet set.
			Assert.Equal(new[] { "Cotton Rich Duvet Cover Set | Original £40 | Now £30" }, Tiles());
			app.Session.Item("searchResultsRecyclerView", 0);
			app.Until(() => Text("TitleText") == "Cotton Rich Duvet Cover Set" && Text("PriceText") == "£30" && Text("priceHistoryTextView") == "Price history", "the duvet set's page shows its price history link");
			// The link is tapped by its text.
			app.Session.Tap("Price history");
			Assert.Equal(new[] { "2026-02-02 | £40", "2026-08-03 | £30" }, app.PriceHistoryRows());
			// Back closes the history and returns to the product page, where the size can still be
			// chosen.
			app.Session.Back();
			// Row 1 of the size dialog adds the set at its original price with its size. The popup
			// gives "£40.00" and "Size: Double".
			Assert.Equal(new[] { "£40.00", "Size: Double" }, AddToBag(1));
		}

		/// <summary>On the open product page: chooses the size at that row, taps ADD TO BAG and reads the added-to-bag popup's price and size. An earlier test's popup closes itself first.</summary>
		string[] AddToBag(int row)
		{
			// A popup still showing from an earlier add would satisfy the final wait at once and
			// return that popup's price.
			app.Until(() => Text("overlay_price") == null, "an earlier added-to-bag popup closes itself");
			app.Session.Tap("selectSizeButton");
			app.Until(() => Android.App.AndroidRuntime.Dialogs.Any(d => d.IsShowing), "the size dialog shows");
			app.Session.Item("dialog", row);
			app.Session.Dialog("OK");
			app.Session.Tap("addToBagButton");
			// Waits until the popup has a price, then reads the size label beside it, which may be
			// null.
			return app.Until(() => Text("overlay_price") is string price ? new[] { price, Text("overlay_text_size") } : null, "the added-to-bag popup shows");
		}

		[Fact]
		public void J10_the_sale_menu_opens_the_sale_store_front_whose_department_search_lists_its_products()
		{
			var menu = OpenDepartment("SALE");
			app.Session.Invoke(() => menu.TapGroup(Group("Shop All Sale")));
			app.Until(() => app.TopFragment is NorviVio.Fragments.SaleClearance.SaleClearanceStoreFrontFragment, "the sale store front shows");
			// The store front's loading indicator must already be hidden when the page shows.
			Assert.False(app.Session.Invoke(() => app.Activity.FindViewById(NorviVio.Resource.Id.search_clearnance_filter_loading).IsShown));
			// Before any choice, the department label reads "Department".
			Assert.Equal("Department", Text("department_filter_text"));

			// Men with "jeans": no reduced jeans. Then that results page's own box, the store front with another keyword, and a plain Search: each asks for its own keyword.
			Choose(1, "jeans");
			// Enter in the store front's own keyword box runs the search, without tapping a
			// button.
			app.Session.Enter("search_keyword_editext");
			app.Until(() => app.TopFragment is SearchResultsPhoneFragment && app.Activity.FindViewById(NorviVio.Resource.Id.noResultsText)?.IsShown == true, "the sale lists no men's jeans");
			// This is the results page's header box, a separate box from the store front's.
			app.Session.Type("searchResultsHeaderSearchEditText", "oxford");
			app.Session.Enter("searchResultsHeaderSearchEditText");
			// Single fails unless exactly one tile is listed.
			Assert.StartsWith("Oxford Shirt |", Tiles().Single());
			BackToStoreFront();
			Choose(1, "oxford");
			app.Session.Enter("search_keyword_editext");
			Assert.StartsWith("Oxford Shirt |", Tiles().Single());
			// The reduced shirt's page: its price history link opens the page of dates and prices.
			app.Session.Item("searchResultsRecyclerView", 0);
			app.Until(() => Text("TitleText") == "Oxford Shirt" && Text("priceHistoryTextView") == "Price history", "the shirt's page shows its price history link");
			app.Session.Tap("Price history");
			Assert.Equal(new[] { "2026-03-02 | £30", "2026-07-01 | £26" }, app.PriceHistoryRows());
			app.Session.Back();
			// The shirt adds at its reduced price, £26.00, in size M.
			Assert.Equal(new[] { "£26.00", "Size: M" }, AddToBag(1));
			app.Session.Back();
			// Two Backs are needed: the product page closes to the list first, and the next Back
			// reaches the store front.
			app.Until(() => app.TopFragment is SearchResultsPhoneFragment, "the sale list shows again");
			BackToStoreFront();
			// An empty keyword leaves only the department choice, and Search still lists the
			// shirt.
			Choose(1, "");
			app.Session.Tap("search_btn");
			Assert.StartsWith("Oxford Shirt |", Tiles().Single());

			// The whole sale, then back to the store front for Women.
			BackToStoreFront();
			// After clear_btn, Search lists the hoodie as well, from the whole sale.
			app.Session.Tap("clear_btn");
			app.Session.Tap("search_btn");
			Assert.Contains("Zip Through Hoodie | Original £20 | Now £15", Tiles());
			BackToStoreFront();
			// Row 0 of the department dialog gives the women's list of one dress.
			Choose(0, "");
			app.Session.Tap("search_btn");

			Assert.Equal(new[] { "Linen Blend Midi Dress | Original £60 | Now £45" }, Tiles());
			Assert.Equal("Sale", Text("categoryNameText"));

			// Back to the store front: the answered dialog went with its choice.
			BackToStoreFront();
			// No dialog may stay open once its choice has been made.
			Assert.False(app.Session.Invoke(() => Android.App.AndroidRuntime.Dialogs.Any(d => d.IsShowing)));

			// Back, then a wait until the store front is on top again.
			void BackToStoreFront()
			{
				app.Session.Back();
				app.Until(() => app.TopFragment is NorviVio.Fragments.SaleClearance.SaleClearanceStoreFrontFragment, "the sale store front shows again");
			}

			// The department chosen in the store front's dialog (a finger on the row's words: "Department", then the chosen one) and the keyword typed in its box.
			void Choose(int department, string keyword)
			{
				// Tapping the department label opens the dialog the wait below looks for.
				app.Session.Tap("department_filter_text");
				app.Until(() => Android.App.AndroidRuntime.Dialogs.Any(d => d.IsShowing), "the departments are offered");
				app.Session.Item("dialog", department);
				app.Session.Dialog("OK");
				app.Session.Type("search_keyword_editext", keyword);
			}
		}

		[Fact]
		public void J10_a_sale_search_from_the_filter_panel_asks_for_the_chosen_category()
		{
			// The panel as a store front without the menu's departments opens it: the search address is built from every choice.
			var filter = app.Session.Invoke(() => TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<TelmeZo.ViewModels.SaleClearanceFilterViewModel>());
			// The replacement GetResults records the address it is given and doesn't run a search.
			// The assertion therefore needs ApplySelection to have passed the address to it.
			string asked = null;
			filter.GetResults = (apiUrl, excludeFilters, searchType) => asked = apiUrl;
			filter.LoadData(SearchType.Sale).Wait();
			// FindIndex gives -1 when no department is named "Women".
			filter.SelectDepartment(filter.Departments.FindIndex(d => d.Name == "Women")).Wait();
			filter.SelectCategory(0).Wait();
			filter.KeywordTerm = "linen";
			filter.ApplySelection();

			// The expected query uses the name of whichever category sits at position 0, so it
			// doesn't depend on that name.
			Assert.Contains("Keyword=linen&Filters=cat-Women_sub-" + filter.SelectedCategory.Name, asked);
		}

		[Fact]
		public void J10_on_a_tablet_the_sale_store_front_shows_its_filter_panel()
		{
			// The tablet's panel has the store front's image (its hotspots pick a department).
			var client = TelmeZo.Infrastructure.DeviceDetail.Current.Client;
			// The count of errors recorded before the tablet run. Any increase after it fails the
			// test.
			int errors = app.Session.Errors.Count;
			// The mode is set on the shared device client, so it affects everything that runs
			// until it is restored.
			client.AppMode = TelmeZo.Infrastructure.AppMode.Tablet;
			try
			{
				var menu = OpenDepartment("SALE");
				app.Session.Invoke(() => menu.TapGroup(Group("Shop All Sale")));
				app.Until(() => app.TopFragment is NorviVio.Fragments.SaleClearance.SaleClearanceStoreFrontFragment && app.Activity.FindViewById(NorviVio.Resource.Id.store_front_image_view) != null, "the sale store front shows its filters");
			}
			finally
			{
				// Restored in finally, so later tests run as a phone even when the wait above
				// fails.
				client.AppMode = TelmeZo.Infrastructure.AppMode.Phone;
			}
			Assert.Equal(errors, app.Session.Errors.Count);
		}

		[Fact]
		public void J11_a_storefront_of_the_menu_shows_its_CMS_page()
		{
			var menu = OpenDepartment("WOMEN");
			int edit = Group("The Summer Edit");
			app.Session.Invoke(() => menu.TapGroup(edit));

			// Waits for the CMS fragment's web view to be visible and hold non-null Data, then
			// returns that view.
			var page = app.Until(() => app.TopFragment is CMSStorefrontFragment f && f.View.FindViewById<Android.Webkit.WebView>(NorviVio.Resource.Id.cms_storefront_web_view) is { Visibility: ViewStates.Visible, Data: not null } w ? w : null, "the storefront shows");
			// The page's HTML must carry the storefront's heading.
			Assert.Contains("<h1>The Summer Edit</h1>", app.Session.Invoke(() => page.Data));
			// The error title stays hidden when the page loads.
			Assert.False(app.Session.Invoke(() => app.TopFragment.View.FindViewById(NorviVio.Resource.Id.errorTitle).IsShown));
		}
	}

	/// <summary>
	/// An extension on AppFixture, so the test classes can call app.BackHome().
	/// </summary>
	static class Home
	{
		/// <summary>Each job starts on the home page, as a user gets back there: Back while a dialog, the search overlay or the bag's drawer is in front, then the logo (its HomeMessage).</summary>
		internal static void BackHome(this AppFixture app)
		{
			app.ToHome();
			// The loop runs at most five times. The condition is checked again before each Back,
			// and the bound stops the loop if Back never closes the dialog, the overlay or the
			// drawer.
			for (int i = 0; i < 5 && app.Session.Invoke(() => Android.App.AndroidRuntime.Dialogs.Any(d => d.IsShowing) || app.TopFragment is NorviVio.Fragments.KeywordSearch.KeywordSearchPhoneFragment
				|| ((AndroidX.DrawerLayout.Widget.DrawerLayout)AppSession.Find("drawer_layout")).IsDrawerOpen((int)GravityFlags.End)); i++)
			{
				app.Session.Back();
				// Settle after each Back, so the next check sees the screen it left.
				app.Session.Settle();
			}
			// HomeMessage is published even when home already shows, so the home page reloads the
			// same way each time.
			app.Publish(new HomeMessage());
			// The page is home once HomeFragment is on top.
			app.Until(() => app.TopFragment is NorviVio.Fragments.Home.HomeFragment, "the home page shows");
			app.Session.Settle();
		}
	}
}
