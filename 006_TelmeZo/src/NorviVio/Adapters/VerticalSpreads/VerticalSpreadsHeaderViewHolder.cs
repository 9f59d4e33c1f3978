/*
 * Binds the story name into a list row and hides the whole row in grid view, so one adapter
 * position serves both layouts.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using NorviVio.Fragments.VerticalSpreads;

namespace NorviVio.Adapters.VerticalSpreads
{
    /// <summary>
    /// Story header row of the vertical spreads list; it is shown in list view only.
    /// </summary>
    public class VerticalSpreadsHeaderViewHolder : RecyclerView.ViewHolder
    {
        private readonly TextView headerTextView;
        private readonly ISpreadTouchListener spreadTouchListener;

        public VerticalSpreadsHeaderViewHolder(View view, ISpreadTouchListener spreadTouchListener) : base(view)
        {
            // The header text view is looked up once here and reused each time this recycled row
            // is bound again.
            headerTextView = view.FindViewById<TextView>(Resource.Id.IndividualVerticalSpreadsHeaderText);
            this.spreadTouchListener = spreadTouchListener;
        }

        public void Setup(string storyName, bool isGridview)
        {
            headerTextView.Text = storyName;
            // Gone rather than Invisible, so in grid view the row takes no space and leaves no
            // blank gap above the spreads.
            ItemView.Visibility = isGridview ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
