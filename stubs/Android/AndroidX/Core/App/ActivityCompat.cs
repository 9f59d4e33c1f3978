// Stand-in for AndroidX.Core.App.ActivityCompat (Xamarin.AndroidX.Core): activity helpers that go to the
// activity itself.
using System;
using Android.App;
using AndroidX.Core.Content;

namespace AndroidX.Core.App
{
	public partial class ActivityCompat : ContextCompat
	{
		protected ActivityCompat()
		{
		}

		public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
		{
			activity.RequestPermissions(permissions, requestCode);
		}
	}
}
