using System;
using System.Threading;
using AndroidX.RecyclerView.Widget;
using NorviVio.Adapters.Common;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// Watches how far the search results list has been scrolled. Scrolling past the threshold
    /// distance raises ThresholdInEvent (on every scroll while past it), scrolling back above it
    /// raises ThresholdOutEvent, and a pause in scrolling as long as the elapse time raises
    /// TimeElapsedEvent. The time event comes from a timer thread.
    /// </summary>
    public class TimeElapsedRecyclerViewOnScrollListener : RecyclerView.OnScrollListener
    {
        private readonly SearchGridLayoutManager layoutManager;
        private readonly int elapseTimeInMilliseconds;
        private readonly int thresholdInPixels;
        private readonly Timer elapseTimer;
        private int scrolledDistance;
        private bool isPastThreshold;

        public event EventHandler ThresholdInEvent;
        public event EventHandler ThresholdOutEvent;
        public event EventHandler TimeElapsedEvent;

        public TimeElapsedRecyclerViewOnScrollListener(SearchGridLayoutManager layoutManager, int elapseTimeInMilliseconds, int thresholdInPixels)
        {
            this.layoutManager = layoutManager;
            this.elapseTimeInMilliseconds = elapseTimeInMilliseconds;
            this.thresholdInPixels = thresholdInPixels;
            elapseTimer = new Timer(_ => TimeElapsedEvent?.Invoke(this, EventArgs.Empty), null, Timeout.Infinite, Timeout.Infinite);
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);

            // Never below nothing, and back to nothing at the first row, so a reload of the list
            // does not leave a stale offset behind.
            scrolledDistance = layoutManager.FindFirstVisibleItemPosition() == 0 && dy <= 0 ? 0 : Math.Max(0, scrolledDistance + dy);

            if (scrolledDistance > thresholdInPixels)
            {
                isPastThreshold = true;
                ThresholdInEvent?.Invoke(this, EventArgs.Empty);
                // Each scroll restarts the wait; only a pause of the full time raises the event.
                elapseTimer.Change(elapseTimeInMilliseconds, Timeout.Infinite);
            }
            else if (isPastThreshold)
            {
                isPastThreshold = false;
                elapseTimer.Change(Timeout.Infinite, Timeout.Infinite);
                ThresholdOutEvent?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                elapseTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
