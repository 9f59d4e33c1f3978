// J13-J17, J24, J25, J28-J30: the product page and what starts from it.
using System;
using System.Linq;
using System.Net.Http;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using NorviVio.Fragments.ProductPage;
using Android.App;
using AndroidHost;
using TelmeZo.Enumerations;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TotalPlatformCommon.Shared.Messages;
using Xunit;

namespace Tests
{
	[Collection("app")]
	[TestCaseOrderer("Tests.JobOrderer", "Tests")]
	public class ProductTests : IDisposable
	{
		readonly AppFixture app;

		public ProductTests(AppFixture app)
		{
			this.app = app;
		}

		/// <summary>Empties the session's bag on the back end, so the tests after these find it as they left it.</summary>
		public void Dispose()
		{
			var session = app.Session.Invoke(() => TelmeZo.Models.ClientSession.Current?.CurrentSession);
			if (session?.SessionId == null)
				return;
			string bag = app.ApiUrl.Replace("/api", "") + $"/order/v2/gb/en-gb/{session.VisitorId}/{session.SessionId}/bag";
			using var http = new HttpClient();
			foreach (var line in Newtonsoft.Json.Linq.JObject.Parse(http.GetStringAsync(bag).Result)["Bag"]["Items"])
				http.DeleteAsync(bag + "/" + line["ItemID"]).Result.EnsureSuccessStatusCode();
		}

		bool InBag(string itemNumber) => Bag.BagItems?.Any(i => i.BagItem.ItemNumber.Replace("-", "") == itemNumber) == true;

		/// <summary>Taps the view of that id on the fragment's own screen (a page below in the back stack may hold the same ids).</summary>
		void Tap(AndroidX.Fragment.App.Fragment fragment, int id)
		{
			var view = Tappable(fragment, id);
			app.Session.Invoke(() => view.PerformClick());
		}

		View Tappable(AndroidX.Fragment.App.Fragment fragment, int id) => app.Until(() => fragment.View?.FindViewById(id) is View v && v.HasOnClickListeners && v.IsShown ? v : null, "the view can be tapped");

		TelmeZo.ViewModels.ShoppingBagViewModel Bag => app.Session.Invoke(() => ((NorviVio.Activities.Start.StartPhoneActivity)AndroidRuntime.CurrentActivity).shoppingBagPhoneFragment.ViewModel);

		/// <summary>The text of the view with that id name on the screen, or null while there is none.</summary>
		string Text(string idName) => app.Session.Invoke(() =>
		{
			try
			{
				return (AppSession.Find(idName) as TextView)?.Text;
			}
			catch (ArgumentException)
			{
				return null;
			}
		});

		/// <summary>The product page of the item, opened as a home page product link opens it.</summary>
		ProductPageDetailsFragment OpenProduct(string itemNumber)
		{
			app.ToHome();
			app.Publish(new ProductSelectedMessage(null, itemNumber, null, null, null, null, null, null, SourceContextType.ProductLanding));
			var details = app.Until(() => (app.TopFragment as ProductPageFragment)?.ChildFragmentManager.FindFragmentByTag("ProductDetails") as ProductPageDetailsFragment, "the product page shows " + itemNumber);
			app.Until(() => details.View?.FindViewById(NorviVio.Resource.Id.addToBagButton) != null, "the details show");
			return details;
		}

		[Fact]
		public void J13_a_selected_product_opens_its_page_with_the_back_ends_data()
		{
			OpenProduct("100001");

			Assert.Equal("Linen Blend Midi Dress", Text("TitleText"));
			Assert.Equal("100-001", Text("ItemNumberText"));
			Assert.Equal("£45", Text("PriceText"));
			app.Until(() => Text("WasPriceText") == "Was £60", "the reduced dress shows its was-price");
			Assert.Equal("Colour Navy", Text("colourHeaderTextView"));

			// The reduced colour's price history: its link opens the page of dates and prices, whose Close goes back to the product.
			app.Until(() => Text("priceHistoryTextView") == "Price history", "the price history link shows");
			app.Session.Tap("Price history");
			Assert.Equal(new[] { "2026-03-02 | £60", "2026-07-01 | £45" }, app.PriceHistoryRows());
			Assert.Equal("Price History", Text("TvPriceHistory"));
			app.Session.Tap("CloseButton");
			app.Until(() => Text("TvPriceHistory") == null && Text("priceHistoryTextView") == "Price history", "Close goes back to the product");
			Assert.Equal("Linen Blend Midi Dress", Text("TitleText"));
		}

