// J18, J19, J20, J23: the shopping bag, save for later, checkout and favourites.
using System.IO;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidHost;
using NorviVio.Activities.Start;
using TelmeZo;
using TelmeZo.Models;
using TelmeZo.Enumerations;
using TotalPlatformCommon.Shared.Messages;
using Xunit;

namespace Tests
{
	[Collection("bag")]
	[TestCaseOrderer("Tests.JobOrderer", "Tests")]
	public class BagTests
	{
		readonly AppFixture app = AppFixture.Current;

		TelmeZo.ViewModels.ShoppingBagViewModel Bag => app.Session.Invoke(() => ((StartPhoneActivity)AndroidRuntime.CurrentActivity).shoppingBagPhoneFragment.ViewModel);

		/// <summary>Adds an item as the product page does and opens the bag with the toolbar's bag button.</summary>
		void AddAndOpenBag(string itemNumber, string option)
		{
			app.ToHome();
			AddWindow();
			app.Publish(new AddToBagMessage(itemNumber, option, false, 1, null, null, SourceContextType.ProductPage, null, null));
			app.Until(() => Bag.BagItems?.Any(i => i.BagItem.ItemNumber.Replace("-", "") == itemNumber) == true && AppSessionShows("shopping_bag"), "the bag icon shows the item");
			app.Session.Tap("shopping_bag");
			app.Until(() => ItemRow(0)?.Contains(itemNumber.Insert(3, "-")), "the bag lists " + itemNumber);
			// The bag button opens the drawer by a message sent after the tap; the rows may list the item before it opens.
			app.Until(() => ((AndroidX.DrawerLayout.Widget.DrawerLayout)AppSession.Find("drawer_layout")).IsDrawerOpen((int)GravityFlags.End), "the bag's drawer opens");
		}

		// The app drops an add within a second of the one before.
		void AddWindow() => app.Until(() => !(System.DateTime.Now - ClientSession.Current.LastTimeAddToBagOccured < System.TimeSpan.FromSeconds(1.1)), "a second since the last add");

		static bool AppSessionShows(string idName) => AndroidRuntime.CurrentActivity.FindViewById(AndroidRuntime.CurrentActivity.Resources.GetIdentifier(idName, "id", null))?.Visibility == ViewStates.Visible;

		string ItemRow(int position) => app.Session.Invoke(() =>
		{
			var row = ((AndroidX.RecyclerView.Widget.RecyclerView)AndroidHost.AppSession.Find("itemsInBagRecyclerView")).FindViewHolderForAdapterPosition(position)?.ItemView;
			return row == null ? null : string.Join(" | ", AndroidHost.ViewTree.FindAll<TextView>(row).Where(t => t.Visibility == ViewStates.Visible).Select(t => t.Text));
		});

		[Fact]
		public void J18_the_bag_shows_the_added_item_and_edits_and_removes_it()
		{
			AddAndOpenBag("100001", "12");
			Assert.Contains("Linen Blend Midi Dress", ItemRow(0));
			// Closing the bag reverts each row's edits; the sizes still read their names ("One Size", not "01").
			AddWindow();
			app.Publish(new AddToBagMessage("300002", "01", false, 1, null, null, SourceContextType.ProductPage, null, null));
			app.Until(() => ItemRow(1)?.Contains("300-002") == true && AppSessionShows("shopping_bag"), "the bag lists the lamp");
			for (int i = 0; i < 2; i++)
			{
				app.Session.Back();
				app.Session.Tap("shopping_bag");
				app.Session.Settle();
				Assert.Contains("| One Size |", ItemRow(1));
			}

			app.Session.Tap("EditSizeTextView");
			app.Session.Tap("SelectQuantityButton");
			app.Session.Item("dialog", 1);
			app.Session.Dialog("positive");
			app.Until(() => Bag.ItemQtyCount == 3 && ItemRow(0)?.Contains("£90") == true, "the bag holds 2 dresses at £90 and the lamp");

			app.Session.Tap("EditSizeTextView");
			app.Session.Tap("RemoveItemTextView");
			app.Until(() => ItemRow(0)?.Contains("300-002") == true, "the dress leaves the bag");
			app.Session.Tap("EditSizeTextView");
			app.Session.Tap("RemoveItemTextView");
			app.Until(() => Bag.IsBagEmpty && AppSessionShows("emptyBagLinearLayout"), "the bag shows empty");

			// The bag's close button closes the drawer.
			app.Session.Tap("close_image");
			app.Until(() => !((AndroidX.DrawerLayout.Widget.DrawerLayout)AppSession.Find("drawer_layout")).IsDrawerOpen((int)GravityFlags.End), "the bag's close button closes the drawer");
		}

