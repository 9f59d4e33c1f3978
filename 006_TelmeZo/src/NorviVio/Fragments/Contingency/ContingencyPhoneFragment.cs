/*
 * Shows the phone-layout contingency screen. It reads the contingency state from the provider and
 * sets the error text, help text and update button to match. When the account conditions hold, it
 * offers an overlay that slides a PinFragment in from the bottom of the screen. OnCreateView finds
 * the views before SetContingencyOperations fills them, and OnResume then checks the cached
 * feature flag, keychain sign-in and stored card details before revealing the overlay. Taps route
 * through OnClick: the overlay opens the pin panel, other views open the configured redirect link,
 * and debuggable builds also get a settings link.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Transitions;
using Akavache;
using NorviVio.Fragments.BrariTra;
using TelmeZo.Models.Braritra;
using TelmeZo.ViewModels;
using System.Reactive.Linq;
using Newtonsoft.Json;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TelmeZo.Enumerations;

namespace NorviVio.Fragments.Contingency
{
    public class ContingencyPhoneFragment : ContingencyBaseFragment, View.IOnClickListener
    {
        private readonly IContingencyModeProvider _contingencyModeProvider;
        private readonly ITranslationProvider _translationProvider;
        private readonly IClientSession _clientSession;
        private readonly IKeychainProvider _keychainProvider;

        /// <summary>
        /// Set in OnCreate from the Debuggable application flag; gates the settings link in
        /// OnResume and OnClick.
        /// </summary>
        private bool _buildIsTestOrDebug;
        /// <summary>
        /// True while a PinFragment added by ToggleBraritraFrameLayout is on the child back stack;
        /// it stops a repeated show from adding a second one.
        /// </summary>
        private bool _pinFragmentPresent;

        protected ConstraintLayout RootConstraintLayout;
        protected ImageView ContingencyImageView { get; set; }
        protected ImageView BraritraContainerOverlay;
        protected ImageView BraritraLogo;
        protected ImageView ArrowImageView;
        protected FrameLayout BraritraFrameLayout;
        protected TextView ErrorTextView;
        protected TextView HelpInfoTextView;
        protected TextView UpdateButton;

        protected override int LayoutResource => Resource.Layout.contingency_main_phone_portrait;

        public ContingencyPhoneFragment(IContingencyModeProvider contingencyModeProvider,
            ITranslationProvider translationProvider, IClientSession clientSession,
            IKeychainProvider keyChainProvider)
        {
            _contingencyModeProvider = contingencyModeProvider;
            _translationProvider = translationProvider;
            _clientSession = clientSession;
            _keychainProvider = keyChainProvider;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // A non-zero result of the bitwise test means the installed app is marked debuggable.
            _buildIsTestOrDebug = (Application.Context.ApplicationInfo.Flags & ApplicationInfoFlags.Debuggable) != 0;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = base.OnCreateView(inflater, container, savedInstanceState);
            // FindViewsById must run before SetContingencyOperations, which writes to the text
            // views and button it assigns.
            FindViewsById(view);
            SetContingencyOperations();

            // Logs one event per view creation, tagged with this class and method name.
            IoCContainer.Current.Resolve<IAppCenterLoggingProvider>().TrackEvent(nameof(ContingencyPhoneFragment), null, null, nameof(OnCreateView), "", "");
            return view;
        }

        public void SetContingencyOperations()
        {
            // The provider's state and the session's redirect link are copied onto the view model
            // on every call; the switch then reads the view model's EffectiveState rather than
            // State.
            ViewModel.State = _contingencyModeProvider.State;
            ViewModel.ContingencyRedirect = _clientSession.ContentConfig?.ContingencyRedirect;

            // States without a case leave the layout's default texts and visibility untouched.
            switch (ViewModel.EffectiveState)
            {
                case ContingencyState.NetworkUnavailable:
                    ErrorTextView.Text = _translationProvider.Translate(
                        "Oops! We've been unable to establish an internet connection. Please check your network settings and then re-launch the app.");
                    UpdateButton.Visibility = ViewStates.Gone;
                    HelpInfoTextView.Visibility = ViewStates.Visible;
                    UpdateHelpText(ContingencyState.NetworkUnavailable);
                    break;
                case ContingencyState.MoreTime:
                    UpdateButton.Visibility = ViewStates.Gone;
                    HelpInfoTextView.Visibility = ViewStates.Visible;
                    ErrorTextView.Text = _translationProvider.Translate(
                        "Well, this is awkward. We're experiencing some technical difficulties, but we'll have it fixed as soon as possible. Please try again shortly!");
                    UpdateHelpText(ContingencyState.MoreTime);
                    break;
                // Upgrade shows the update button and hides the help text, and UpdateHelpText has
                // no case for it, so the help text is not rewritten.
                case ContingencyState.Upgrade:
                    UpdateButton.Visibility = ViewStates.Visible;
                    HelpInfoTextView.Visibility = ViewStates.Gone;
                    ErrorTextView.Text = 
                        _translationProvider.Translate(
                            "We've updated our app. Please download our latest version.");
                    UpdateHelpText(ContingencyState.Upgrade);
                    break;
            }
        }

        private void UpdateHelpText(ContingencyState contingencyState)
        {
            // A null language code or "en" picks the English help URL, and any other code picks
            // the native-language one. For example, "fr" uses HelpUrlNativeLanguage, while a
            // missing selected language falls back to HelpUrlEnglishLanguage.
            var languageCode = _clientSession.Country?.SelectedLanguage?.ISOLanguageCode;
            var helpUrl = (languageCode != null && languageCode != "en") ? _clientSession.Country?.HelpUrlNativeLanguage : _clientSession.Country?.HelpUrlEnglishLanguage;
            helpUrl = helpUrl ?? "shop.example/help";
            // Each slash is wrapped in U+2060 word joiners so a line break cannot fall beside it,
            // which keeps the URL from wrapping at slashes. For example, shop.example/help gets an
            // invisible joiner on each side of its slash.
            helpUrl = helpUrl.Replace("/", "\u2060/\u2060");
            var phoneNumber = _clientSession.Country?.ContingencyPhoneNumberText ?? "0300 000 0000";
            switch (contingencyState)
            {
                case ContingencyState.MoreTime:
                    // Placeholders are filled with string Replace rather than string.Format, so a
                    // translation can order them freely and stray braces in it cannot throw. In
                    // this message {0} is the URL and {1} the phone number.
                    var contingencyMoreTimeText = _translationProvider.Translate("If the problem continues, you can continue shopping at {0}, or chat to our lovely Customer Services Team on {1}");
                    contingencyMoreTimeText = contingencyMoreTimeText.Replace("{0}", helpUrl);
                    contingencyMoreTimeText = contingencyMoreTimeText.Replace("{1}", phoneNumber);
                    HelpInfoTextView.Text = contingencyMoreTimeText;
                    break;
                case ContingencyState.NetworkUnavailable:
                    // In this message the slots are swapped: {0} is the phone number and {1} the
                    // URL.
                    var contingencyNetworkUnavailableText = _translationProvider.Translate("No success? Let us help; just call our lovely Customer Services Team on {0}, or simply visit our mobile website: {1}");
                    contingencyNetworkUnavailableText = contingencyNetworkUnavailableText.Replace("{1}", helpUrl);
                    contingencyNetworkUnavailableText = contingencyNetworkUnavailableText.Replace("{0}", phoneNumber);
                    HelpInfoTextView.Text = contingencyNetworkUnavailableText;
                    break;
            }
        }

        /// <summary>
        /// Because this is async void, exceptions from the awaited cache read are not returned to
        /// the caller. When the overlay check passes, the settings-link code below runs only after
        /// that read completes.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();
            // Orientation is pinned to portrait each time the fragment resumes, matching the
            // portrait-only layout.
            Activity.RequestedOrientation = ScreenOrientation.Locked;
            Activity.RequestedOrientation = ScreenOrientation.Portrait;
            if (ShouldDisplayBrariTra())
            {
                // The key list is checked first, so card details are only requested when they have
                // been cached.
                var keys = await BlobCache.UserAccount.GetAllKeys();
                if (keys.Contains("CardDetails"))
                {

                    BlobCache.UserAccount.GetObject<BrariTraAccountDetailsResponse>("CardDetails")
                        .Subscribe(res =>
                        {
                            // The overlay is revealed only when the stored details carry a
                            // non-empty account number; its visibility changes are posted to the
                            // UI thread inside ToggleBraritraOverlayElements.
                            if (!string.IsNullOrEmpty(res?.AccountNumber))
                            {
                                ToggleBraritraOverlayElements(ViewStates.Visible);
                                BraritraContainerOverlay.SetOnClickListener(this);
                            }
                        });
                }
            }


            if (_buildIsTestOrDebug)
            {
                var defaultSettingsButton = view.FindViewById<TextView>(Resource.Id.settingsLink);
                defaultSettingsButton.Visibility = ViewStates.Visible;
                defaultSettingsButton.SetOnClickListener(this);
            }
        }

        private bool ShouldDisplayBrariTra()
        {
            // The Upgrade state never offers the overlay. Otherwise all four conditions must hold:
            // pin enabled, account signed in, cached feature flag equal to "enabled", and a
            // country code of "gb" in any letter case.
            if (ViewModel.State == ContingencyState.Upgrade)
            {
                return false;
            }
            if (_keychainProvider?.PinEnabled == true && _keychainProvider?.BrariTraUserSignedIn == true && CheckBlobCacheForBrariTraFeatureIsEnabled())
            {
                return _clientSession?.Country?.CountryCode.ToLower() == "gb";
            }

            return false;
        }

        private bool CheckBlobCacheForBrariTraFeatureIsEnabled()
        {
            const string positive = "enabled";
            var isEnabled = string.Empty;
            try
            {
                // The cached flag is read synchronously with Wait. Catch turns any error from the
                // read into an empty string, which compares as not enabled, and any exception that
                // still escapes returns false.
                isEnabled =
                    BlobCache.LocalMachine.GetObject<string>("BrariTra").Catch(Observable.Return(""))
                        .Wait();
            }
            catch
            {
                return false;
            }

            // The comparison is ordinal and case-sensitive, so a value such as "Enabled" counts as
            // off.
            return isEnabled.Equals(positive);
        }

        private void FindViewsById(View view)
        {
            RootConstraintLayout = view.FindViewById<ConstraintLayout>(Resource.Id.contingency_root);
            ContingencyImageView = view.FindViewById<ImageView>(Resource.Id.contingency_error_imageview);
            BraritraContainerOverlay = view.FindViewById<ImageView>(Resource.Id.braritra_container_drawable);
            BraritraLogo = view.FindViewById<ImageView>(Resource.Id.braritra_logo_imageview);
            ArrowImageView = view.FindViewById<ImageView>(Resource.Id.braritra_arrow_imageview);
            BraritraFrameLayout = view.FindViewById<FrameLayout>(Resource.Id.braritra_framelayout);
            ErrorTextView = view.FindViewById<TextView>(Resource.Id.contingency_error_textview);
            HelpInfoTextView = view.FindViewById<TextView>(Resource.Id.help_info_textview);
            UpdateButton = view.FindViewById<TextView>(Resource.Id.contingency_update_button);
            // The button label is translated in code rather than taken from the layout, and this
            // fragment handles the button's clicks.
            UpdateButton.Text = _translationProvider.Translate("UPDATE");
            UpdateButton.SetOnClickListener(this);
        }

        public void ToggleBraritraOverlayElements(ViewStates viewState)
        {
            // Skipped in the Upgrade state, matching the rule in ShouldDisplayBrariTra.
            if (_contingencyModeProvider.State != ContingencyState.Upgrade)
            {
                // Posted to the UI thread because OnResume calls this from inside a cache
                // subscription callback.
                Activity.RunOnUiThread(() =>
                {
                    BraritraContainerOverlay.Visibility = viewState;
                    BraritraLogo.Visibility = viewState;
                    ArrowImageView.Visibility = viewState;
                });
            }
        }

        public void ToggleBraritraFrameLayout(bool showFrameLayout)
        {
            // The current constraints are cloned so only the frame layout's top anchor changes; 3
            // and 4 are ConstraintSet's TOP and BOTTOM sides.
            var set = new ConstraintSet();
            set.Clone(RootConstraintLayout);
            var transition = new AutoTransition();
            transition.SetDuration(1000);

            if (showFrameLayout)
            {
                // Only the first show adds a PinFragment; later shows while the flag is set just
                // reapply the layout and the animation.
                if (!_pinFragmentPresent)
                {
                    _pinFragmentPresent = true;
                    var keychainCredentials = _keychainProvider.GetUsernamePasswordFromKeychain();
                    var pinFragment = new PinFragment { ContingencyEnabled = true };

                    if (keychainCredentials != null)
                    {
                        // Stored keychain credentials prefill the pin view model: Item1 is the
                        // username and Item2 the password.
                        pinFragment.ViewModel.Username = keychainCredentials.Item1;
                        pinFragment.ViewModel.Password = keychainCredentials.Item2;
                    }

                    var transaction = ChildFragmentManager.BeginTransaction();
                    // Placed in the frame layout and added under this fragment's class name, used
                    // as both the tag and the back-stack name.
                    transaction.Add(Resource.Id.braritra_framelayout, pinFragment, nameof(ContingencyPhoneFragment));
                    transaction.AddToBackStack(nameof(ContingencyPhoneFragment));
                    transaction.Commit();
                    // Anchoring the frame's top to the root's top brings the panel up to fill the
                    // screen; the hide branch anchors it to the root's bottom, moving it off the
                    // bottom edge.
                    set.Connect(BraritraFrameLayout.Id, 3, RootConstraintLayout.Id, 3);
                }
            }
            else
            {
                // Hiding clears the flag and pops child back-stack entries, so the next show adds
                // a fresh PinFragment.
                _pinFragmentPresent = false;
                set.Connect(BraritraFrameLayout.Id, 3, RootConstraintLayout.Id, 4);
                for (var i = 0; i < ChildFragmentManager.Fragments.Count; i++)
                {
                    ChildFragmentManager.PopBackStackImmediate();
                }
            }

            // BeginDelayedTransition must come before ApplyTo so the constraint change animates
            // over the 1000 ms set above.
            TransitionManager.BeginDelayedTransition(RootConstraintLayout, transition);
            set.ApplyTo(RootConstraintLayout);
        }

        public override void OnBackPressed()
        {
            // Pops one child fragment per back press; once none remain, the flag is cleared so the
            // overlay can add the pin panel again.
            if (ChildFragmentManager.Fragments.Count > 0)
            {
                ChildFragmentManager.PopBackStackImmediate();
            }

            if (ChildFragmentManager.Fragments.Count == 0)
            {
                _pinFragmentPresent = false;
            }
        }

        public void OnClick(View v)
        {
            // The overlay tap opens the pin panel; every other clicked view, the settings link
            // included, takes the redirect branch.
            if (v.Id == Resource.Id.braritra_container_drawable)
            {
                ToggleBraritraFrameLayout(true);
            }
            else
            {
                if (!(string.IsNullOrEmpty(ViewModel.ContingencyRedirect)))
                {
                    // The redirect string from the content config is opened as a VIEW intent,
                    // letting the system pick the app that handles it.
                    var appLink = Android.Net.Uri.Parse(ViewModel.ContingencyRedirect);
                    var intent = new Intent(Intent.ActionView, appLink);
                    if (intent != null)
                    {
                        StartActivity(intent);
                    }
                    else
                    {
                        Toast.MakeText(Context, "Oops! There was an issue loading the web browser. Please go to your app store to update to the latest version of the Example app.", ToastLength.Short);
                    }
                }
            }
            // In debuggable builds the settings link also opens SettingsActivity for a result,
            // with request code 113.
            if (_buildIsTestOrDebug && v.Id == Resource.Id.settingsLink)
            {
                Activity?.StartActivityForResult(new Intent(Context, typeof(SettingsActivity)),
                    113);
            }
        }
    }
}
