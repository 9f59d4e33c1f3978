using Android.Views;
using Android.Widget;
using AndroidX.CoordinatorLayout.Widget;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// Behaviour of the search results container: while the list scrolls down, the bottom quick
    /// filters bar slides out of sight and the back-to-top button drops into its place; scrolling up
    /// brings both back.
    /// </summary>
    public class SearchResultsBackToTopScrollingViewBehaviour : CoordinatorLayout.Behavior
    {
        private const int SlideDuration = 200;
        /// <summary>
        /// ViewCompat.ScrollAxisVertical.
        /// </summary>
        private const int ScrollAxisVertical = 2;

        private ImageButton backToTopButton;
        private LinearLayout bottomQuickFilters;
        private bool quickFiltersHidden;

        public void SetLayout(ImageButton backToTopButton)
        {
            this.backToTopButton = backToTopButton;
        }

        public void SetLayoutOfBottomQuickFilters(LinearLayout bottomQuickFilters)
        {
            this.bottomQuickFilters = bottomQuickFilters;
        }

        public override bool OnStartNestedScroll(CoordinatorLayout coordinatorLayout, Java.Lang.Object child, View directTargetChild, View target, int axes, int type)
        {
            // Only vertical scrolling moves the bars.
            return (axes & ScrollAxisVertical) != 0;
        }

        public override void OnNestedScroll(CoordinatorLayout coordinatorLayout, Java.Lang.Object child, View target, int dxConsumed, int dyConsumed, int dxUnconsumed, int dyUnconsumed, int type, int[] consumed)
        {
            base.OnNestedScroll(coordinatorLayout, child, target, dxConsumed, dyConsumed, dxUnconsumed, dyUnconsumed, type, consumed);

            if (dyConsumed > 0 && !quickFiltersHidden)
            {
                quickFiltersHidden = true;
                Slide(bottomQuickFilters?.Height ?? 0);
            }
            else if (dyConsumed < 0 && quickFiltersHidden)
            {
                quickFiltersHidden = false;
                Slide(0);
            }
        }

        private void Slide(float translationY)
        {
            bottomQuickFilters?.Animate().TranslationY(translationY).SetDuration(SlideDuration);
            backToTopButton?.Animate().TranslationY(translationY).SetDuration(SlideDuration);
        }
    }
}
