/*
 * Builds a short Branch share link for a product, described by title, image and item number. The
 * link is tagged with a channel, a campaign, fallback URLs for each platform and deep link
 * parameters.
 */
using BranchXamarinSDK;
using Android.Content;

namespace NorviVio.Helpers
{
	public static class BranchUniversalObjectExtension
	{
		/// <summary>
		/// The result depends only on the arguments, because a new object is built instead of using
		/// the one the method is called on.
		/// </summary>
		public static string GetBranchURLForProduct(this IO.Branch.Indexing.BranchUniversalObject universalObject, Context context, string title, string imageUrl, string itemNumber)
		{
			var branchUniversalObject = new IO.Branch.Indexing.BranchUniversalObject();
			branchUniversalObject.SetCanonicalIdentifier("https://www.shop.example");
			branchUniversalObject.SetTitle(title);
			branchUniversalObject.SetContentDescription(itemNumber);
			branchUniversalObject.SetContentImageUrl(imageUrl);
			branchUniversalObject.SetContentIndexingMode(IO.Branch.Indexing.BranchUniversalObject.CONTENT_INDEX_MODE.Public);
			branchUniversalObject.SetLocalIndexMode(IO.Branch.Indexing.BranchUniversalObject.CONTENT_INDEX_MODE.Public);

			return branchUniversalObject.GetShortUrl(context, GetBranchLinkProperties(itemNumber));
		}


		static IO.Branch.Referral.Util.LinkProperties GetBranchLinkProperties(string itemNumber)
		{
			var lp = new IO.Branch.Referral.Util.LinkProperties();
			lp.SetChannel("Product Page Sharing");
			// ClientSession.Current and its AppCookies must be non-null; only a null RPId falls
			// back to "Unidentified User".
			lp.SetCampaign(TelmeZo.Models.ClientSession.Current.AppCookies.RPId ?? "Unidentified User");
			// Item "12345" gives the feature "Item:12345", and the same number goes into ItemCode.
			lp.SetFeature("Item:" + itemNumber);
			lp.AddControlParameter("$desktop_url", "http://shop.example");
			lp.AddControlParameter("$iphone_url", "https://apps.apple.com/app/shop-app/id000000000");
			lp.AddControlParameter("$android_url", "https://play.google.com/store/apps/details?id=com.example.shop&hl=en_US");

			// Differentiates deep link URL pathway
			lp.AddControlParameter("MessageType", "Feature_ProductPage");
			lp.AddControlParameter("ItemCode", itemNumber);

			return lp;
		}
	}
}
