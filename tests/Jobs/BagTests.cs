// J18, J19, J20, J23: the shopping bag, save for later, checkout and favourites.
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using NorviVio.Activities.Start;
using TelmeZo;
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
			app.Publish(new AddToBagMessage(itemNumber, option, false, 1, null, null, SourceContextType.ProductPage, null, null));
			System.Threading.Thread.Sleep(3000);
			System.IO.File.WriteAllText("/tmp/jbag-probe.txt", app.Session.Invoke(() => $"cs={ClientSession.Current.CurrentSession} busy={ClientSession.Current.CurrentSession?.BagUpdateInProgress} vis={AndroidHost.AppSession.Find("shopping_bag")?.Visibility} checkout={ClientSession.Current.IsCheckoutEnabled}"));
			app.Until(() => Bag.BagItems?.Any(i => i.BagItem.ItemNumber == itemNumber) == true && AppSessionShows("shopping_bag"), "the item is in the bag");
			app.Session.Tap("shopping_bag");
			app.Until(() => ItemRow(0)?.Contains(itemNumber.Insert(3, "-")), "the bag lists " + itemNumber);
		}

		static bool AppSessionShows(string idName) => AndroidHost.AppSession.Find(idName) is View v && v.Visibility == ViewStates.Visible;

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

			app.Session.Tap("EditSizeTextView");
			app.Session.Tap("SelectQuantityButton");
			app.Session.Item("dialog", 1);
			app.Session.Dialog("positive");
			app.Until(() => Bag.ItemQtyCount == 2 && ItemRow(0).Contains("£90"), "the bag holds 2 at £90");

			app.Session.Tap("EditSizeTextView");
			app.Session.Tap("RemoveItemTextView");
			app.Until(() => Bag.IsBagEmpty && AppSessionShows("emptyBagLinearLayout"), "the bag shows empty");
		}
	}
}
