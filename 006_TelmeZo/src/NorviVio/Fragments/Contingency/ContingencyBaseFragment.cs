/*
 * Shared base for contingency screens. It switches the ContingencyViewModel into contingency mode
 * once the fragment is created, and tags an analytics event each time its view is built.
 * Subclasses supply the real layout through LayoutResource.
 */
using Android.OS;
using Android.Views;
using TelmeZo.ViewModels;

namespace NorviVio.Fragments.Contingency
{
    public class ContingencyBaseFragment : BaseViewModelFragment<ContingencyViewModel>
    {
        protected View view;

        protected override int LayoutResource => 0;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ViewModel.ContingencyMode = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = base.OnCreateView(inflater, container, savedInstanceState);
            TelmeZo.Analytics.TagEvent("Encountered Contingency Mode");

            return rootView;
        }
    }
}
