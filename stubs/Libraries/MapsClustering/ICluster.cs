// Stand-in for Com.Google.Maps.Android.Clustering.ICluster and IClusterItem (the android-maps-utils binding): a group of markers and the item a marker is made for.
using Android.Gms.Maps.Model;
using Android.Runtime;

namespace Com.Google.Maps.Android.Clustering
{
	public partial interface ICluster : IJavaObject
	{
		LatLng Position { get; }

		int Size { get; }
	}

	public partial interface IClusterItem : IJavaObject
	{
		LatLng Position { get; }

		string Snippet { get; }

		string Title { get; }
	}
}
