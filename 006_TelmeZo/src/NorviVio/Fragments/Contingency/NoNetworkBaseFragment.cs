/*
 * Base class for the no-network screens, binding them to NoNetworkViewModel. Both lifecycle
 * overrides only defer to the base fragment, and LayoutResource is 0, so subclasses must supply
 * the real layout.
 */
using Android.OS;
using Android.Views;
using TelmeZo.ViewModels;

namespace NorviVio.Fragments.Contingency
{
    public class NoNetworkBaseFragment : BaseViewModelFragment<NoNetworkViewModel>
    {
        protected View view;

        protected override int LayoutResource => 0;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return base.OnCreateView(inflater, container, savedInstanceState);
        }
    }
}
