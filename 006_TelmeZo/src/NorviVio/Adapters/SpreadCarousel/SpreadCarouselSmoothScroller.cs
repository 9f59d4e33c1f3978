/*
 * Scrolls the carousel until the target item lines up with the start edge, taking a fixed 110 ms
 * whatever the distance.
 */
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Util;

namespace NorviVio.Adapters.SpreadCarousel
{
    public class SpreadCarouselSmoothScroller : LinearSmoothScroller
    {
        public SpreadCarouselSmoothScroller(Context context) : base(context)
        {
        }

        public override PointF ComputeScrollVectorForPosition(int targetPosition)
        {
            // Asks the layout manager for the scroll direction, which requires that manager to be
            // a LinearLayoutManager for this cast.
            return ((LinearLayoutManager)LayoutManager).ComputeScrollVectorForPosition(targetPosition);
        }

        protected override int HorizontalSnapPreference => SnapToStart;

        protected override int CalculateTimeForScrolling(int dx)
        {
            return 110;
        }
    }
}