		[Fact]
		public void J14_tapping_the_image_opens_the_zoom_on_the_back_ends_images()
		{
			OpenProduct("100001");
			app.Until(() => app.View("imgHolder"), "the product image shows");

			app.Session.Tap("imgHolder");

			app.Until(() => (app.TopFragment as ProductPageFragment)?.Activity.SupportFragmentManager.FindFragmentByTag("ProductImageZoomFragment") as ImageZoomFragment, "the zoom opens");
			var urls = app.Session.Invoke(() => ((ProductPageFragment)app.TopFragment).ViewModel.ZoomImageUrls.ToList());
			Assert.Equal(2, urls.Count);
			using var http = new HttpClient();
			Assert.All(urls, u => Assert.Equal("image/png", http.GetAsync(u).Result.EnsureSuccessStatusCode().Content.Headers.ContentType.MediaType));
			app.Session.Back();
		}

		[Fact]
		public void J15_the_description_link_shows_the_description_page()
		{
			OpenProduct("100001");

			app.Session.Tap("Description");

			var web = app.Until(() => app.TopFragment is ProductPageDescriptionFragment ? app.View("productDescriptionWebView") as WebView : null, "the description shows");
			app.Until(() => web.Document?.Body.TextContent.Contains("breathable linen blend") == true, "the description's text shows");
		}

		[Fact]
		public void J16_the_reviews_link_shows_the_back_ends_reviews()
		{
			var details = OpenProduct("100001");
			app.Until(() => details.ViewModel.ReviewResponse?.Results?.Count > 0, "the reviews are loaded");

			Assert.Equal("Reviews", Text("reviewsTextView"));
			Tap(details, NorviVio.Resource.Id.reviewsTextView);

			app.Until(() => app.TopFragment as ProductReviewPhoneFragment, "the reviews show");
			var texts = app.Until(() => AppSession.Find("productPageReviewRecyclerView").FindAll<TextView>().Select(t => t.Text).ToList() is var l && l.Contains("Jo") ? l : null, "the reviews are listed");
			Assert.Contains("Light, comfortable and the colour is lovely.", texts);
			Assert.Contains("Thanks for the feedback Sam, we have passed it to our sizing team.", texts);
		}

		/// <summary>Chooses the size at that row of the size dialog, as the shopper does.</summary>
		void ChooseSize(ProductPageDetailsFragment details, int row)
		{
			// A tap before the page has built its size dialog only builds it: the shopper taps again.
			Tappable(details, NorviVio.Resource.Id.selectSizeButton);
			app.Until(() => AndroidRuntime.Dialogs.Any() || app.Session.Invoke(() => { app.Session.Tap("selectSizeButton"); return false; }), "the size dialog shows");
			app.Session.Item("dialog", row);
			// Only the chosen row shows as ticked.
			Assert.Equal(new[] { row }, app.Session.Invoke(() => ((AlertDialog)AndroidRuntime.Dialogs.Last(d => d.IsShowing)).ListView.FindAll<RadioButton>().Select((r, i) => r.Checked ? i : -1).Where(i => i >= 0).ToArray()));
			app.Session.Dialog("OK");
		}

		[Fact]
		public void J17_add_to_bag_with_a_chosen_size_puts_the_item_in_the_bag()
		{
			var details = OpenProduct("100003");

			ChooseSize(details, 1);
			Tap(details, NorviVio.Resource.Id.addToBagButton);

			app.Until(() => InBag("100003"), "the bag holds the item");
			app.Until(() => Text("overlay_text_title"), "the popover offers the bag and checkout");
			// The closed bag drawer's row has a size button of the same id: a tap takes the one the shopper sees.
			app.Until(() => ((ViewGroup)app.View("itemsInBagRecyclerView")).ChildCount > 0, "the bag drawer lists the item");
			ChooseSize(details, 2);
		}

