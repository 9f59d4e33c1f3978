// Stand-in for Android.Gms.Location.LocationServices (Xamarin.GooglePlayServices.Location): the location
// API a GoogleApiClient is built with.
using System;
using Android.Gms.Common.Apis;

namespace Android.Gms.Location
{
	public partial class LocationServices : Java.Lang.Object
	{
		public static Api API { get; } = new Api("LocationServices.API");
	}
}
