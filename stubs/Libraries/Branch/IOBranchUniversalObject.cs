// Stand-in for the Branch Android binding's IO.Branch.Indexing.BranchUniversalObject: content to link to.
// Offline no short link can be made, so GetShortUrl answers the long link Branch falls back to, built from
// the Branch key and the link data; with no key it answers null, as Branch does.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using IO.Branch.Referral.Util;

namespace IO.Branch.Indexing
{
	public partial class BranchUniversalObject : Java.Lang.Object
	{
		public string CanonicalIdentifier { get; private set; }

		public string Title { get; private set; }

		public string Description { get; private set; }

		public string ImageUrl { get; private set; }

		public CONTENT_INDEX_MODE ContentIndexingMode { get; private set; } = CONTENT_INDEX_MODE.Public;

		public CONTENT_INDEX_MODE LocalIndexMode { get; private set; } = CONTENT_INDEX_MODE.Public;

		public BranchUniversalObject SetCanonicalIdentifier(string canonicalIdentifier)
		{
			CanonicalIdentifier = canonicalIdentifier;
			return this;
		}

		public BranchUniversalObject SetTitle(string title)
		{
			Title = title;
			return this;
		}

		public BranchUniversalObject SetContentDescription(string description)
		{
			Description = description;
			return this;
		}

		public BranchUniversalObject SetContentImageUrl(string imageUrl)
		{
			ImageUrl = imageUrl;
			return this;
		}

		public BranchUniversalObject SetContentIndexingMode(CONTENT_INDEX_MODE indexMode)
		{
			ContentIndexingMode = indexMode;
			return this;
		}

		public BranchUniversalObject SetLocalIndexMode(CONTENT_INDEX_MODE localIndexMode)
		{
			LocalIndexMode = localIndexMode;
			return this;
		}

		public string GetShortUrl(Context context, LinkProperties linkProperties)
		{
			string branchKey = BranchXamarinSDK.Branch.Instance.BranchKey;
			if (string.IsNullOrEmpty(branchKey))
				return null;
			var parameters = new List<KeyValuePair<string, string>>
			{
				new KeyValuePair<string, string>("channel", linkProperties.Channel),
				new KeyValuePair<string, string>("feature", linkProperties.Feature),
				new KeyValuePair<string, string>("campaign", linkProperties.Campaign),
				new KeyValuePair<string, string>("$canonical_identifier", CanonicalIdentifier),
				new KeyValuePair<string, string>("$og_title", Title),
				new KeyValuePair<string, string>("$og_description", Description),
				new KeyValuePair<string, string>("$og_image_url", ImageUrl),
				new KeyValuePair<string, string>("$publicly_indexable", (ContentIndexingMode == CONTENT_INDEX_MODE.Public).ToString().ToLowerInvariant()),
				new KeyValuePair<string, string>("$locally_indexable", (LocalIndexMode == CONTENT_INDEX_MODE.Public).ToString().ToLowerInvariant())
			};
			parameters.AddRange(linkProperties.ControlParameters);
			return "https://bnc.lt/a/" + Uri.EscapeDataString(branchKey) + "?" + string.Join("&", parameters
				.Where(p => p.Value != null)
				.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
		}

		public sealed partial class CONTENT_INDEX_MODE : Java.Lang.Object
		{
			public static readonly CONTENT_INDEX_MODE Public = new CONTENT_INDEX_MODE();

			public static readonly CONTENT_INDEX_MODE Private = new CONTENT_INDEX_MODE();

			CONTENT_INDEX_MODE()
			{
			}
		}
	}
}