		[Fact]
		public void J18_a_bag_request_is_sent_only_once_the_session_cookies_it_waits_for_are_read()
		{
			// What the bag's requests do (withSessionData): the cookie read BuildPreProcessTasks starts, then the request.
			app.ToHome();
			var handler = TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<TelmeZo.Services.Interfaces.IApiRequestHandler>();
			handler.Initialize(app.ApiUrl + "/", TelmeZo.Configuration.BuildConfiguration.ConfigAPIKey, null);
			// The app reads the cookies from the back end at most once a second.
			app.Until(() => !(System.DateTime.Now - ClientSession.Current.LastTimeApplicationCookiesUpdated < System.TimeSpan.FromSeconds(1.1)), "a second since the last cookie read");
			System.Threading.Tasks.Task<object> request;
			lock (Backend.Program.Gate)
			{
				// The back end answers the cookie read only when the gate is released.
				request = handler.GetAsync<object>("cdn/translations.json", preProcessTasks: handler.BuildPreProcessTasks());
				Assert.False(request.Wait(1000));
			}
			Assert.NotNull(request.Result);
		}

		[Fact]
		public void J19_an_item_saved_for_later_leaves_the_bag_and_moves_back()
		{
			AddAndOpenBag("200001", "02");

			app.Session.Tap("EditSizeTextView");
			app.Session.Tap("SaveForLaterTextView");
			app.Until(() => Bag.IsBagEmpty && Bag.SavedItems?.Count == 1 && AppSessionShows("MoveToBagSFLTextView"), "the item is saved for later");
			Assert.Equal("Blue Oxford Shirt is saved for later", app.Session.Invoke(() => ((TextView)AndroidHost.AppSession.Find("popupMessage")).Text));

			AddWindow();
			app.Session.Tap("MoveToBagSFLTextView");
			app.Until(() => Bag.ItemQtyCount == 1 && Bag.SavedItems.Count == 0, "the item is back in the bag");

			// After a restart over a kept bag (the pinafore, with the duvet and the lamp saved), "Move to bag" on the duvet adds it.
			app.Session.Tap("EditSizeTextView");
			app.Session.Tap("RemoveItemTextView");
			app.Until(() => Bag.IsBagEmpty, "the shirt leaves the bag");
			foreach (var (item, option) in new[] { ("300001", "02"), ("300002", "01") })
			{
				AddWindow();
				app.Publish(new AddToBagMessage(item, option, false, 1, null, null, SourceContextType.ProductPage, null, null));
				app.Until(() => Bag.BagItems?.Any(i => i.BagItem.ItemNumber.Replace("-", "") == item) == true, "the bag holds " + item);
			}
			for (int saved = 1; saved <= 2; saved++)
			{
				app.Session.Tap("EditSizeTextView");
				app.Session.Tap("SaveForLaterTextView");
				app.Until(() => Bag.SavedItems?.Count == saved && Bag.ItemCount == 2 - saved, "the item is saved for later");
			}
			AddWindow();
			app.Publish(new AddToBagMessage("400001", "56", false, 1, null, null, SourceContextType.ProductPage, null, null));
			app.Until(() => Bag.ItemCount == 1, "the bag holds the pinafore");
			// Two starts on the phone's data: "Move to bag" on the duvet, then the same bag and saved list, and moving the lamp back too empties that list.
			string data = CopyData();
			string[] screens = new[] { "tap MoveToBagSFLTextView\nwait 3000\nscreen\n", "screen\ntap MoveToBagSFLTextView\nwait 3000\nscreen\n" }
				.SelectMany(commands => app.Host(data, "wait 2000\ntap shopping_bag\nwait 2000\n" + commands + "quit\n").Split("\n> ").Where(s => s.StartsWith("screen"))).ToArray();
			Directory.Delete(data, true);
			foreach (string screen in screens.Take(2))
			{
				Assert.Contains("| 400-001 | Mustard Cord Pinafore Dress", screen);
				Assert.Contains("| 300-001 | Grey Cotton Rich Duvet Cover Set", screen);
				Assert.Contains("#orderTotalValueTextView \"£56.00\"", screen);
				Assert.Contains("#fragment_bag_view_item_count \"2\"", screen);
				Assert.Contains("Saved For Later (1 Item)", screen);
				Assert.Single(System.Text.RegularExpressions.Regex.Matches(screen, "Move to bag \\|"));
			}
			Assert.Contains("| 300-002 | Brass Arc Floor Lamp", screens[2]);
			Assert.Contains("Saved For Later (0 Items)", screens[2]);
		}

