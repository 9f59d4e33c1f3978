/*
 * A LinearLayoutManager whose smooth scrolls run at a configurable speed in milliseconds per inch,
 * defaulting to 150. One scroller instance is created up front and reused for every scroll.
 */
using Android.Content;
using AndroidX.RecyclerView.Widget;
using Android.Graphics;
using Android.Util;
using AndroidX.RecyclerView.Widget;

namespace TotalPlatformCommon.Android.Controls
{
    public class SmoothLinearLayoutManager : LinearLayoutManager
    {
        public float MilliSecondsPerInch { get; set; }
        private Context _context;
        private SmootherLinearSmoothScroller smoothScroller;
        public SmoothLinearLayoutManager(Context context, int orientation, bool reverseLayout, float speed = 150f) : base(context, orientation, reverseLayout)
        {
            _context = context;
            MilliSecondsPerInch = speed;
            // The speed is copied into the scroller here. Changing MilliSecondsPerInch later does
            // not change the scroller.
            smoothScroller = new SmootherLinearSmoothScroller(_context, this, MilliSecondsPerInch);
        }

        public override void SmoothScrollToPosition(RecyclerView recyclerView, RecyclerView.State state, int position)
        {
            // Each call retargets the same scroller instance before starting it.
            smoothScroller.TargetPosition = position;
            StartSmoothScroll(smoothScroller);
        }
    }
}
