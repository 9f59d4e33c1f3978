// Stand-in for AndroidX.RecyclerView.Widget.DiffUtil (Xamarin.AndroidX.RecyclerView): works out the
// removals, insertions and changes that turn the old list into the new one (a longest common
// subsequence over AreItemsTheSame) and reports them to an adapter.
using System;
using System.Collections.Generic;

namespace AndroidX.RecyclerView.Widget
{
	public partial class DiffUtil : Java.Lang.Object
	{
		public static DiffResult CalculateDiff(Callback cb) => CalculateDiff(cb, true);

		public static DiffResult CalculateDiff(Callback cb, bool detectMoves)
		{
			var n = cb.OldListSize;
			var m = cb.NewListSize;
			var same = new bool[n + 1, m + 1];
			var lcs = new int[n + 1, m + 1];
			for (var i = 1; i <= n; i++)
			{
				for (var j = 1; j <= m; j++)
				{
					same[i, j] = cb.AreItemsTheSame(i - 1, j - 1);
					lcs[i, j] = same[i, j] ? lcs[i - 1, j - 1] + 1 : Math.Max(lcs[i - 1, j], lcs[i, j - 1]);
				}
			}
			// Walked from the ends of both lists, so each update's position is still right when it is
			// reported in this order.
			var updates = new List<(int Kind, int Position, int Count)>();
			int x = n, y = m;
			while (x > 0 || y > 0)
			{
				if (x > 0 && y > 0 && same[x, y] && lcs[x, y] == lcs[x - 1, y - 1] + 1)
				{
					if (!cb.AreContentsTheSame(x - 1, y - 1))
						updates.Add((DiffResult.Changed, x - 1, 1));
					x--;
					y--;
				}
				else if (x > 0 && (y == 0 || lcs[x - 1, y] >= lcs[x, y - 1]))
				{
					updates.Add((DiffResult.Removed, x - 1, 1));
					x--;
				}
				else
				{
					updates.Add((DiffResult.Inserted, x, 1));
					y--;
				}
			}
			return new DiffResult(updates);
		}

		public abstract partial class Callback : Java.Lang.Object
		{
			public abstract int OldListSize { get; }

			public abstract int NewListSize { get; }

			public abstract bool AreItemsTheSame(int oldItemPosition, int newItemPosition);

			public abstract bool AreContentsTheSame(int oldItemPosition, int newItemPosition);

			public virtual Java.Lang.Object GetChangePayload(int oldItemPosition, int newItemPosition) => null;
		}

		public partial class DiffResult : Java.Lang.Object
		{
			internal const int Changed = 0;
			internal const int Removed = 1;
			internal const int Inserted = 2;

			readonly List<(int Kind, int Position, int Count)> updates;

			internal DiffResult(List<(int Kind, int Position, int Count)> updates)
			{
				this.updates = updates;
			}

			public void DispatchUpdatesTo(RecyclerView.Adapter adapter)
			{
				foreach (var update in updates)
				{
					switch (update.Kind)
					{
						case Changed:
							adapter.NotifyItemRangeChanged(update.Position, update.Count);
							break;
						case Removed:
							adapter.NotifyItemRangeRemoved(update.Position, update.Count);
							break;
						case Inserted:
							adapter.NotifyItemRangeInserted(update.Position, update.Count);
							break;
					}
				}
			}
		}
	}
}
