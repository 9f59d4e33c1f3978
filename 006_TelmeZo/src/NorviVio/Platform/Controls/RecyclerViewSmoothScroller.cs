using Android.App;
using AndroidX.RecyclerView.Widget;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// Smooth scroller that stops with the target row at the top of the list rather than just in
    /// view.
    /// </summary>
    public class RecyclerViewSmoothScroller : LinearSmoothScroller
    {
        public RecyclerViewSmoothScroller(Activity activity) : base(activity)
        {
        }

        protected override int VerticalSnapPreference => SnapToStart;
    }
}
