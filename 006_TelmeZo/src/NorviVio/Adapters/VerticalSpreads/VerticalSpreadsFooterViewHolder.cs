/*
 * Binds the footer row of the vertical spreads list: the constructor finds the footer text and
 * sends a tap anywhere on the row to the touch listener. Setup then fills in the department text,
 * fully centred in landscape and only horizontally centred otherwise.
 */
using Orientation = Android.Content.Res.Orientation;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using NorviVio.Fragments.VerticalSpreads;

namespace NorviVio.Adapters.VerticalSpreads
{
    /// <summary>
    /// Last row of the vertical spreads list: a link to the welvalin department, which a tap
    /// opens through the touch listener.
    /// </summary>
    public class VerticalSpreadsFooterViewHolder : RecyclerView.ViewHolder
    {
        private readonly TextView footerTextView;
        private readonly ISpreadTouchListener spreadTouchListener;

        public VerticalSpreadsFooterViewHolder(View view, ISpreadTouchListener spreadTouchListener) : base(view)
        {
            footerTextView = view.FindViewById<TextView>(Resource.Id.IndividualVerticalSpreadsFooterText);
            this.spreadTouchListener = spreadTouchListener;
            // Attached once per holder, so rebinding a recycled holder adds no extra handler; a
            // null listener makes the tap do nothing.
            ItemView.Click += (sender, e) => this.spreadTouchListener?.WelvalinDepartmentSelected();
        }

        public void Setup(string welvalinDepartment, Orientation orientation)
        {
            footerTextView.Text = welvalinDepartment;
            footerTextView.Gravity = orientation == Orientation.Landscape ? GravityFlags.Center : GravityFlags.CenterHorizontal;
        }
    }
}
