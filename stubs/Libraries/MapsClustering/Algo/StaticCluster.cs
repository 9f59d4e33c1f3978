// Stand-in for Com.Google.Maps.Android.Clustering.Algo.StaticCluster (the android-maps-utils binding): a cluster at a fixed position holding the items grouped there.
using System.Collections.Generic;
using Android.Gms.Maps.Model;

namespace Com.Google.Maps.Android.Clustering.Algo
{
	public partial class StaticCluster : Java.Lang.Object, ICluster
	{
		readonly List<IClusterItem> items = new List<IClusterItem>();

		public StaticCluster(LatLng center)
		{
			Position = center;
		}

		public LatLng Position { get; }

		public int Size => items.Count;

		public IList<IClusterItem> Items => items;

		public bool Add(IClusterItem item)
		{
			if (items.Contains(item))
				return false;
			items.Add(item);
			return true;
		}

		public bool Remove(IClusterItem item) => items.Remove(item);
	}
}
