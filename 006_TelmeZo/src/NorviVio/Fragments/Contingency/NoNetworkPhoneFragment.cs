/*
 * Shows the full-screen phone layout for the offline state. On each creation it hides primary
 * navigation, marks the fragment full-screen and sends an app_error Firebase event with error_type
 * app_offline. The inflated view is kept in the inherited view field.
 */
using Android.OS;
using Android.Views;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers.Interfaces;

namespace NorviVio.Fragments.Contingency
{
    public class NoNetworkPhoneFragment : NoNetworkBaseFragment
    {
        protected override int LayoutResource => Resource.Layout.nonetwork_main_phone_portrait;

        public override void OnCreate(Bundle savedInstanceState)
        {
            var analyticsService = IoCContainer.Current.Resolve<IAnalyticsService>();

            base.OnCreate(savedInstanceState);
            IsFullScreen = true;
            analyticsService.SendEventToFirebase("app_error", "error_type", "app_offline");
            HidePrimaryNavigation = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = base.OnCreateView(inflater, container, savedInstanceState);
            
            return view;
        }
    }
}
