// Stand-in for Google.Ads.Identifier.AdvertisingIdClient (Xamarin.GooglePlayServices.Ads.Identifier): the
// device stand-in has no advertising id, and ad tracking is limited.
using System;
using Android.Content;

namespace Google.Ads.Identifier
{
	public partial class AdvertisingIdClient : Java.Lang.Object
	{
		public static Info GetAdvertisingIdInfo(Context context) => new Info(null, true);

		public sealed partial class Info : Java.Lang.Object
		{
			public Info(string advertisingId, bool limitAdTrackingEnabled)
			{
				Id = advertisingId;
				IsLimitAdTrackingEnabled = limitAdTrackingEnabled;
			}

			public string Id { get; }

			public bool IsLimitAdTrackingEnabled { get; }
		}
	}
}
