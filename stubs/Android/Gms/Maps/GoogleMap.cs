// Stand-in for Android.Gms.Maps GoogleMap, UiSettings, CameraUpdate and CameraUpdateFactory
// (Xamarin.GooglePlayServices.Maps): a map that keeps its camera, type, settings, markers and listeners;
// moving the camera tells the camera listeners (nothing is drawn).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Gms.Maps.Model;
using Android.Runtime;

namespace Android.Gms.Maps
{
	public sealed partial class GoogleMap : Java.Lang.Object
	{
		public const int MapTypeNone = 0;
		public const int MapTypeNormal = 1;
		public const int MapTypeSatellite = 2;
		public const int MapTypeTerrain = 3;
		public const int MapTypeHybrid = 4;

		readonly List<Marker> markers = new List<Marker>();
		IOnMarkerClickListener markerClickListener;
		IOnCameraMoveListener cameraMoveListener;
		IOnCameraChangeListener cameraChangeListener;

		internal GoogleMap()
		{
		}

		public int MapType { get; set; } = MapTypeNormal;

		public bool MyLocationEnabled { get; set; }

		public UiSettings UiSettings { get; } = new UiSettings();

		public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2f, 0f, 0f);

		public IReadOnlyList<Marker> Markers => markers;

		public Marker AddMarker(MarkerOptions options)
		{
			var marker = new Marker(this, options);
			markers.Add(marker);
			return marker;
		}

		internal void RemoveMarker(Marker marker) => markers.Remove(marker);

		public void Clear() => markers.Clear();

		public void SetOnMarkerClickListener(IOnMarkerClickListener listener) => markerClickListener = listener;

		public void SetOnCameraMoveListener(IOnCameraMoveListener listener) => cameraMoveListener = listener;

		public void SetOnCameraChangeListener(IOnCameraChangeListener listener) => cameraChangeListener = listener;

		// A tap on a marker: the listener may handle it, as on a device.
		public bool ClickMarker(Marker marker) => markerClickListener?.OnMarkerClick(marker) ?? false;

		public void MoveCamera(CameraUpdate update)
		{
			CameraPosition = update.Apply(CameraPosition);
			cameraMoveListener?.OnCameraMove();
			cameraChangeListener?.OnCameraChange(CameraPosition);
		}

		public void AnimateCamera(CameraUpdate update) => AnimateCamera(update, 0, null);

		/// <summary>
		/// The duration is ignored: the camera jumps at once and OnFinish runs before this returns,
		/// where the library animates over time and calls back later.
		/// </summary>
		public void AnimateCamera(CameraUpdate update, int durationMs, ICancelableCallback callback)
		{
			MoveCamera(update);
			callback?.OnFinish();
		}

		public partial interface IOnMarkerClickListener : IJavaObject
		{
			bool OnMarkerClick(Marker marker);
		}

		public partial interface IOnCameraMoveListener : IJavaObject
		{
			void OnCameraMove();
		}

		public partial interface IOnCameraChangeListener : IJavaObject
		{
			void OnCameraChange(CameraPosition position);
		}

		public partial interface ICancelableCallback : IJavaObject
		{
			void OnCancel();

			void OnFinish();
		}
	}

	public sealed partial class UiSettings : Java.Lang.Object
	{
		public bool MyLocationButtonEnabled { get; set; } = true;

		public bool ZoomControlsEnabled { get; set; }
	}

	public sealed partial class CameraUpdate : Java.Lang.Object
	{
		readonly Func<CameraPosition, CameraPosition> apply;

		internal CameraUpdate(Func<CameraPosition, CameraPosition> apply)
		{
			this.apply = apply;
		}

		internal CameraPosition Apply(CameraPosition current) => apply(current);
	}

	public sealed partial class CameraUpdateFactory : Java.Lang.Object
	{
		public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom)
		{
			return new CameraUpdate(c => new CameraPosition(latLng, Math.Max(2f, Math.Min(21f, zoom)), c.Tilt, c.Bearing));
		}

		// The zoom at which the bounds fit a 256-pixel world tile less the padding on each side.
		public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding)
		{
			return new CameraUpdate(c =>
			{
				var lngSpan = Math.Max(bounds.Northeast.Longitude - bounds.Southwest.Longitude, 1e-6);
				var latSpan = Math.Max(bounds.Northeast.Latitude - bounds.Southwest.Latitude, 1e-6);
				// The padding is divided by 4 before it is taken from the 256-pixel tile, and no
				// view size is used; the library fits the bounds to the map view's real size in
				// pixels.
				var usable = Math.Max(1.0, 256.0 - 2.0 * padding / 4.0);
				var zoom = Math.Log(usable / 256.0 * 360.0 / Math.Max(lngSpan, latSpan * 2), 2);
				return new CameraPosition(bounds.Center, (float)Math.Max(2.0, Math.Min(21.0, zoom)), c.Tilt, c.Bearing);
			});
		}
	}

	public partial interface IOnMapReadyCallback : IJavaObject
	{
		void OnMapReady(GoogleMap googleMap);
	}
}
