/*
 * Keeps a horizontal header aligned with a RecyclerView by scrolling the header by the same
 * horizontal delta on every scroll event; vertical movement is ignored.
 */
using Android.Support.V7.Widget;
using Android.Widget;

namespace NorviVio.Adapters.BrowseCollections
{
    public class BrowseCollectionsScrollListener : RecyclerView.OnScrollListener
	{
        private HorizontalScrollView headerScrollView;

        public BrowseCollectionsScrollListener(HorizontalScrollView hScrollView)
        {
            headerScrollView = hScrollView;
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
        }
        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            // The scroll is relative, so the two views stay aligned only if they start aligned.
            headerScrollView.ScrollBy(dx, 0);
        }
    }
}
