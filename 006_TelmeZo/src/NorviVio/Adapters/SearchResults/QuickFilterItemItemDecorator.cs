/*
 * Spaces quick filter items horizontally in a RecyclerView.
 */
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using static Android.Support.V7.Widget.RecyclerView;

namespace NorviVio.Adapters.SearchResults
{
    public class QuickFilterItemItemDecorator : ItemDecoration
    {
        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state)
        {

            if (parent.GetChildAdapterPosition(view) == 0)
            {
                outRect.Left = 12;
            }

            // Every item gets 12 px on its right and only the first also gets 12 px on its left,
            // so three items lay out evenly as 12|A|12|B|12|C|12.
            outRect.Right = 12;
        }
    }
}
