// Stand-in for Com.Google.Maps.Android.Clustering.ClusterManager (the android-maps-utils binding): holds the
// items, groups them with its algorithm at the map's zoom, has its renderer put them on the map and
// hands marker taps to the cluster or cluster item listener.
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Runtime;
using Com.Google.Maps.Android.Clustering.Algo;
using Com.Google.Maps.Android.Clustering.View;

namespace Com.Google.Maps.Android.Clustering
{
	public partial class ClusterManager : Java.Lang.Object, GoogleMap.IOnMarkerClickListener
	{
		readonly Context context;
		readonly GoogleMap map;
		NonHierarchicalDistanceBasedAlgorithm algorithm = new NonHierarchicalDistanceBasedAlgorithm();
		DefaultClusterRenderer renderer;
		IOnClusterClickListener clusterClickListener;
		IOnClusterItemClickListener clusterItemClickListener;

		public ClusterManager(Context context, GoogleMap map)
		{
			this.context = context;
			this.map = map;
			renderer = new DefaultClusterRenderer(context, map, this);
		}

		public DefaultClusterRenderer Renderer
		{
			get => renderer;
			set => renderer = value;
		}

		// A new algorithm takes over the items of the one it replaces.
		public NonHierarchicalDistanceBasedAlgorithm Algorithm
		{
			get => algorithm;
			set
			{
				foreach (var item in algorithm.Items)
					value.AddItem(item);
				algorithm = value;
			}
		}

		public void AddItem(IClusterItem item) => algorithm.AddItem(item);

		public void RemoveItem(IClusterItem item) => algorithm.RemoveItem(item);

		public void ClearItems() => algorithm.ClearItems();

		public void Cluster()
		{
			var clusters = algorithm.GetClusters(map.CameraPosition.Zoom);
			renderer.OnClustersChanged(clusters);
		}

		public void SetOnClusterClickListener(IOnClusterClickListener listener) => clusterClickListener = listener;

		public void SetOnClusterItemClickListener(IOnClusterItemClickListener listener) => clusterItemClickListener = listener;

		public bool OnMarkerClick(Marker marker)
		{
			var cluster = renderer.GetCluster(marker);
			if (cluster != null)
				return clusterClickListener?.OnClusterClick(cluster) ?? false;
			var item = renderer.GetClusterItem(marker);
			if (item != null)
				return clusterItemClickListener?.OnClusterItemClick((Java.Lang.Object)item) ?? false;
			return false;
		}

		public partial interface IOnClusterClickListener : IJavaObject
		{
			bool OnClusterClick(ICluster cluster);
		}

		public partial interface IOnClusterItemClickListener : IJavaObject
		{
			bool OnClusterItemClick(Java.Lang.Object item);
		}
	}
}
