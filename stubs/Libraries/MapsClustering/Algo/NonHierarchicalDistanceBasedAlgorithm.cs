// Stand-in for Com.Google.Maps.Android.Clustering.Algo.NonHierarchicalDistanceBasedAlgorithm (the android-maps-utils binding):
// groups the items that lie within a square of MaxDistanceBetweenClusteredItems (in 256 px world
// tiles at the zoom) around an item not yet taken, each item going to the nearest such centre.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Gms.Maps.Model;

namespace Com.Google.Maps.Android.Clustering.Algo
{
	public partial class NonHierarchicalDistanceBasedAlgorithm : Java.Lang.Object
	{
		const double WorldWidth = 1;

		readonly List<IClusterItem> items = new List<IClusterItem>();

		public int MaxDistanceBetweenClusteredItems { get; set; } = 100;

		public IReadOnlyList<IClusterItem> Items => items;

		public void AddItem(IClusterItem item)
		{
			lock (items)
			{
				if (!items.Contains(item))
					items.Add(item);
			}
		}

		public void RemoveItem(IClusterItem item)
		{
			lock (items)
			{
				items.Remove(item);
			}
		}

		public void ClearItems()
		{
			lock (items)
			{
				items.Clear();
			}
		}

		public IList<ICluster> GetClusters(float zoom)
		{
			var discreteZoom = (int)zoom;
			var zoomSpecificSpan = MaxDistanceBetweenClusteredItems / Math.Pow(2, discreteZoom) / 256;
			var results = new List<ICluster>();
			var visited = new HashSet<IClusterItem>();
			var distanceToCluster = new Dictionary<IClusterItem, double>();
			var itemToCluster = new Dictionary<IClusterItem, StaticCluster>();
			List<IClusterItem> snapshot;
			lock (items)
			{
				snapshot = items.ToList();
			}
			var points = snapshot.ToDictionary(item => item, item => ToPoint(item.Position));

			foreach (var candidate in snapshot)
			{
				if (visited.Contains(candidate))
					continue;

				var centre = points[candidate];
				// This stub scans every item for each candidate, whereas the library finds them by
				// searching a point quadtree over the same square.
				var clusterItems = snapshot.Where(item =>
					Math.Abs(points[item].X - centre.X) <= zoomSpecificSpan / 2 &&
					Math.Abs(points[item].Y - centre.Y) <= zoomSpecificSpan / 2).ToList();

				if (clusterItems.Count == 1)
				{
					var single = new StaticCluster(candidate.Position);
					single.Add(candidate);
					results.Add(single);
					visited.Add(candidate);
					distanceToCluster[candidate] = 0d;
					continue;
				}

				var cluster = new StaticCluster(candidate.Position);
				results.Add(cluster);

				foreach (var clusterItem in clusterItems)
				{
					var distance = DistanceSquared(points[clusterItem], centre);
					if (distanceToCluster.TryGetValue(clusterItem, out var existingDistance))
					{
						// Already in a cluster whose centre is nearer: it stays there.
						if (existingDistance < distance)
							continue;
						itemToCluster[clusterItem].Remove(clusterItem);
					}
					distanceToCluster[clusterItem] = distance;
					cluster.Add(clusterItem);
					itemToCluster[clusterItem] = cluster;
				}
				visited.UnionWith(clusterItems);
			}

			return results.Where(c => c.Size > 0).ToList();
		}

		static double DistanceSquared(Point a, Point b) => (a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y);

		// Spherical Mercator projection onto a world of width 1.
		static Point ToPoint(LatLng latLng)
		{
			var x = latLng.Longitude / 360 + .5;
			var siny = Math.Sin(latLng.Latitude * Math.PI / 180);
			siny = Math.Max(-0.9999, Math.Min(0.9999, siny));
			var y = 0.5 * Math.Log((1 + siny) / (1 - siny)) / -(2 * Math.PI) + .5;
			return new Point(x * WorldWidth, y * WorldWidth);
		}

		readonly struct Point
		{
			public Point(double x, double y)
			{
				X = x;
				Y = y;
			}

			public double X { get; }

			public double Y { get; }
		}
	}
}
