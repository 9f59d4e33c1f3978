// Stand-in for Android.Locations: Location (distance on the WGS84 ellipsoid, as Android computes it), Address,
// and Geocoder, whose geocoding service knows the places of data/places.csv (name, latitude, longitude) by name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;

namespace Android.Locations
{
	public partial class Location : Java.Lang.Object
	{
		public Location(string provider)
		{
			Provider = provider;
		}

		public string Provider { get; }

		public double Latitude { get; set; }

		public double Longitude { get; set; }

		public float Accuracy { get; set; }

		public long Time { get; set; }

		public float DistanceTo(Location dest)
		{
			var results = new float[1];
			DistanceBetween(Latitude, Longitude, dest.Latitude, dest.Longitude, results);
			return results[0];
		}

		/// <summary>Vincenty's inverse formula on WGS84: results[0] = metres, [1] initial and [2] final bearing.</summary>
		public static void DistanceBetween(double startLatitude, double startLongitude, double endLatitude, double endLongitude, float[] results)
		{
			// Android throws IllegalArgumentException when results is null or empty; here no such
			// check is made, so a null or empty array fails only when results[0] is first written.
			const double a = 6378137.0, b = 6356752.3142, f = (a - b) / a;
			double aSqMinusBSqOverBSq = (a * a - b * b) / (b * b);
			double l = (endLongitude - startLongitude) * Math.PI / 180.0;
			double lat1 = startLatitude * Math.PI / 180.0, lat2 = endLatitude * Math.PI / 180.0;
			double u1 = Math.Atan((1.0 - f) * Math.Tan(lat1)), u2 = Math.Atan((1.0 - f) * Math.Tan(lat2));
			double cosU1 = Math.Cos(u1), cosU2 = Math.Cos(u2), sinU1 = Math.Sin(u1), sinU2 = Math.Sin(u2);
			double cosU1cosU2 = cosU1 * cosU2, sinU1sinU2 = sinU1 * sinU2;
			double sigma = 0, deltaSigma = 0, cosSqAlpha, cos2SM, cosSigma = 0, sinSigma = 0, cosLambda = 0, sinLambda = 0;
			double lambda = l;
			for (int iter = 0; iter < 20; iter++)
			{
				double lambdaOrig = lambda;
				cosLambda = Math.Cos(lambda);
				sinLambda = Math.Sin(lambda);
				double t1 = cosU2 * sinLambda, t2 = cosU1 * sinU2 - sinU1 * cosU2 * cosLambda;
				double sinSqSigma = t1 * t1 + t2 * t2;
				sinSigma = Math.Sqrt(sinSqSigma);
				cosSigma = sinU1sinU2 + cosU1cosU2 * cosLambda;
				sigma = Math.Atan2(sinSigma, cosSigma);
				double sinAlpha = sinSigma == 0 ? 0.0 : cosU1cosU2 * sinLambda / sinSigma;
				cosSqAlpha = 1.0 - sinAlpha * sinAlpha;
				cos2SM = cosSqAlpha == 0 ? 0.0 : cosSigma - 2.0 * sinU1sinU2 / cosSqAlpha;
				double uSquared = cosSqAlpha * aSqMinusBSqOverBSq;
				double bigA = 1 + uSquared / 16384.0 * (4096.0 + uSquared * (-768 + uSquared * (320.0 - 175.0 * uSquared)));
				double bigB = uSquared / 1024.0 * (256.0 + uSquared * (-128.0 + uSquared * (74.0 - 47.0 * uSquared)));
				double c = f / 16.0 * cosSqAlpha * (4.0 + f * (4.0 - 3.0 * cosSqAlpha));
				double cos2SMSq = cos2SM * cos2SM;
				deltaSigma = bigB * sinSigma * (cos2SM + bigB / 4.0 * (cosSigma * (-1.0 + 2.0 * cos2SMSq) - bigB / 6.0 * cos2SM * (-3.0 + 4.0 * sinSigma * sinSigma) * (-3.0 + 4.0 * cos2SMSq)));
				lambda = l + (1.0 - c) * f * sinAlpha * (sigma + c * sinSigma * (cos2SM + c * cosSigma * (-1.0 + 2.0 * cos2SM * cos2SM)));
				results[0] = (float)(b * bigA * (sigma - deltaSigma));
				if (Math.Abs((lambda - lambdaOrig) / lambda) < 1.0e-12)
					break;
			}
			if (results.Length > 1)
				results[1] = (float)(Math.Atan2(cosU2 * sinLambda, cosU1 * sinU2 - sinU1 * cosU2 * cosLambda) * 180.0 / Math.PI);
			if (results.Length > 2)
				results[2] = (float)(Math.Atan2(cosU1 * sinLambda, -sinU1 * cosU2 + cosU1 * sinU2 * cosLambda) * 180.0 / Math.PI);
		}
	}

	public partial class Address : Java.Lang.Object
	{
		public Address(Java.Util.Locale locale)
		{
			Locale = locale;
		}

		public Java.Util.Locale Locale { get; }

		public double Latitude { get; set; }

		public double Longitude { get; set; }
	}

	public sealed partial class Geocoder : Java.Lang.Object
	{
		public Geocoder(Context context)
		{
		}

		/// <summary>
		/// This is fixed at true here; on Android it reports whether the device has a geocoding
		/// backend.
		/// </summary>
		public static bool IsPresent => true;

		/// <summary>No street addresses are known: no address for a point.</summary>
		public IList<Address> GetFromLocation(double latitude, double longitude, int maxResults) => new List<Address>();

		/// <summary>The known place named as the name's first part ("Leeds, United Kingdom"); none for an unknown name.</summary>
		public IList<Address> GetFromLocationName(string locationName, int maxResults) => File.ReadLines(Path.Combine(AppContext.BaseDirectory, "data", "places.csv")).Skip(1)
			.Select(line => line.Split(','))
			.Where(place => string.Equals(place[0], locationName.Split(',')[0].Trim(), StringComparison.OrdinalIgnoreCase))
			.Take(maxResults)
			.Select(place => new Address(Java.Util.Locale.Default) { Latitude = double.Parse(place[1], System.Globalization.CultureInfo.InvariantCulture), Longitude = double.Parse(place[2], System.Globalization.CultureInfo.InvariantCulture) })
			.ToList();

		public Task<IList<Address>> GetFromLocationNameAsync(string locationName, int maxResults) => Task.Run(() => GetFromLocationName(locationName, maxResults));

		/// <summary>
		/// GetFromLocation makes no range check here, so the result is always an empty list;
		/// Android throws IllegalArgumentException when the latitude is outside -90 to 90 or the
		/// longitude is outside -180 to 180.
		/// </summary>
		public Task<IList<Address>> GetFromLocationAsync(double latitude, double longitude, int maxResults) => Task.Run(() => GetFromLocation(latitude, longitude, maxResults));
	}
}
