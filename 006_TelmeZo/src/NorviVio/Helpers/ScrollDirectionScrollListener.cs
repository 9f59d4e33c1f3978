using Android.Support.V7.Widget;
using NorviVio.Fragments.VerticalSpreads;

namespace NorviVio.Helpers
{
    /// <summary>
    /// Tells the listener when the list's scrolling turns up or down; scrolling on in the same
    /// direction tells it nothing more.
    /// </summary>
    public class ScrollDirectionScrollListener : RecyclerView.OnScrollListener
    {
        private readonly IScrollDirectionListener listener;
        private int lastDirection;

        public ScrollDirectionScrollListener(IScrollDirectionListener listener)
        {
            this.listener = listener;
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);

            if (dy == 0)
            {
                return;
            }

            var direction = dy > 0 ? 1 : -1;
            if (direction == lastDirection)
            {
                return;
            }

            lastDirection = direction;
            if (direction > 0)
            {
                listener?.ScrolledDown();
            }
            else
            {
                listener?.ScrolledUp();
            }
        }
    }
}