		[Fact]
		public void J17_add_to_bag_before_a_size_asks_for_one_and_puts_the_chosen_size_in_the_bag()
		{
			var details = OpenProduct("100003");

			// The shopper taps add to bag first: the size dialog opens, and OK on an in-stock size finishes the add to bag.
			Tappable(details, NorviVio.Resource.Id.selectSizeButton);
			app.Until(() => AndroidRuntime.Dialogs.Any(d => d.IsShowing) || app.Session.Invoke(() => { app.Session.Tap("addToBagButton"); return false; }), "the size dialog shows");
			app.Session.Item("dialog", 1);
			app.Session.Dialog("OK");

			app.Until(() => InBag("100003"), "the bag holds the item");
		}

		[Fact]
		public void J24_notify_me_on_a_coming_soon_size_registers_the_email_with_the_back_end()
		{
			string result = null;
			using var token = app.Session.Invoke(() => MessageHub.Current.Subscribe<AddNotificationResultMessage>(m => result = m.Result));
			var details = OpenProduct("400003");

			ChooseSize(details, 1);
			app.Until(() => Text("addToBagButton") == "NOTIFY ME", "the button offers notify me");
			Tap(details, NorviVio.Resource.Id.addToBagButton);
			app.Session.Type("notifyEmailEditText", "jo@");
			Assert.Null(Text("notifyEmailError"));
			Tap(details, NorviVio.Resource.Id.addToBagButton);
			Assert.Equal("Please enter a valid email address", Text("notifyEmailError"));
			app.Session.Type("notifyEmailEditText", "jo@example.com");
			Tap(details, NorviVio.Resource.Id.addToBagButton);

			app.Until(() => result, "the back end answers");
			Assert.Equal("We will email jo@example.com when Dinosaur Wellies in size 10 is back in stock.", result);
			Assert.StartsWith("Thank you", Text("thankyouTextView"));
		}

		[Fact]
		public void J25_the_home_bars_Quickshop_tile_opens_quickshop()
		{
			app.BackHome();
			app.Session.Tap("quickshopBackgroundImageView");
			app.Until(() => app.TopFragment as NorviVio.Fragments.Quickshop.QuickshopPhoneFragment, "quickshop shows");
		}

		[Fact]
		public void J25_quickshop_adds_an_item_found_by_its_catalogue_number()
		{
			app.ToHome();
			app.Session.Item("drawer_listview", 3);
			app.Until(() => app.TopFragment as NorviVio.Fragments.Quickshop.QuickshopPhoneFragment, "quickshop shows");

			// An unknown number's row: its Remove Item link removes it; another's Try Again puts its number back in the box.
			foreach (var (number, link) in new[] { ("99", "Remove Item"), ("98", "Try Again") })
			{
				app.Session.Type("itemCodeEditText", number);
				app.Session.Enter("itemCodeEditText");
				app.Until(() => Text("quickshopPhoneUnknownSmaller") == $"Item number ({number}) not recognised", number + " is not recognised");
				app.Session.Tap(link);
				app.Until(() => Text("quickshopPhoneUnknownSmaller") == null, "the row is removed");
			}
			// The number comes back through a message published off the UI thread.
			app.Until(() => Text("itemCodeEditText") == "98", "98 is back in the box");

			// The thank-you of a coming-soon item's notify-me stays with it: the row that takes its place when it is removed shows none.
			app.Session.Type("itemCodeEditText", "400003");
			app.Session.Enter("itemCodeEditText");
			app.Until(() => Text("quickshopPhoneSingleStyleItemTextView") == "Dinosaur Wellies (Blue)", "the coming-soon item is found");
			app.Session.Type("quickshopPhoneNotifyOutOfStockEmailEditText", "jo@example.com");
			app.Session.Tap("quickshopPhoneNotifyMeButton");
			app.Until(() => Text("quickshopPhoneNotifyOutOfStockThanksTextView")?.StartsWith("Thank you") == true, "the thank-you shows");
			app.Session.Type("itemCodeEditText", "200003");
			app.Session.Enter("itemCodeEditText");
			app.Until(() => Text("addToBagTextView") == "2 items", "the jeans are found");
			app.Session.Tap("quickshopPhoneSingleRemoveItemTextView");
			app.Until(() => Text("addToBagTextView") == "1 item" && Text("quickshopPhoneSingleStyleItemTextView") == "Straight Fit Jeans (Indigo)", "the wellies are removed");
			Assert.Null(Text("quickshopPhoneNotifyOutOfStockThanksTextView"));
			app.Session.Tap("quickshopPhoneSingleRemoveItemTextView");
			app.Until(() => Text("quickshopPhoneSingleStyleItemTextView") == null, "the jeans are removed");

			app.Session.Type("itemCodeEditText", "200003");
			app.Session.Enter("itemCodeEditText");
			app.Until(() => Text("quickshopPhoneSingleStyleItemTextView") == "Straight Fit Jeans (Indigo)", "the item is found");
			Assert.Null(Text("quickshopPersonalisedWarningTitle"));
			app.Session.Tap("addToBagButton");
			Assert.Equal("Please select a size", Text("noSizeMessage"));
			app.Session.Tap("quickshopPhoneSingleSelectSizeButton");
			app.Until(() => AndroidRuntime.Dialogs.Any(), "the size dialog shows");
			app.Session.Item("dialog", 0);
			app.Session.Dialog("OK");
			app.Session.Tap("addToBagButton");

			app.Until(() => InBag("200003"), "the bag holds the item");
		}