		/// <summary>A copy of the phone's data folder, for the app to start again on.</summary>
		string CopyData()
		{
			string phone = Directory.GetParent(app.Session.Invoke(() => Application.Context.CacheDir.AbsolutePath)).FullName, data = phone + "-restarted";
			foreach (var file in Directory.GetFiles(phone, "*", SearchOption.AllDirectories))
				File.Copy(file, Directory.CreateDirectory(Path.GetDirectoryName(file.Replace(phone, data))).FullName + "/" + Path.GetFileName(file));
			return data;
		}

		[Fact]
		public void J20_checkout_hands_the_bag_to_the_web_checkout_and_the_placed_order_empties_it()
		{
			_ = app.Site;
			AddAndOpenBag("100003", "08");
			app.Session.Tap("checkoutButton");
			app.Page("Ribbed Crew Neck T-Shirt");

			app.Session.Tap("Place order");
			app.Until(() => Bag.IsBagEmpty && AppSessionShows("emptyBagLinearLayout"), "the app's bag is emptied after the order");
			Assert.False(app.Session.Invoke(() => AndroidRuntime.CurrentActivity.FindViewById(NorviVio.Resource.Id.orderTotalValueTextView).IsShown));
			app.Page("placed, total");

			app.Session.Tap("Continue shopping");
			app.Until(() => !(app.TopFragment is NorviVio.Fragments.Web.CheckoutPhoneWebFragment), "continue shopping closes the checkout");
		}

		[Fact]
		public void J23_a_favourite_added_from_a_product_shows_in_the_favourites_list_and_after_a_restart()
		{
			app.ToHome();
			// What the product page's heart does (FavouritesDataContext.CreateShoppingListItem, then AddFavourite).
			var favourites = app.Session.Invoke(() => TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<TelmeZo.ViewModels.FavouritesDataContext>());
			app.Session.Invoke(() => favourites.AddFavourite(new TelmeZo.Models.ShoppingList.ShoppingListItem("300-002", "01", "Arc Floor Lamp", null, "£90", "One size"), SourceContextType.ProductPage, null)).Wait(20000);
			Assert.NotEqual(0, favourites.ActiveShoppingList);
			// The first heart of a shopper who hasn't signed in asks to sign in.
			app.Until(() => AndroidRuntime.Dialogs.Any(d => d.IsShowing && d.Window.DecorView.FindViewById(NorviVio.Resource.Id.signIn) != null), "the sign-in alert shows");
			app.Session.Tap("cancel");

			app.Session.Tap("action_Favourites");
			app.Until(() => app.TopFragment is NorviVio.Fragments.Favourites.Phone.FavouritesPhoneFragment f && f.View.FindAll<TextView>().Any(t => t.IsShown && t.Text == "Arc Floor Lamp"), "the favourites list shows the lamp");
			app.Until(() => AppSession.Find("notificationTitle").IsShown, "the sign-in notice shows in its notice cell");

			// The app restarts: the phone's host starts it again on (a copy of) its data, and the list still holds the lamp.
			string data = CopyData(), screen = app.Host(data, "wait 1000\ntap action_Favourites\nwait 1000\nquit\n");
			Directory.Delete(data, true);
			Assert.Contains("| 300-002", screen.Substring(screen.IndexOf("> tap action_Favourites")));
		}
	}
}
