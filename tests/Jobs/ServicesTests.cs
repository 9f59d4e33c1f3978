// J26, J27, J31, J32: the service screens a user reaches from the drawer: barcode scanner, store locator, help and chat.
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidHost;
using Xunit;

namespace Tests
{
	[Collection("app")]
	[TestCaseOrderer("Tests.JobOrderer", "Tests")]
	public class ServicesTests
	{
		readonly AppFixture app;

		public ServicesTests(AppFixture app)
		{
			this.app = app;
			app.ToHome();
		}

		string Text(string id) => app.Session.Invoke(() => { try { return (AppSession.Find(id) as TextView)?.Text; } catch (ArgumentException) { return null; } });

		bool Shown(string id) => app.Session.Invoke(() => { try { for (var v = AppSession.Find(id); v != null; v = v.Parent as View) if (v.Visibility != ViewStates.Visible) return false; return true; } catch (ArgumentException) { return false; } });

		/// <summary>Opens the drawer's item with that text, as the user taps it.</summary>
		void Drawer(string item)
		{
			int index = app.Until(() => AppSession.Find("drawer_listview").FindAll<TextView>().Select(t => t.Text).ToList().IndexOf(item) + 1, "the drawer lists " + item) - 1;
			app.Session.Item("drawer_listview", index);
			app.Session.Settle();
		}

		/// <summary>The store locator from the drawer, in its list mode, once the stores are listed.</summary>
		void StoreList()
		{
			Drawer("Store Locator");
			app.Session.Tap("listModeImageButton");
			app.Until(() => Rows("storeLocatorRecyclerView").Length == 4, "the stores are listed");
		}

		/// <summary>The rows of a list as the user reads them.</summary>
		string[] Rows(string id) => app.Session.Invoke(() => { try { return AppSession.Find(id) is ViewGroup list ? Enumerable.Range(0, list.ChildCount).Select(i => string.Join(" | ", list.GetChildAt(i).FindAll<TextView>().Where(t => !string.IsNullOrWhiteSpace(t.Text)).Select(t => t.Text.Trim()))).ToArray() : new string[0]; } catch (ArgumentException) { return new string[0]; } });

		[Fact]
		public void J26_a_scanned_barcode_opens_its_product_and_is_listed_in_recent_scans()
		{
			string picture = Path.GetTempFileName();
			File.WriteAllText(picture, "2000019999");
			// Only the camera waits for the person: the flashlight is granted at install.
			AndroidRuntime.GrantedPermissions.Add(Android.Manifest.Permission.Camera);
			ZXing.Mobile.ZXingSurfaceView.CameraImagePath = picture;
			try
			{
				Drawer("Barcode Scanner");
				app.Until(() => Text("TitleText") == "Oxford Shirt" ? "" : null, "the scanned item's page shows");
			}
			finally
			{
				ZXing.Mobile.ZXingSurfaceView.CameraImagePath = null;
				File.Delete(picture);
			}
			app.Session.Back();
			app.Until(() => Shown("RecentlyScannedButton"), "the scanner shows again");
			app.Session.Tap("RecentlyScannedButton");
			app.Until(() => Rows("barcode_recent_scans_recycler_view").FirstOrDefault(), "the recent scans list shows");
			Assert.Equal("200-001 | Oxford Shirt | £26 | View Item", Rows("barcode_recent_scans_recycler_view")[0]);
		}

		[Fact]
		public void J26_an_item_number_typed_by_hand_that_the_catalogue_lacks_shows_not_found()
		{
			Drawer("Barcode Scanner");
			app.Session.Tap("ManualEntryButton");
			app.Until(() => Shown("BarcodeNumberEditText"), "the manual entry shows");
			app.Session.Type("BarcodeNumberEditText", "999999");
			app.Session.Enter("BarcodeNumberEditText");
			app.Until(() => Shown("ItemNotFoundLayout"), "the not-found view shows");
			Assert.False(Shown("BarcodeNumberEditText"));
		}

