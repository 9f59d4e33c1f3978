// Stand-in for Xam.Plugin.Geolocator's Plugin.Geolocator.Abstractions: the geolocator interface, a
// position and the error the geolocator throws.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Plugin.Geolocator.Abstractions
{
	public partial interface IGeolocator
	{
		double DesiredAccuracy { get; set; }

		bool IsGeolocationAvailable { get; }

		Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false);
	}

	public partial class Position
	{
		public Position()
		{
		}

		public Position(double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public Position(Position position)
		{
			Latitude = position.Latitude;
			Longitude = position.Longitude;
			Accuracy = position.Accuracy;
			Timestamp = position.Timestamp;
		}

		public double Latitude { get; set; }

		public double Longitude { get; set; }

		public double Accuracy { get; set; }

		public DateTimeOffset Timestamp { get; set; }
	}

	public enum GeolocationError
	{
		/// <summary>
		/// Only Unauthorized here; the plugin's enum also has PositionUnavailable.
		/// </summary>
		Unauthorized
	}

	public partial class GeolocationException : Exception
	{
		public GeolocationException(GeolocationError error) : base("A geolocation error occurred: " + error)
		{
		}
	}
}
