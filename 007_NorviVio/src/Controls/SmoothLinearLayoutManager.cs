/*
 * Gives a RecyclerView layout manager smooth scrolls at a set speed. The constructor builds one
 * scroller, and each scroll request reuses it with only a new target position. The scroller asks
 * the layout manager which way the target lies. It turns the milliseconds-per-inch value into time
 * per pixel using the screen density.
 */
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;

namespace NorviVio.Controls
{
    public class SmoothLinearLayoutManager : LinearLayoutManager
    {
        private Context _context;
        private SmootherLinearSmoothScroller smoothScroller;

        /// <summary>
        /// Only the constructor reads this, so setting it later does not change the scroller
        /// already built.
        /// </summary>
        public float MilliSecondsPerInch { get; set; }

        public SmoothLinearLayoutManager(Context context, int orientation, bool reverseLayout, float speed = 150)
            : base(context, orientation, reverseLayout)
        {
            _context = context;
            MilliSecondsPerInch = speed;
            smoothScroller = new SmootherLinearSmoothScroller(_context, this, MilliSecondsPerInch);
        }

        public override void SmoothScrollToPosition(RecyclerView recyclerView, RecyclerView.State state, int position)
        {
            // The same scroller instance is reused, so each call only retargets it before
            // starting.
            smoothScroller.TargetPosition = position;
            StartSmoothScroll(smoothScroller);
        }

      
    }

    public class SmootherLinearSmoothScroller : LinearSmoothScroller
    {
        private LinearLayoutManager _layout;
        private float MILLISECONDS_PER_INCH = 210;

        public SmootherLinearSmoothScroller(Context context, LinearLayoutManager layout, float millisecondsPerInch)
            : base(context)
        {
            _layout = layout;
            MILLISECONDS_PER_INCH = millisecondsPerInch;
        }

        public override PointF ComputeScrollVectorForPosition(int targetPosition)
        {
            return _layout.ComputeScrollVectorForPosition(targetPosition);
        }

        protected override float CalculateSpeedPerPixel(DisplayMetrics displayMetrics)
        {
            // With 150 ms per inch at 480 dpi, each pixel takes 0.3125 ms; a smaller value scrolls
            // faster.
            return MILLISECONDS_PER_INCH / (int) displayMetrics.DensityDpi;
        }
    }
}