		[Fact]
		public void J28_the_size_guide_link_shows_the_items_size_guide()
		{
			var details = OpenProduct("100001");

			Tap(details, NorviVio.Resource.Id.sizingGuideBtn);

			app.Until(() => app.TopFragment as NorviVio.Fragments.SizingGuide.SizingGuideFragment, "the size guide shows");
			// The table lists the sizes and, in cm, the measures of each (size 10: bust 87).
			var cells = app.Until(() => AppSession.Find("recyclerview").FindAll<TextView>().Select(t => t.Text).ToList() is var l && l.Contains("87") ? l : null, "the table shows the measures");
			Assert.Contains("Women's clothing", cells);
			Assert.Contains("Measure around your natural waistline.", string.Join("\n", cells));
			// Inches, then cm again: only the chosen switch shows as selected.
			app.Session.Tap("IN");
			app.Session.Tap("CM");
			Assert.Equal(new[] { "CM" }, app.Session.Invoke(() => AppSession.Find("recyclerview").FindAll<Button>().Where(b => b.Selected).Select(b => b.Text).ToArray()));
		}

		[Fact]
		public void J29_a_sofa_opens_the_configurable_product_page()
		{
			app.BackHome();
			// As the product list sends a configurable item (the back end names it under its category): by its web address.
			app.Publish(new ProductSelectedMessage("/style/home-sofas/300003#300003", SourceContextType.Configurator));

			var sbc = app.Until(() => app.TopFragment as NorviVio.Fragments.SofaBedChairs.SBCProductPageFragment, "the sofa page shows");
			app.Until(() => Text("sbc_product_page_TextView_title") == "Harlow 3 Seater Sofa", "the sofa's configuration shows");
			Assert.Equal("£799", Text("sbc_product_page_TextView_price"));
			Assert.Equal("in 2 weeks", Text("sbc_product_page_item_delivery_time"));
			Assert.Equal("214cm", Text("sbc_further_info_pane_header_widthTextViewValue"));
			app.Until(() => sbc.View.FindViewById(NorviVio.Resource.Id.welvalin_loading_spinner) == null, "the spinner clears");

			// The size pane, then back to the sofa.
			app.Session.Item("sbc_product_page_options_listView", 0);
			app.Until(() => app.TopFragment is NorviVio.Fragments.SofaBedChairs.SBCOptionsFragment, "the sizes show");
			// Its title row is a header, not a size to pick.
			app.Until(() => (((AndroidX.RecyclerView.Widget.RecyclerView)AppSession.Find("optionsRecyclerView")).FindViewHolderForAdapterPosition(0) as NorviVio.Adapters.SofasBedsChairs.SBCSectionHeaderViewHolder)?.SectionHeader.Text == "Size", "the sizes show under their title");
			Assert.Equal("Harlow 3 Seater Sofa", Text("SBCStyleTextView"));
			app.Session.Back();
			app.Until(() => app.TopFragment == sbc, "the sofa page shows again");
			// The further-information rows come after the list's header: a finger on DELIVERY opens the delivery page (its section: the size).
			app.Until(() => sbc.View.FindAll<TextView>().Any(t => t.Text == "DELIVERY"), "the further-information rows show");
			// The header isn't an item: as a finger, an item there does nothing.
			Assert.Throws<InvalidOperationException>(() => app.Session.Item("sbc_product_page_further_info_listView", 0));
			app.Session.Tap("DELIVERY");
			app.Until(() => app.TopFragment is NorviVio.Fragments.SofaBedChairs.SBCFurtherInfoFragment f && f.View.FindAll<TextView>().Any(t => t.Text == "3 Seater"), "the delivery page shows");
			app.Session.Back();
			app.Until(() => app.TopFragment == sbc, "the sofa page shows again");
			// The fabric's page, as a swatch asks for it; Android loads the animations it comes in with.
			app.Publish(new TelmeZo.Messages.SBCFabricInformationMessage());
			var fabric = app.Until(() => app.TopFragment as NorviVio.Fragments.SofaBedChairs.SBCFabricInfoFragment, "the fabric page shows");
			app.Session.Invoke(() => new[] { fabric.AnimationResource, fabric.ExitAnimationResource }.Select(id => Android.Views.Animations.AnimationUtils.LoadAnimation(fabric.Activity, id)).ToList());
			app.Session.Back();
			app.Until(() => app.TopFragment == sbc, "the sofa page shows again");
			Tap(sbc, NorviVio.Resource.Id.sbc_product_page_addToBagTextView);

			app.Until(() => InBag("300003"), "the bag holds the sofa");
		}

