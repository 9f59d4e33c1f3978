using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;

namespace NorviVio.Helpers
{
    /// <summary>
    /// Spacing of the spreads grid: the same gap around every cell and between the columns, with
    /// the edge cells of a row as far from the sides as from each other.
    /// </summary>
    public class VerticalSpreadsGridDecorator : RecyclerView.ItemDecoration
    {
        private readonly int spacing;
        private readonly int columnCount;

        public VerticalSpreadsGridDecorator(int spacing, int columnCount)
        {
            this.spacing = spacing;
            this.columnCount = columnCount;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            var position = parent.GetChildAdapterPosition(view);
            var column = position % columnCount;

            // For three columns and a gap of 12: 12/4, 8/8 and 4/12 to the left and right, so every
            // gap is 12 wide.
            outRect.Left = spacing - column * spacing / columnCount;
            outRect.Right = (column + 1) * spacing / columnCount;
            outRect.Top = position < columnCount ? spacing : 0;
            outRect.Bottom = spacing;
        }
    }
}
