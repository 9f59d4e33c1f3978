// Stand-in for Xam.Plugin.Geolocator's Plugin.Geolocator.Abstractions: the geolocator interface and a
// position.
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
}
