/*
 * Shows the braritra verification success layout, with no behaviour beyond what BaseFragment
 * provides.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using NorviVio.Activities.Start;

namespace NorviVio.Fragments.BrariTra
{
    public class SuccessFragment : BaseFragment
    {
        #region -- Layout ----
        protected override int LayoutResource => Resource.Layout.braritra_verify_success_layout;
        #endregion

        #region <constructor>
        public SuccessFragment()
        {
        }
        #endregion
    }
}
