using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;

namespace NorviVio.Helpers
{
    /// <summary>
    /// Spacing of the spreads list: the first spread sits the first-item spacing below the top,
    /// every later one the item spacing below the one before.
    /// </summary>
    public class VerticalSpreadsLinearDecorator : RecyclerView.ItemDecoration
    {
        private readonly int firstItemSpacing;
        private readonly int itemSpacing;

        public VerticalSpreadsLinearDecorator(int firstItemSpacing, int itemSpacing)
        {
            this.firstItemSpacing = firstItemSpacing;
            this.itemSpacing = itemSpacing;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            var position = parent.GetChildAdapterPosition(view);
            outRect.Top = position == 0 ? firstItemSpacing : itemSpacing;
        }
    }
}
