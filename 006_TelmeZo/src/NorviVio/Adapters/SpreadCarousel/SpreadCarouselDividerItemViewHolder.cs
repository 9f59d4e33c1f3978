/*
 * Holds an inflated carousel divider view; it shows no item data, and the adapter never binds it.
 */
using Android.Support.V7.Widget;
using Android.Views;

namespace NorviVio.Adapters.SpreadCarousel
{
    public class SpreadCarouselDividerItemViewHolder : RecyclerView.ViewHolder
    {
        private View _view;
        public SpreadCarouselDividerItemViewHolder(View view) : base(view)
        {
            _view = view;
        }
    }
}
