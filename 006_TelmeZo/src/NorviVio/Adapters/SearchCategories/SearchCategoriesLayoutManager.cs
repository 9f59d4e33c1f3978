/*
 * Grid layout manager that sets its column count from a target cell height. At layout time the
 * usable width, or the height when horizontal, is divided by that cell height. Both constructors
 * start with one span and use 60dp in place of a non-positive cell height. The count is only
 * recomputed after the cell height changes.
 */
using System;
using Android.Content;
using Android.Util;
using AndroidX.RecyclerView.Widget;

namespace NorviVio.Adapters.SearchCategories
{
    public class SearchCategoriesLayoutManager : GridLayoutManager
    {
        private int cellHeight;

        /// <summary>
        /// Starts true so that the first layout pass computes a span count.
        /// </summary>
        private bool cellHeightChanged = true;

        public SearchCategoriesLayoutManager(Context context, int cellHeightPassedIn) : base(context, 1)
        {
            SetCellHeightToWorkOutColumnWidth(CheckCellHeightPassedIn(context, cellHeightPassedIn));
        }

        public SearchCategoriesLayoutManager(Context context, int cellHeightPassedIn, int orientation,
            bool reverseLayout) : base(context, 1, orientation, reverseLayout)
        {
            SetCellHeightToWorkOutColumnWidth(CheckCellHeightPassedIn(context, cellHeightPassedIn));
        }

        public void SetCellHeightToWorkOutColumnWidth(int cellHeightPassedIn)
        {
            // Non-positive or unchanged heights are ignored, so they never trigger a recount.
            if (cellHeightPassedIn > 0 && cellHeightPassedIn != cellHeight)
            {
                cellHeight = cellHeightPassedIn;
                cellHeightChanged = true;
            }
        }

        private int CheckCellHeightPassedIn(Context context, int cellHeightPassedIn)
        {
            // 60dp is converted to pixels for the current screen, for example 120 at a density of
            // 2.
            if (cellHeightPassedIn <= 0)
                cellHeightPassedIn =
                    (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, 60, context.Resources.DisplayMetrics);
            return cellHeightPassedIn;
        }

        public override void OnLayoutChildren(RecyclerView.Recycler recycler, RecyclerView.State state)
        {
            if (cellHeightChanged && cellHeight > 0)
            {
                var totalSpace = 0;
                if (Orientation == Vertical)
                    totalSpace = Width - PaddingRight - PaddingLeft;
                else
                    totalSpace = Height - PaddingTop - PaddingBottom;

                // Example: 1080 px of space and a 120 px cell give 9 spans; space smaller than one
                // cell gives 0, which is raised to 1.
                var spanCount = Math.Max(1, totalSpace / cellHeight);
                SpanCount = spanCount;
                cellHeightChanged = false;
            }

            base.OnLayoutChildren(recycler, state);
        }
    }
}
