/*
 * Base custom view for the home sign-out bar, driven by both an ISignOutBarViewModel and the
 * client session. Initialize styles the labels, translates the sign-out text and, only when the
 * HardSignOut feature is on, loads the icon, wires taps to ShowMyAccount or SignOutAsync and sets
 * visibility from the session; otherwise the parent container is hidden. AppCookies changes on the
 * session re-evaluate whether the bar shows, and the session subscription is dropped on detach and
 * restored, with a refresh, on reattach. UI updates go through MainThread.BeginInvokeOnMainThread,
 * so they can be triggered from any thread.
 */
using Android.Widget;
using Android.Runtime;
using System.ComponentModel;
using TotalPlatformCommon.Android.Providers;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using System;
using Android.Content;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;
using Android.Views;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Models.Styles;
using TelmeZo.Enumerations;
using Xamarin.Essentials;

namespace TotalPlatformCommon.Android.Views
{
    public abstract class BaseHomeSignOutBarView : BaseTPView<ISignOutBarViewModel>
    {
		protected TextView signoutTextView;
		protected LinearLayout homeSignoutLinkContainer;
		protected ImageView homeSignoutLinkIcon;
		protected TextView homeSignoutUsersNameTextView;
		protected LinearLayout homeSignoutLinkParentContainer;

		/// <summary>
		/// Set in Initialize; UpdateSignOutContainer reads it, so Initialize must run before any
		/// session refresh.
		/// </summary>
		private ButtonControlStyle accountTextStyle = null;
		/// <summary>
		/// Together with resubscribeOnAttach this tracks the session handler: sessionSubscribed is
		/// true while the handler is attached, and resubscribeOnAttach records that a detach
		/// removed it so the next attach adds it back.
		/// </summary>
		private bool sessionSubscribed;
		private bool resubscribeOnAttach;
        protected IClientSession clientSession;
        protected ISvgProvider svgProvider;
        protected IAndroidLabelStyleApplicator labelApplicator;
        protected IAndroidImageProvider imageProvider;
        protected IControlStyleProvider controlStyleProvider;
        protected ITranslationProvider translationProvider;
        protected IStringFormatProvider stringFormatProvider;

        public BaseHomeSignOutBarView(Context context, ITranslationProvider translationProvider, IClientSession clientSession, 
            ISvgProvider svgProvider, IAndroidLabelStyleApplicator labelApplicator, IAndroidImageProvider imageProvider, 
            IControlStyleProvider controlStyleProvider, IStringFormatProvider stringFormatProvider) : base(context)
        {
			this.translationProvider = translationProvider;
			this.clientSession = clientSession;
			this.svgProvider = svgProvider;
			this.labelApplicator = labelApplicator;
			this.imageProvider = imageProvider;
			this.controlStyleProvider = controlStyleProvider;
			this.stringFormatProvider = stringFormatProvider;
        }

        public override void Initialize()
        {
            // The subscription happens regardless of HardSignOut, so AppCookies changes still
            // update this view's visibility when the feature is off.
            clientSession.PropertyChanged += ClientSession_PropertyChanged;
            sessionSubscribed = true;

			labelApplicator.ApplyStyle(homeSignoutUsersNameTextView, "MyAccountLabel");
			accountTextStyle = controlStyleProvider.GetStyle<ButtonControlStyle>("MyAccountLabel");

            // The label's layout text is passed to Translate and replaced by the result.
            signoutTextView.Text = translationProvider.Translate(signoutTextView.Text);

            if (clientSession.FeatureEnabled("HardSignOut") ){
                //Load icon reference
                if (imageProvider.TryGetImage("MyAccountIcon.png", out var imageBitmap)){
                    homeSignoutLinkIcon.SetImageBitmap(imageBitmap);
                }else{
                    homeSignoutLinkIcon.SetImageBitmap(((svgProvider.GetSvgImage("MyAccountIcon", 200, 200, UnitType.Dp))as NGraphics.BitmapImage)?.Bitmap);
                }
                labelApplicator.ApplyStyle(signoutTextView, "SignoutLabelButton");

    			// Sets the initial visibility and name from the current session.
    			SetSignoutOutAreaAndUsernameAsync();

	            // Clicked username text
                homeSignoutLinkIcon.Click += (s,e) => { ViewModel.ShowMyAccount(); };
				// The icon and the name both call ShowMyAccount; only the sign-out label signs
				// out.
				homeSignoutUsersNameTextView.Click += (s, e) => { ViewModel.ShowMyAccount(); };

                //Clicked signout text
                signoutTextView.Click += async (s, e) => {
                    // The bar hides itself at once, before the awaited sign-out completes.
                    Visibility = ViewStates.Gone;
                    await ViewModel.SignOutAsync();
                };
            }else{
                // Without HardSignOut the whole parent container is hidden and no tap handlers are
                // attached.
                homeSignoutLinkParentContainer.Visibility = ViewStates.Gone;
            }
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Only a detach that actually unsubscribed sets this flag, so the first attach after
            // Initialize does not add a second handler.
            if (resubscribeOnAttach)
            {
                resubscribeOnAttach = false;
                clientSession.PropertyChanged += ClientSession_PropertyChanged;
                sessionSubscribed = true;
                // Refreshes because AppCookies changes raised while detached were not received.
                SetSignoutOutAreaAndUsernameAsync();
            }
        }

        protected override void OnDetachedFromWindow()
        {
            // Unsubscribing on detach stops the session's event from reaching, and referencing, a
            // view that is off screen.
            if (sessionSubscribed)
            {
                clientSession.PropertyChanged -= ClientSession_PropertyChanged;
                sessionSubscribed = false;
                resubscribeOnAttach = true;
            }
            base.OnDetachedFromWindow();
        }

        private void ClientSession_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only AppCookies changes trigger a refresh; other session properties are ignored.
            if (e.PropertyName == nameof(IClientSession.AppCookies))
            {
                SetSignoutOutAreaAndUsernameAsync();
            }
        }

        protected void UpdateSignOutContainer(ViewStates viewState, string username)
                => MainThread.BeginInvokeOnMainThread(()=>
                {
                        Visibility = viewState;

                        if (homeSignoutUsersNameTextView != null)
                        {
                            // Upper uses string.ToUpper, so "account" shows as "ACCOUNT"; Title
                            // goes through the format provider; any other case leaves the text
                            // unchanged.
                            switch (accountTextStyle.TextCaseRequest)
                            {
                                case TextCaseRequest.Upper:
                                    homeSignoutUsersNameTextView.Text = username.ToUpper();
                                    break;
                                case TextCaseRequest.Title:
                                    homeSignoutUsersNameTextView.Text = stringFormatProvider.ToTitleCase(username);
                                    break;
                                default:
                                    homeSignoutUsersNameTextView.Text = username;
                                    break;
                            }
                        }
            });

        protected virtual void SetSignoutOutAreaAndUsernameAsync()
        {
                // Shows the bar if the cookies carry a non-empty first name or the session reports
                // logged in; a null session or cookies count as neither. E.g. an empty FirstName
                // with IsLoggedIn true still gives Visible.
                if (!string.IsNullOrEmpty(clientSession?.AppCookies?.FirstName) || clientSession?.IsLoggedIn == true)
                {
                    // The displayed name comes from the view model's AccountLabelText, not from
                    // the cookie value tested above.
                    UpdateSignOutContainer(ViewStates.Visible, ViewModel.AccountLabelText);
                }
                else
                {
                    UpdateSignOutContainer(ViewStates.Gone, string.Empty);
                }
            }
    }
}