		[Fact]
		public void J26_an_unknown_item_number_reads_as_not_found_also_through_the_fallback_address_with_no_language_chosen()
		{
			// A language other than "en-gb" gives the catalogue a fallback address, which asks again after the 404.
			var handler = TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<TelmeZo.Services.Interfaces.IApiRequestHandler>();
			handler.Initialize(app.ApiUrl + "/catalogue/v3/gb/fr-fr/", TelmeZo.Configuration.BuildConfiguration.ConfigAPIKey, app.ApiUrl + "/catalogue/v3/gb/en-gb/");
			var country = TelmeZo.Models.ClientSession.Current.Country;
			var language = country.SelectedLanguage;
			country.SelectedLanguage = null;
			try
			{
				Assert.Null(handler.GetAsync<object>("item/999999").Result);
			}
			finally
			{
				country.SelectedLanguage = language;
			}
		}

		[Fact]
		public void J27_the_store_list_is_sorted_by_distance_from_the_device_and_a_store_opens_its_details()
		{
			AndroidRuntime.GrantedPermissions.Add("android.permission.ACCESS_FINE_LOCATION");
			Plugin.Geolocator.GeolocatorImplementation.DevicePosition = new Plugin.Geolocator.Abstractions.Position(51.5, -0.12);
			StoreList();
			app.Until(() => Rows("storeLocatorRecyclerView")[0].Contains(" mi | "), "the stores are listed by distance");
			Assert.Equal(new[] { "1.4 mi | London Oxford Street", "88.9 mi | Leicester Fosse Park", "106.1 mi | Bristol Cabot", "169.5 mi | Leeds Trinity" }, Rows("storeLocatorRecyclerView"));

			app.Session.Item("storeLocatorRecyclerView", 0);
			app.Until(() => string.IsNullOrEmpty(Text("StoreBranchName")) ? null : Text("StoreBranchName"), "the store's details show");
			Assert.Equal("London Oxford Street", Text("StoreBranchName"));
			Assert.Equal("01632 960104", Text("StorePhoneNumber"));
			Assert.StartsWith("201\nOxford Street\nLondon", Text("StoreAddressTextView"));
		}

		[Fact]
		public void J27_without_a_location_grant_the_stores_are_listed_A_Z_without_distances()
		{
			AndroidRuntime.GrantedPermissions.Remove("android.permission.ACCESS_FINE_LOCATION");
			Plugin.Geolocator.GeolocatorImplementation.DevicePosition = new Plugin.Geolocator.Abstractions.Position(51.5, -0.12);
			StoreList();
			app.Session.Settle();
			Assert.Equal(new[] { "Bristol Cabot", "Leeds Trinity", "Leicester Fosse Park", "London Oxford Street" }, Rows("storeLocatorRecyclerView"));

			// Store Types: Fashion, then All lists every store again, then Home.
			string[] Filter(int row) { app.Session.Tap("storeTypesButton"); app.Session.Item("dialog", row); app.Session.Dialog("positive"); app.Session.Settle(); return Rows("storeLocatorRecyclerView"); }
			Assert.Equal(new[] { "Bristol Cabot", "Leeds Trinity", "London Oxford Street" }, Filter(1));
			Assert.Equal(new[] { "Bristol Cabot", "Leeds Trinity", "Leicester Fosse Park", "London Oxford Street" }, Filter(0));
			Assert.Equal(new[] { "Leeds Trinity", "Leicester Fosse Park" }, Filter(2));
		}

