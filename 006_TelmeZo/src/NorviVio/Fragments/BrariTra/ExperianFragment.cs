/*
 * Shows the outcome of the braritra identity check held in
 * ViewModel.ExperianRes.ExperianResponse.AuthResult. When the check is authenticated on a new-user
 * journey, it shows a welcome page with a tick. When it is authenticated on any other journey, it
 * goes straight to ContinueCTAPressed, which calls ViewModel.ConfirmationAction. When it is not
 * authenticated, it shows the "Almost There" alert and hides the third text and the Skip link. The
 * Continue link publishes InitiateBrariTraMessage, confirms, or closes the braritra screens,
 * depending on the same journey flag and result. Skip refreshes the application cookies and the
 * braritra button before closing.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using NorviVio.Activities.Start;
using NorviVio.Adapters;
using NorviVio.Helpers;
using NorviVio.Platform.Enumerations;
using TelmeZo.Enumerations.Braritra;
using TelmeZo.Infrastructure;
using TelmeZo.Messages.Braritra;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using TelmeZo.ViewModels.Braritra;
namespace NorviVio.Fragments.BrariTra
{
    public class ExperianFragment : BaseBrariTraViewModelFragment<ExperianViewModel>
    {

        #region -- UI ----
        ImageView iconImageView;
        TextView pageTitleTextView, textView1, textView2, textView3, continueTextView, skipTextView;
        View divider;
        #endregion

        #region -- Data ----
        /// <summary>
        /// This is set only on the not-authenticated path, to AlmostThere; otherwise it keeps its
        /// default value.
        /// </summary>
        public BrariTraExperianState experianState;
        #endregion

        #region -- Layout ----
        protected override int LayoutResource => Resource.Layout.braritra_experian_page_success;

        #endregion

        #region <constructor>
        public ExperianFragment()
        {

        }
        #endregion
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // ParentAc is null if the host is not a StartPhoneActivity, so the later navigation
            // calls use the null-conditional operator.
            ParentAc = Activity as StartPhoneActivity;
            FindViewsById(view);
            SetUpUI();
            TextViewHelpers.SetCustomFontforSubString(skipTextView, "**", new FontPropertiesObject() { Text = "**Skip**", Underline = true });
            // Both links use the fragment as their click listener, so their clicks arrive in
            // HandleOnClick, which switches on the view id.
            continueTextView.SetOnClickListener(this);
            skipTextView.SetOnClickListener(this);
            return view;
        }

        public void FindViewsById(View view)
        {
            iconImageView = view.FindViewById<ImageView>(Resource.Id.stateIconImage);
            pageTitleTextView = view.FindViewById<TextView>(Resource.Id.headerText);
            textView1 = view.FindViewById<TextView>(Resource.Id.contentTextLabel1);
            divider = view.FindViewById(Resource.Id.divider2);
            textView2 = view.FindViewById<TextView>(Resource.Id.contentTextLabel2);
            textView3 = view.FindViewById<TextView>(Resource.Id.contentTextLabel3);
            continueTextView = view.FindViewById<TextView>(Resource.Id.continueCTAText);
            skipTextView = view.FindViewById<TextView>(Resource.Id.skipCTAText);
        }

        private void SetUpUI()
        {
            // ExperianRes and its ExperianResponse must already be set when the view is created,
            // because they are read here without null checks.
            if (ViewModel.ExperianRes.ExperianResponse.AuthResult == AuthenticationResult.Authenticated)
            {

                if (ClientSession.Current.NewUserJourney == true)
                {
                    SetTitleText("Welcome To Braritra");
                    iconImageView.SetImageResource(Resource.Drawable.icon_braritra_tick);
                    ToggleViewVisibilities(ViewStates.Visible, AuthenticationResult.Authenticated);
                }
                else
                {
                    // Trace: when AuthResult is Authenticated and NewUserJourney is not true,
                    // ContinueCTAPressed skips its first branch and calls
                    // ViewModel.ConfirmationAction, so no welcome page is shown.
                    ContinueCTAPressed();
                }

            }
            else
            {
                // The failed check reuses the success layout, replacing the icon and texts and
                // changing the toolbar back button.
                experianState = BrariTraExperianState.AlmostThere;
                SetTitleText("Identity Check");
                UpdateBack(BackButtonState.Back);
                iconImageView.SetImageResource(Resource.Drawable.icon_braritra_alert);
                pageTitleTextView.Text = "Almost There…";
                textView1.Text = "We will need to complete some additional security checks. Please place an order online or using the Welvalin app so that we can activate your braritra card.";
                textView2.Text = "We may contact you to confirm a few details once you have placed your order. Simply click the link below to continue.";
                continueTextView.Text = "SHOP IN APP";
                ToggleViewVisibilities(ViewStates.Visible, AuthenticationResult.NotAuthenticated);
            }
        }

        void ContinueCTAPressed()
        {
            // The flag is cleared before publishing, so a second press falls through to the
            // authentication checks instead of publishing the sign-in message again.
            if (ClientSession.Current.NewUserJourney == true)
            {
                ClientSession.Current.NewUserJourney = false;
                MessageHub.Current.PublishAsync(new InitiateBrariTraMessage()
                {
                    TargetURL = "secure/account/myaccount/braritra/signin",
                   ExistingNPCustomer = true
                });
            } else if (ViewModel.ExperianRes.ExperianResponse.AuthResult == AuthenticationResult.Authenticated)
            {
                ViewModel.ConfirmationAction();
            }
            else
            {
                (ParentAc as StartPhoneActivity)?.PopBraritraFragments();
            }



        }

        protected override void HandleOnClick(View v)
        {
            switch (v.Id)
            {
                case Resource.Id.continueCTAText:
                   ContinueCTAPressed();
                    break;

                // Any id other than Continue or Skip goes to the base class handler.
                case Resource.Id.skipCTAText:
                    // Skipping updates the application cookies and the braritra button first, then
                    // closes the braritra screens.
                    UpdateApplicationCookies();
                    (ParentAc as StartPhoneActivity)?.PopBraritraFragments();
                    break;
                default:
                    base.HandleOnClick(v);
                    break;
            }
        }

        /// <summary>
        /// The toolbar back icon closes all the braritra screens at once instead of going back one
        /// step.
        /// </summary>
        protected override void LeftToolBarIcon_Click()
        {
            (ParentAc as StartPhoneActivity)?.PopBraritraFragments();

        }

        private void UpdateApplicationCookies()
        {
            ClientSession.Current?.UpdateApplicationCookies(false);
            (ParentAc as StartPhoneActivity)?.UpdateBrariTraButtonVisibility();
        }

        /// <summary>
        /// The first six views always follow viewState. The third text and Skip follow it too,
        /// except when the page is visible and not authenticated. For example, (Visible,
        /// Authenticated) shows everything, (Visible, NotAuthenticated) hides the third text and
        /// Skip, and (Gone, any) hides all of them.
        /// </summary>
        public void ToggleViewVisibilities(ViewStates viewState, AuthenticationResult authenticationResult)
        {
            iconImageView.Visibility = viewState;
            pageTitleTextView.Visibility = viewState;
            textView1.Visibility = viewState;
            divider.Visibility = viewState;
            textView2.Visibility = viewState;
            continueTextView.Visibility = viewState;
           
            if (viewState == ViewStates.Visible && authenticationResult != AuthenticationResult.Authenticated)
            {
                textView3.Visibility = ViewStates.Gone;
                skipTextView.Visibility = ViewStates.Gone;
            }
            else
            {
                textView3.Visibility = viewState;
                skipTextView.Visibility = viewState;
            }
        }

    }
}
