// Stand-in for Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer (the android-maps-utils binding):
// puts the clusters on the map, one marker per item for clusters under MinClusterSize, else one
// marker for the cluster, and remembers which marker stands for what.
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Com.Google.Maps.Android.Clustering.Algo;

namespace Com.Google.Maps.Android.Clustering.View
{
	public partial class DefaultClusterRenderer : Java.Lang.Object
	{
		static readonly int[] Buckets = { 10, 20, 50, 100, 200, 500, 1000 };

		readonly Context context;
		readonly GoogleMap map;
		readonly ClusterManager clusterManager;
		readonly Dictionary<Marker, ICluster> clusterMarkers = new Dictionary<Marker, ICluster>();
		readonly Dictionary<Marker, IClusterItem> itemMarkers = new Dictionary<Marker, IClusterItem>();

		public DefaultClusterRenderer(Context context, GoogleMap map, ClusterManager clusterManager)
		{
			this.context = context;
			this.map = map;
			this.clusterManager = clusterManager;
		}

		public int MinClusterSize { get; set; } = 4;

		// The bucket label each cluster marker was drawn with ("10+", or the size under 10).
		public IReadOnlyDictionary<Marker, string> ClusterLabels => clusterLabels;

		readonly Dictionary<Marker, string> clusterLabels = new Dictionary<Marker, string>();

		protected virtual void OnBeforeClusterItemRendered(Java.Lang.Object item, MarkerOptions markerOptions)
		{
		}

		/// <summary>
		/// Empty in this stub, so a cluster marker gets no icon; in android-maps-utils the default
		/// sets an icon drawn with the bucket label.
		/// </summary>
		protected virtual void OnBeforeClusterRendered(ICluster cluster, MarkerOptions markerOptions)
		{
		}

		protected virtual int GetBucket(ICluster cluster)
		{
			var size = cluster.Size;
			if (size <= Buckets[0])
				return size;
			for (var i = 0; i < Buckets.Length - 1; i++)
			{
				if (size < Buckets[i + 1])
					return Buckets[i];
			}
			return Buckets[Buckets.Length - 1];
		}

		/// <summary>
		/// Returns one fixed color for every cluster size in this stub; in android-maps-utils the
		/// color's hue changes with the size.
		/// </summary>
		protected virtual int GetColor(int clusterSize) => unchecked((int)0xFF0099CC);

		protected virtual bool ShouldRenderAsCluster(ICluster cluster) => cluster.Size >= MinClusterSize;

		/// <summary>
		/// In this stub every marker is removed and re-added at once, without animation;
		/// android-maps-utils renders in the background and animates the changes.
		/// </summary>
		internal void OnClustersChanged(IList<ICluster> clusters)
		{
			foreach (var marker in clusterMarkers.Keys.Concat(itemMarkers.Keys).ToList())
				marker.Remove();
			clusterMarkers.Clear();
			itemMarkers.Clear();
			clusterLabels.Clear();

			foreach (var cluster in clusters)
			{
				if (!ShouldRenderAsCluster(cluster))
				{
					foreach (var item in ((StaticCluster)cluster).Items)
					{
						var itemOptions = new MarkerOptions().SetPosition(item.Position).SetTitle(item.Title).SetSnippet(item.Snippet);
						OnBeforeClusterItemRendered((Java.Lang.Object)item, itemOptions);
						itemMarkers[map.AddMarker(itemOptions)] = item;
					}
					continue;
				}

				var options = new MarkerOptions().SetPosition(cluster.Position);
				OnBeforeClusterRendered(cluster, options);
				var marker = map.AddMarker(options);
				clusterMarkers[marker] = cluster;
				var bucket = GetBucket(cluster);
				clusterLabels[marker] = bucket < Buckets[0] ? bucket.ToString() : bucket + "+";
			}
		}

		// The marker drawn for an item on its own; null while the item is inside a cluster marker.
		public Marker GetMarker(IClusterItem clusterItem) => itemMarkers.FirstOrDefault(pair => pair.Value == clusterItem).Key;

		internal ICluster GetCluster(Marker marker) => marker != null && clusterMarkers.TryGetValue(marker, out var cluster) ? cluster : null;

		internal IClusterItem GetClusterItem(Marker marker) => marker != null && itemMarkers.TryGetValue(marker, out var item) ? item : null;
	}
}
