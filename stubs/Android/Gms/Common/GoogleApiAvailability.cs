// Stand-in for Android.Gms.Common GoogleApiAvailability and ConnectionResult
// (Xamarin.GooglePlayServices.Base): the device stand-in has the Play services the app needs.
using System;
using Android.Content;

namespace Android.Gms.Common
{
	public partial class GoogleApiAvailability : Java.Lang.Object
	{
		GoogleApiAvailability()
		{
		}

		public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

		/// <summary>
		/// Always answers Success here, whatever the device; the library checks the Play services
		/// actually installed.
		/// </summary>
		public virtual int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;

		public bool IsUserResolvableError(int errorCode)
		{
			switch (errorCode)
			{
				case ConnectionResult.ServiceMissing:
				case ConnectionResult.ServiceVersionUpdateRequired:
				case ConnectionResult.ServiceDisabled:
				case ConnectionResult.ServiceInvalid:
					return true;
			}
			return false;
		}
	}

	public sealed partial class ConnectionResult : Java.Lang.Object
	{
		public const int Success = 0;
		public const int ServiceMissing = 1;
		public const int ServiceVersionUpdateRequired = 2;
		public const int ServiceDisabled = 3;
		public const int ServiceInvalid = 9;

		public ConnectionResult(int statusCode)
		{
			ErrorCode = statusCode;
		}

		public int ErrorCode { get; }

		public bool IsSuccess => ErrorCode == Success;

		public override string ToString() => "ConnectionResult{statusCode=" + (ErrorCode == Success ? "SUCCESS" : ErrorCode.ToString()) + ", resolution=null, message=null}";
	}
}
