// Stand-in for Xam.Plugin.Geolocator (Plugin.Geolocator): the device's position comes from the host, which
// sets DevicePosition (or the environment variable GEOLOCATOR_POSITION as "latitude,longitude"); with none
// set the device has no position. Without the location permission the plugin asks for it and, refused, throws.
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator
{
	public static partial class CrossGeolocator
	{
		static readonly GeolocatorImplementation implementation = new GeolocatorImplementation();

		public static IGeolocator Current => implementation;
	}

	public partial class GeolocatorImplementation : IGeolocator
	{
		/// <summary>The device's position as the host sets it; null for none.</summary>
		public static Position DevicePosition { get; set; } = FromEnvironment(Environment.GetEnvironmentVariable("GEOLOCATOR_POSITION"));

		public double DesiredAccuracy { get; set; } = 100;

		public bool IsGeolocationAvailable => DevicePosition != null;

		/// <summary>The host's position, or null (as the plugin answers when no fix comes in time). Without the location
		/// permission the plugin requests it; the person's answer is the host's grant, so refused it throws Unauthorized.</summary>
		public Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false)
		{
			if (AndroidX.Core.Content.ContextCompat.CheckSelfPermission(Android.App.Application.Context, "android.permission.ACCESS_FINE_LOCATION") != Android.Content.PM.Permission.Granted)
				return Task.FromException<Position>(new GeolocationException(GeolocationError.Unauthorized));
			return Task.FromResult(DevicePosition == null ? null : new Position(DevicePosition) { Timestamp = DateTimeOffset.Now, Accuracy = DesiredAccuracy });
		}

		static Position FromEnvironment(string value)
		{
			var parts = value?.Split(',');
			if (parts == null || parts.Length != 2)
				return null;
			return new Position(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture));
		}
	}
}