		[Fact]
		public void J30_a_personalised_item_goes_to_the_bag_from_the_personalisation_portal()
		{
			var details = OpenProduct("300004");
			// The portal this product page shows (one a product page opened before may still be at its callback).
			var web = app.Until(() => (details.Activity.SupportFragmentManager.FindFragmentById(NorviVio.Resource.Id.personalise_item_main_layout) as NorviVio.Fragments.PersonalisedItem.PersonalisedItemFragment)?.View?.FindViewById<WebView>(NorviVio.Resource.Id.personalised_item_product_web_view) is WebView w && w.Url?.StartsWith(app.ApiUrl + "/web/personalise?") == true ? w : null, "the portal page loads");

			// The portal page posts its add-to-cart message; the script the app injected hands it to the app's bridge.
			var bridge = app.Session.Invoke(() => (NorviVio.Fragments.PersonalisedItem.JavascriptInterface)web.JavascriptInterfaces["JavascriptInterface"]);
			bridge.MadeToMeasureJavascriptCallback(new Java.Lang.String("{'name':'ADD_TO_CART_CALLBACK','id':'portal','body':{'items':[{'sku':'300004','productType':'personalised','ref':'PJ-1','quantity':1,'pricing':{'unit':25,'total':25},'summary':[{'name':'Name','value':'Jo'}]}]}}"));

			app.Until(() => InBag("300004"), "the bag holds the personalised item");
		}

		[Fact]
		public void J30_a_script_strings_ref_line_gives_the_print_job_reference_by_its_value()
		{
			var item = new TelmeZo.Models.Personalisation.CustomItemModel("sku = \"300004\";\nref = \"PJ-1\";\nquantity = 1;");
			Assert.Equal("PJ-1", item.PrintJobRef);
		}

		[Fact]
		public void J30_the_portal_finish_puts_the_personalised_item_in_the_bag()
		{
			OpenProduct("300004");
			app.Page("Finish</a>");

			app.Session.Tap("Finish");
			// The callback answers with the session's bag, which the app reads from the page by a script.
			app.Until(() => InBag("300004"), "the bag holds the personalised item");

			// Done with a typed name: each name reaches its own line's fields.
			foreach (var name in new[] { "Ava", "Noor" })
			{
				OpenProduct("300004");
				app.Page("Finish</a>");
				app.Session.Type("text", name);
				app.Session.Tap("Done");
				app.Until(() => Bag.BagItems?.Any(i => i.BagItem.CustomItemFields?.Any(f => f.Value == name) == true) == true, "the bag holds " + name + "'s cushion");
			}
			Assert.Equal(new[] { "", "Name: Ava", "Name: Noor" }, Bag.BagItems.Select(i => string.Join(", ", i.BagItem.CustomItemFields.Select(f => $"{f.Field}: {f.Value}"))));
		}
	}
}
