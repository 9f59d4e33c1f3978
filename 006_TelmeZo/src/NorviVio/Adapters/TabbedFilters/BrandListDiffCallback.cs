/*
 * Tells DiffUtil how two filter option lists differ. Rows match by Name, and matched rows count as
 * unchanged when their Selected values are equal, so toggling one option rebinds only that row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidX.RecyclerView.Widget;
using TotalPlatformCommon.Shared.Models;

namespace NorviVio.Adapters.TabbedFilters
{
    public class BrandListDiffCallback : DiffUtil.Callback
    {
        private List<FilterOption> oldList;
        private List<FilterOption> newList;

        public BrandListDiffCallback(List<FilterOption> oldList, List<FilterOption> newList)
        {
            this.oldList = oldList;
            this.newList = newList;
        }

        public override int NewListSize => newList.Count;

        public override int OldListSize => oldList.Count;

        public override bool AreItemsTheSame(int oldItemPosition, int newItemPosition)
        {
            // ElementAtOrDefault with ?. turns out-of-range positions into null, so they are
            // compared instead of throwing.
            return oldList.ElementAtOrDefault(oldItemPosition)?.Name == newList.ElementAtOrDefault(newItemPosition)?.Name;
        }

        public override bool AreContentsTheSame(int oldItemPosition, int newItemPosition)
        {
            // A leading SearchBar row whose Value went from non-empty to empty is reported as
            // changed, so its holder is rebound even though Selected may be equal.
            if (oldItemPosition == 0 && newItemPosition == 0)
            {
                if (oldList.FirstOrDefault()?.Name == "SearchBar")
                {
                    if (String.IsNullOrEmpty(newList.FirstOrDefault()?.Value) && !string.IsNullOrEmpty(oldList.First().Value))
                    {
                        return false;
                    }
                }
            }

            return oldList.ElementAtOrDefault(oldItemPosition)?.Selected == newList.ElementAtOrDefault(newItemPosition)?.Selected;
        }
    }
}
