/*
 * Shifts LinearContainer down by the list's scroll offset, capped at QuickLinksContainer's height;
 * near the list's end, it shifts by the distance still left to scroll. The logic lives in
 * TrayUpdate so it can also be called directly. Both properties must be set first.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace NorviVio.Platform.Infrastructure
{
    public class QuickFilterTrayOnScrollListener : RecyclerView.OnScrollListener
    {
        public LinearLayout LinearContainer { get; set; }
        public RecyclerView QuickLinksContainer { get; set; }
        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);

            //Get current scroll
            TrayUpdate(recyclerView);
        }
        public void TrayUpdate(RecyclerView searchResultsContainer)
        {
            var verticalScrollRange = searchResultsContainer.ComputeVerticalScrollRange();
            var scrollY = searchResultsContainer.ComputeVerticalScrollOffset();
            // Example with a height of 100: an offset of 40 gives 40, a mid-list offset gives 100,
            // and 30 pixels left to scroll gives 30.
            if(scrollY < QuickLinksContainer.Height)
            {
                LinearContainer.TranslationY = scrollY;
            }
            else if(verticalScrollRange - (scrollY + searchResultsContainer.ComputeVerticalScrollExtent()) < QuickLinksContainer.Height)
            {
                LinearContainer.TranslationY = verticalScrollRange - (scrollY + searchResultsContainer.ComputeVerticalScrollExtent());
            }
            else
            {
                LinearContainer.TranslationY = QuickLinksContainer.Height;
            }
        }

        private int GetMarginBottom()
        {
            var view = QuickLinksContainer;
            // Requires MarginLayoutParams; any other layout params type throws
            // InvalidCastException.
            return ((ViewGroup.MarginLayoutParams)view.LayoutParameters).BottomMargin;
        }
    }
}