		[Fact]
		public void J27_the_town_search_lists_the_stores_by_distance_from_that_town_and_an_unknown_town_finds_none()
		{
			AndroidRuntime.GrantedPermissions.Remove("android.permission.ACCESS_FINE_LOCATION");
			StoreList();
			app.Session.Type("storeSearchEditText", "Atlantis");
			app.Session.Enter("storeSearchEditText");
			app.Session.Settle();
			Assert.Equal("Bristol Cabot", Rows("storeLocatorRecyclerView")[0]);
			app.Session.Type("storeSearchEditText", "Leeds");
			app.Session.Enter("storeSearchEditText");
			app.Until(() => Rows("storeLocatorRecyclerView")[0].Contains(" mi | "), "the stores are listed by distance");
			Assert.Equal(new[] { "0.3 mi | Leeds Trinity", "83.9 mi | Leicester Fosse Park", "167.8 mi | Bristol Cabot", "168.5 mi | London Oxford Street" }, Rows("storeLocatorRecyclerView"));
			// The search's x ends search mode: back on a store locator in search mode, StoreLocatorBaseFragment.OnStart zooms a map it dropped with its view (first-commit behaviour).
			app.Session.Tap("removeImageButton");
			app.Session.Settle();
		}

		[Fact]
		public void J31_a_help_topic_opens_with_its_sections_from_the_back_end_and_another_can_be_chosen()
		{
			Drawer("Terms & Conditions");
			app.Until(() => Rows("lstHelpSections").Length > 0 ? "" : null, "the topic's sections show");
			Assert.Equal(new[] { "Your contract with us | A contract is formed when we dispatch your order.", "Pricing | Prices include VAT and are shown in GBP." }, Rows("lstHelpSections"));

			app.Session.Tap("Contact Us");
			app.Until(() => Rows("lstHelpSections").FirstOrDefault()?.StartsWith("Call us") == true ? "" : null, "Contact Us opens");
			Assert.Equal("Email us | help@shop.example", Rows("lstHelpSections")[1]);

			// Back from Favourites the topics are laid out again; a tap on another topic opens it once.
			app.Session.Tap("action_Favourites");
			app.Session.Settle();
			app.Session.Back();
			app.Until(() => Rows("lstHelpSections").Length > 0 ? "" : null, "the help topics show again");
			app.Session.Tap("FAQs");
			app.Until(() => Rows("lstHelpSections").FirstOrDefault()?.StartsWith("How much is delivery?") == true ? "" : null, "FAQs opens");
		}

