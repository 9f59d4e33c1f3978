// Stand-in for Android.Gms.Maps.Model (Xamarin.GooglePlayServices.Maps): positions, bounds, markers and
// marker icons of a map.
using System;
using System.Collections.Generic;
using Android.Graphics;

namespace Android.Gms.Maps.Model
{
	public sealed partial class LatLng : Java.Lang.Object
	{
		public LatLng(double latitude, double longitude)
		{
			Latitude = Math.Max(-90.0, Math.Min(90.0, latitude));
			Longitude = longitude >= -180.0 && longitude < 180.0 ? longitude : ((longitude - 180.0) % 360.0 + 360.0) % 360.0 - 180.0;
		}

		public double Latitude { get; }

		public double Longitude { get; }

		public override bool Equals(object obj) => obj is LatLng other && other.Latitude == Latitude && other.Longitude == Longitude;

		public override int GetHashCode() => Latitude.GetHashCode() ^ Longitude.GetHashCode();

		public override string ToString() => "lat/lng: (" + Latitude + "," + Longitude + ")";
	}

	public sealed partial class LatLngBounds : Java.Lang.Object
	{
		public LatLngBounds(LatLng southwest, LatLng northeast)
		{
			Southwest = southwest;
			Northeast = northeast;
		}

		public LatLng Southwest { get; }

		public LatLng Northeast { get; }

		public LatLng Center => new LatLng((Southwest.Latitude + Northeast.Latitude) / 2, (Southwest.Longitude + Northeast.Longitude) / 2);

		/// <summary>
		/// Longitudes are compared directly, so bounds that cross the 180th meridian (west above
		/// east) contain no point here, unlike the library.
		/// </summary>
		public bool Contains(LatLng point) => point.Latitude >= Southwest.Latitude && point.Latitude <= Northeast.Latitude && point.Longitude >= Southwest.Longitude && point.Longitude <= Northeast.Longitude;

		public sealed partial class Builder : Java.Lang.Object
		{
			double south = double.PositiveInfinity;
			double north = double.NegativeInfinity;
			double west = double.PositiveInfinity;
			double east = double.NegativeInfinity;

			/// <summary>
			/// Longitudes are a plain minimum and maximum, so points either side of the 180th
			/// meridian give bounds around most of the globe; the library takes the narrower way
			/// round.
			/// </summary>
			public Builder Include(LatLng point)
			{
				south = Math.Min(south, point.Latitude);
				north = Math.Max(north, point.Latitude);
				west = Math.Min(west, point.Longitude);
				east = Math.Max(east, point.Longitude);
				return this;
			}

			public LatLngBounds Build()
			{
				if (double.IsInfinity(south))
					throw new Java.Lang.IllegalStateException("no included points");
				return new LatLngBounds(new LatLng(south, west), new LatLng(north, east));
			}
		}
	}

	public sealed partial class CameraPosition : Java.Lang.Object
	{
		public CameraPosition(LatLng target, float zoom, float tilt, float bearing)
		{
			Target = target;
			Zoom = zoom;
			Tilt = tilt;
			Bearing = bearing;
		}

		public LatLng Target { get; }

		public float Zoom { get; }

		public float Tilt { get; }

		public float Bearing { get; }
	}

	public sealed partial class BitmapDescriptor : Java.Lang.Object
	{
		internal BitmapDescriptor(Bitmap bitmap)
		{
			Bitmap = bitmap;
		}

		public Bitmap Bitmap { get; }
	}

	public sealed partial class BitmapDescriptorFactory : Java.Lang.Object
	{
		public static BitmapDescriptor FromBitmap(Bitmap image) => new BitmapDescriptor(image);

		public static BitmapDescriptor DefaultMarker() => new BitmapDescriptor(null);
	}

	public sealed partial class MarkerOptions : Java.Lang.Object
	{
		public LatLng Position { get; private set; }

		public string Title { get; private set; }

		public string Snippet { get; private set; }

		public BitmapDescriptor Icon { get; private set; }

		public bool Visible { get; private set; } = true;

		public MarkerOptions SetPosition(LatLng latlng)
		{
			Position = latlng;
			return this;
		}

		public MarkerOptions SetTitle(string title)
		{
			Title = title;
			return this;
		}

		public MarkerOptions SetSnippet(string snippet)
		{
			Snippet = snippet;
			return this;
		}

		public MarkerOptions SetIcon(BitmapDescriptor iconDescriptor)
		{
			Icon = iconDescriptor;
			return this;
		}
	}

	public sealed partial class Marker : Java.Lang.Object
	{
		readonly GoogleMap map;

		internal Marker(GoogleMap map, MarkerOptions options)
		{
			this.map = map;
			Position = options.Position;
			Title = options.Title;
			Snippet = options.Snippet;
			Icon = options.Icon;
			Visible = options.Visible;
		}

		public string Id { get; } = "m" + Guid.NewGuid().ToString("N");

		public LatLng Position { get; set; }

		public string Title { get; set; }

		public string Snippet { get; set; }

		public bool Visible { get; set; }

		public BitmapDescriptor Icon { get; private set; }

		public Java.Lang.Object Tag { get; set; }

		public void SetIcon(BitmapDescriptor iconDescriptor) => Icon = iconDescriptor;

		public void Remove() => map.RemoveMarker(this);
	}
}
