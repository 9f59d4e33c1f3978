/*
 * A LinearSmoothScroller whose speed is set in milliseconds per inch. It asks the given layout
 * manager for the scroll direction.
 */
using Android.Content;
using AndroidX.RecyclerView.Widget;
using Android.Graphics;
using Android.Util;
using AndroidX.RecyclerView.Widget;

namespace TotalPlatformCommon.Android.Controls
{
    public class SmootherLinearSmoothScroller : LinearSmoothScroller
    {
        LinearLayoutManager _layout;
        private float MILLISECONDS_PER_INCH = 210f;
        public SmootherLinearSmoothScroller(Context context, LinearLayoutManager layout, float millisecondsPerInch) : base(context)
        {
            _layout = layout;
            MILLISECONDS_PER_INCH = millisecondsPerInch;
        }

        public override PointF ComputeScrollVectorForPosition(int targetPosition)
        {
            return _layout.ComputeScrollVectorForPosition(targetPosition);
        }

        /// <summary>
        /// Milliseconds per pixel is the per-inch time divided by screen dpi. For example, 150 at
        /// 480 dpi gives 0.3125; larger values scroll slower.
        /// </summary>
        protected override float CalculateSpeedPerPixel(DisplayMetrics displayMetrics) => MILLISECONDS_PER_INCH / (int)displayMetrics.DensityDpi;
    }
}
