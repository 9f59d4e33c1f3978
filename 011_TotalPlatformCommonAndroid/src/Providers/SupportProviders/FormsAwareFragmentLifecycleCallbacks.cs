/*
 * Lifecycle callback that, whenever a fragment detaches, first asks the fragment provider to clean
 * up its Forms page, then runs base handling.
 */
using AndroidX.Fragment.App;
using TotalPlatformCommon.Android.Providers.SupportProviders.Interfaces;

namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    public class FormsAwareFragmentLifecycleCallbacks : FragmentManager.FragmentLifecycleCallbacks
    {
        private readonly IFragmentProvider _fragmentProvider;

        public FormsAwareFragmentLifecycleCallbacks(IFragmentProvider fragmentProvider)
        {
            _fragmentProvider = fragmentProvider;
        }

        public override void OnFragmentDetached(FragmentManager fragmentManager, Fragment fragment)
        {
            _fragmentProvider.CleanUpFormsPageFragment(fragment);
            base.OnFragmentDetached(fragmentManager, fragment);
        }
    }
}
