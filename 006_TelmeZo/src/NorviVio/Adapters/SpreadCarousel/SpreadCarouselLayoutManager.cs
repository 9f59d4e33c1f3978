/*
 * Lays the carousel out horizontally without reversing it, and replaces the default smooth scroll
 * with a SpreadCarouselSmoothScroller.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Util;
using static Android.Support.V7.Widget.RecyclerView;

namespace NorviVio.Adapters.SpreadCarousel
{
    public class SpreadCarouselLayoutManager : LinearLayoutManager
    {
        private Context _context;
        public SpreadCarouselLayoutManager(Context context) : base(context, Horizontal, false)
        {
            _context = context;
        }

        public override void SmoothScrollToPosition(RecyclerView recyclerView, RecyclerView.State state, int position)
        {
            // A new scroller is built on each call; the recyclerView and state arguments are not
            // used.
            var smoothScroller = new SpreadCarouselSmoothScroller(_context);
            smoothScroller.TargetPosition = position;
            StartSmoothScroll(smoothScroller);
        }
    }
}
