/*
 * Slides QuickLinksContainer up by the list's scroll offset, so it moves with the content until
 * the offset passes orginalHeight.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace NorviVio.Platform.Infrastructure
{
    public class QuickFilterOnScrollListener : RecyclerView.OnScrollListener
    {
        public LinearLayout QuickLinksContainer;
        public int orginalHeight;

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);

            //Get current scroll
            var scrollY = recyclerView.ComputeVerticalScrollOffset();

            // Past orginalHeight the container keeps its last translation. With orginalHeight 120,
            // an offset of 50 gives -50.
            if (scrollY <= orginalHeight)
            {
                QuickLinksContainer.TranslationY = -scrollY;
            }
        }
    }
}