		[Fact]
		public void J32_the_customer_gives_name_and_email_picks_a_reason_and_chats_with_an_advisor_over_SignalR()
		{
			Drawer("Chat");
			string Last() => Rows("chatRecyclerView").LastOrDefault() ?? "";
			void Say(string text)
			{
				app.Session.Type("chatTextEntryBox", text);
				app.Session.Tap("chatSendBackground");
			}
			app.Until(() => Last().StartsWith("Hi, please can I take your full name?"), "the bot asks for a name");
			Say("Ann Smith");
			app.Until(() => Last().StartsWith("Can I also take your email?"), "the bot asks for an email");
			Say("ann@example.com");
			app.Until(() => Last().StartsWith("What can we help you with today? | Where is my order? | Returns and refunds"), "the hub's chat reasons are offered");
			// The finger reaches the chat's reason, not the home page's "My Account" link that the full-screen chat covers.
			app.Session.Tap("My account");
			app.Until(() => Last().StartsWith("Hi Ann, I'm Priya from the Accounts team. You'd like help with \"My account\""), "an advisor takes the chat");
			// The advisor starts typing before the customer writes, so the hub tells of typing twice in a row: one bubble shows, and goes with the answer.
			var hub = Backend.Program.ChatConnections.Values.Single(c => c.FullName == "Ann Smith" && !c.Ended);
			typeof(Backend.Program).GetMethod("Push", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { hub, "typingStatusChange", new { isTyping = true, isOrderAwaiting = false, awaitingIndicatorFor = 0, typingUser = 2 } });
			app.Until(() => Last().StartsWith("Typing | "), "the advisor types");
			Say("Order 123 has not arrived");
			app.Until(() => Last().StartsWith("You can follow every order in My Account under Order Tracking."), "the advisor answers");
			app.Until(() => !Rows("chatRecyclerView").Any(r => r.StartsWith("Typing | ")), "the typing bubble goes");

			app.Session.Tap("closeButton");
			app.Session.Dialog("Minimise");
			app.Until(() => app.TopFragment is not Chat.Fragments.ChatFragment, "the chat minimises");
			// The minimised chat's connection drops and comes back, as SignalR tells on its own thread.
			System.Threading.Tasks.Task.Run(() =>
			{
				Chat.ChatDataContext.ChatStatusUpdate?.Invoke(new Microsoft.AspNet.SignalR.Client.StateChange(Microsoft.AspNet.SignalR.Client.ConnectionState.Connected, Microsoft.AspNet.SignalR.Client.ConnectionState.Reconnecting));
				Chat.ChatDataContext.ChatStatusUpdate?.Invoke(new Microsoft.AspNet.SignalR.Client.StateChange(Microsoft.AspNet.SignalR.Client.ConnectionState.Reconnecting, Microsoft.AspNet.SignalR.Client.ConnectionState.Connected));
			}).Wait();
			// Reopened, the chat shows as it was; ended, it closes, and the hub's answer to the end changes no list the screen still watches.
			Drawer("Chat");
			app.Until(() => Last().StartsWith("You can follow every order"), "the chat reopens as it was");
			int errors = app.Session.Errors.Count;
			app.Session.Tap("closeButton");
			app.Session.Dialog("End Chat");
			app.Until(() => app.TopFragment is not Chat.Fragments.ChatFragment, "the chat ends");
			// Opened and ended over and over, the chat closes each time and the app runs on, though now and then the app's last poll of a chat reaches the hub after its end.
			for (int i = 0; i < 24; i++)
			{
				Drawer("Chat");
				app.Until(() => app.TopFragment is Chat.Fragments.ChatFragment, "the chat opens again");
				app.Session.Tap("closeButton");
				app.Session.Dialog("End Chat");
				app.Until(() => app.TopFragment is not Chat.Fragments.ChatFragment, "the chat ends again");
			}
			System.Threading.Thread.Sleep(1000);
			app.Session.Settle();
			Assert.Equal(errors, app.Session.Errors.Count);
			Assert.DoesNotContain(Microsoft.AppCenter.Analytics.Analytics.TrackedEvents, e => e.Key.StartsWith("Error: ChatFragment"));
			// With the dialog gone, a dialog's item is refused as the dialog's buttons are.
			Assert.Equal("no dialog is shown", Assert.Throws<InvalidOperationException>(() => app.Session.Item("dialog", 1)).Message);
		}

		[Fact]
		public void J32_the_chat_list_draws_what_the_UI_thread_was_told_while_the_hub_changes_the_messages()
		{
			Drawer("Chat");
			app.Until(() => Rows("chatRecyclerView").Length > 0, "the bot's first message shows");
			// The hub's thread adds the advisor's typing bubble, and takes it away while a frame binds the list.
			System.Threading.Tasks.Task.Run(() => Chat.ChatDataContext.Messages.Add(new Chat.Models.BotMessage { IsTypingIdentifier = true })).Wait();
			app.Until(() => Rows("chatRecyclerView").Length > 1, "the typing bubble shows");
			app.Session.Invoke(() =>
			{
				var list = (AndroidX.RecyclerView.Widget.RecyclerView)AppSession.Find("chatRecyclerView");
				var adapter = list.GetAdapter();
				int last = adapter.ItemCount - 1;
				var holder = adapter.CreateViewHolder(list, adapter.GetItemViewType(last));
				System.Threading.Tasks.Task.Run(() => Chat.ChatDataContext.Messages.RemoveAt(last)).Wait();
				adapter.BindViewHolder(holder, last);
			});

			app.Session.Tap("closeButton");
			app.Session.Dialog("positive");
			app.Until(() => app.TopFragment is not Chat.Fragments.ChatFragment, "the chat closes");
		}
	}
}
