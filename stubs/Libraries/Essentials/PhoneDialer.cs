// Stand-in for Xamarin.Essentials.PhoneDialer: opens the dialer with the number by handing a DIAL intent
// to the Android stand-in, as Essentials does.
using System;
using Android.Content;

namespace Xamarin.Essentials
{
	public static partial class PhoneDialer
	{
		public static void Open(string number)
		{
			if (string.IsNullOrWhiteSpace(number))
				throw new ArgumentNullException(nameof(number));
			var intent = new Intent(Intent.ActionDial, global::Android.Net.Uri.Parse("tel:" + number));
			intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
			Platform.AppContext.StartActivity(intent);
		}
	}

	public partial class FeatureNotSupportedException : NotSupportedException
	{
		public FeatureNotSupportedException()
		{
		}

		public FeatureNotSupportedException(string message) : base(message)
		{
		}
	}
}
