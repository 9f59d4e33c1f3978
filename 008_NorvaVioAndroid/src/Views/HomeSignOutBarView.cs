/*
 * Binds the base sign-out bar to this app's layout and hands every injected service straight to
 * the base constructor. Initialize fills the inherited view fields from the layout before the base
 * initialization runs.
 */
using Android.Content;
using Android.Widget;
using TotalPlatformCommon.Android.Providers;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Android.Views;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.SupportProviders;

namespace NorvaVio.Android.Views
{
    public class HomeSignOutBarView : BaseHomeSignOutBarView
    {
        /// <summary>
        /// This layout must contain all five ids looked up in Initialize.
        /// </summary>
        protected override int LayoutResource => Resource.Layout.HomeSignoutBar;

        public HomeSignOutBarView(Context context, ITranslationProvider translationProvider,
            IClientSession clientSession, ISvgProvider svgProvider, IAndroidLabelStyleApplicator labelApplicator,
            IAndroidImageProvider imageProvider, IControlStyleProvider controlStyleProvider,
            IStringFormatProvider stringFormatProvider) : base(context, translationProvider, clientSession, svgProvider, labelApplicator, imageProvider, controlStyleProvider, stringFormatProvider)
        {

        }

        /// <summary>
        /// The fields are assigned before base.Initialize so that any use of them in the base finds
        /// the views rather than null. Reversing the order would leave them unset during that call.
        /// </summary>
        public override void Initialize()
        {
            homeSignoutLinkContainer = FindViewById<LinearLayout>(Resource.Id.HomeSignoutLinkContainer);
            homeSignoutLinkIcon = FindViewById<ImageView>(Resource.Id.HomeSignoutLinkIcon);
            homeSignoutUsersNameTextView = FindViewById<TextView>(Resource.Id.HomeSignoutUsersNameTextView);
            homeSignoutLinkParentContainer = FindViewById<LinearLayout>(Resource.Id.HomeSignoutLinkParentContainer);
            signoutTextView = FindViewById<TextView>(Resource.Id.HomeSignoutLinkText);

            base.Initialize();
        }
    }
}
