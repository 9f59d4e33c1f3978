/*
 * Runs a four-dot PIN keypad screen that mirrors a view model. On resume it watches twelve
 * view-model properties and subscribes to PinAuthenticationMessage on the message hub. Each change
 * handler updates the dots, button labels, spinner or dialogs on the UI thread. Digit taps only
 * append to the view model's PinEntry, and the view model decides what the entry means.
 * Subscriptions are added in OnResume and removed in OnPause, and the cardSettingUp flag stops the
 * busy and message handlers from overriding the timed card setup screen. An authentication message
 * may add a background web fragment whose completed login triggers a refresh of account details.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.Fragment.App;
using NorviVio.Fragments.Web;
using NorviVio.Helpers;
using NorviVio.Platform.Controls;
using NorviVio.Platform.Enumerations;
using TelmeZo.Enumerations.Braritra;
using TelmeZo.Infrastructure;
using TelmeZo.Messages.Braritra;
using TelmeZo.Models;
using TelmeZo.ViewModels.Braritra;
using System;
using System.Threading.Tasks;
using TinyMessenger;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TelmeZo.Enumerations;

namespace NorviVio.Fragments.BrariTra
{
    /// <summary>
    /// PIN entry screen used for creating, signing in with and updating a PIN, as chosen by
    /// ViewModel.PresentationStyle.
    /// </summary>
    public class PinFragment : BaseBrariTraViewModelFragment<BrariTraPinEntryViewModel>
    {
        /// <summary>
        /// Layout whose view ids FindViewsById looks up, so each id used there must exist in this
        /// layout.
        /// </summary>
        protected override int LayoutResource
        {
            get
            {
                return Resource.Layout.fragment_pin;
            }
        }

        /// <summary>
        /// Layout root of the PIN screen.
        /// </summary>
        protected AndroidX.ConstraintLayout.Widget.ConstraintLayout pinConstraintLayout;
        /// <summary>
        /// Empty dot outlines, shown and hidden together with the keypad by ToggleAllPinElements.
        /// </summary>
        protected ImageView pinEntryEmptyOne;
        protected ImageView pinEntryEmptyTwo;
        protected ImageView pinEntryEmptyThree;
        protected ImageView pinEntryEmptyFour;
        /// <summary>
        /// Filled dots drawn over the outlines. PinEntryChanged shows one per entered character,
        /// and ToggleAllPinElements always sets them to Gone.
        /// </summary>
        protected ImageView pinEntryFillOne;
        protected ImageView pinEntryFillTwo;
        protected ImageView pinEntryFillThree;
        protected ImageView pinEntryFillFour;

        /// <summary>
        /// Digit keys. NumericButtonClicked appends each key's Text to the PIN, so the label text
        /// is the value entered.
        /// </summary>
        private Button btnZero;
        private Button btnOne;
        private Button btnTwo;
        private Button btnThree;
        private Button btnFour;
        private Button btnFive;
        private Button btnSix;
        private Button btnSeven;
        private Button btnEight;
        private Button btnNine;
        protected TextView titleLabel;
        /// <summary>
        /// Acts as the right-hand delete button. When it is unavailable it is dimmed to alpha 0.3
        /// rather than hidden.
        /// </summary>
        protected TextView deleteBtn;
        /// <summary>
        /// Public so other code can reach the right toolbar text view found in this layout.
        /// </summary>
        public TextView RightToolBarTextView { get; set; }
        protected TextView cancelBtn;

        /// <summary>
        /// Caption shown with the loading spinner. It is set to the card-activated text in
        /// CreateNew mode or to ViewModel.PinSuccessMessage.
        /// </summary>
        protected TextView successText;
        protected FrameLayout backgroundLoadingContainer;

        /// <summary>
        /// Only set when an authentication message arrives while connected and not in contingency
        /// mode.
        /// </summary>
        private BrariTraWebFragment webFragment;
        protected BrariTraSuccessLoadingSpinner loadingSpinner;
        /// <summary>
        /// Hub subscription token kept so Removesubscriptions can dispose it.
        /// </summary>
        private TinyMessageSubscriptionToken brariTraLoggedInToken;
        /// <summary>
        /// One shake animation, loaded in OnCreateView and shared by all four filled dots.
        /// </summary>
        private Animation shakeAnimation;
        private ImageButton closeImageButton;
        /// <summary>
        /// When true, busy states hide the keypad without showing the spinner, the background web
        /// login is skipped, back presses go to the host activity, and the flag is copied to
        /// CardFragment.
        /// </summary>
        public bool ContingencyEnabled;
        /// <summary>
        /// True only during the two-second card setup display in OnResume. It keeps IsBusyChanged
        /// and MessageChanged from changing the screen meanwhile.
        /// </summary>
        private bool cardSettingUp;
        /// <summary>
        /// Set once the user confirms sign-out in either dialog, so IsSuccessVisibleChanged will
        /// not show the card fragment.
        /// </summary>
        private bool isSigningOut;

        public PinFragment() { }
        /// <summary>
        /// Constructor the Xamarin.Android runtime calls when it wraps an existing Java instance.
        /// </summary>
        public PinFragment(IntPtr intPtr, JniHandleOwnership jniHandleOwnership)
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Views must be looked up before listeners are attached and before closeImageButton gets
        /// its icon, so this order matters.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            FindViewsById(view);
            SetOnClickListeners();
            shakeAnimation = AnimationUtils.LoadAnimation(container.Context, Resource.Animation.shake);
            // Renders the close icon from an SVG at 18 by 18 dp and sets its bitmap on the close
            // button.
            closeImageButton.SetImageBitmap((IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("CloseIcon", 18, 18, UnitType.Dp) as global::NGraphics.BitmapImage).Bitmap);
            return view;
        }

        /// <summary>
        /// Handlers are wired again here and then each is called once by hand, because changes made
        /// while the fragment was paused raised no callbacks.
        /// </summary>
        public async override void OnResume()
        {
            base.OnResume();
            // Pins the activity to portrait while this screen is shown.
            base.Activity.RequestedOrientation = Android.Content.PM.ScreenOrientation.Locked;
            base.Activity.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            DoSubscriptions();
            MessageChanged();
            PinEntryChanged();
            IsLeftButtonVisibleChanged();
            LeftButtonTextChanged();
            RightButtonTextChanged();
            IsRightButtonVisibleChanged();
            IsSuccessVisibleChanged();
            IsBusyChanged();

            // CreateNew hides the back button and SignIn and Update show it. Any other style
            // leaves it unchanged.
            switch (ViewModel.PresentationStyle)
            {
                case PinEntryPresentationStyle.CreateNew:
                    {
                        UpdateBack(BackButtonState.Hidden);
                        break;
                    }
                case PinEntryPresentationStyle.SignIn:
                case PinEntryPresentationStyle.Update:
                    {
                        UpdateBack(BackButtonState.Back);
                        break;
                    }
            }

            HideRightToolBarButton();

            // In CreateNew mode, the spinner and card-activated text show for two seconds before
            // the keypad appears. Task.Delay's continuation runs off the UI thread, so the view
            // work goes through RunOnUiThread. If ParentAc is null by then, the switch never
            // happens and cardSettingUp stays true.
            if (ViewModel?.PresentationStyle == PinEntryPresentationStyle.CreateNew)
            {
                SetTitleText("Card Setup");
                successText.Text = "Card successfully activated";
                ToggleAllPinElements(ViewStates.Gone);
                ToggleLoadingElements(ViewStates.Visible);
                cardSettingUp = true;
                await Task.Delay(2000).ContinueWith(arg =>
                {
                    ParentAc?.RunOnUiThread(() =>
                    {
                        cardSettingUp = false;
                        SetTitleText("PIN Setup");
                        ToggleAllPinElements(ViewStates.Visible);
                        ToggleLoadingElements(ViewStates.Gone);
                    });
                });
            }
        }

        /// <summary>
        /// Removes the same handlers OnResume added, including the web fragment's LogInComplete
        /// watch, so a paused fragment gets no callbacks.
        /// </summary>
        public override void OnPause()
        {
            Removesubscriptions();
            webFragment?.ViewModel?.UnwatchProperty(nameof(webFragment.ViewModel.LogInComplete), DismissWebFragment);
            base.OnPause();
        }

        /// <summary>
        /// Stores every control used by the handlers. These calls have to run before any handler or
        /// click listener touches a field.
        /// </summary>
        private void FindViewsById(View view)
        {
            pinConstraintLayout = view.FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.pinPinConstraintLayout);
            loadingSpinner = view.FindViewById<BrariTraSuccessLoadingSpinner>(Resource.Id.pinLoadingSpinner);
            backgroundLoadingContainer = view.FindViewById<FrameLayout>(Resource.Id.backgroundLoadingContainer);

            pinEntryEmptyOne = view.FindViewById<ImageView>(Resource.Id.pinEntry_Empty_One);
            pinEntryEmptyTwo = view.FindViewById<ImageView>(Resource.Id.pinEntry_Empty_Two);
            pinEntryEmptyThree = view.FindViewById<ImageView>(Resource.Id.pinEntry_Empty_Three);
            pinEntryEmptyFour = view.FindViewById<ImageView>(Resource.Id.pinEntry_Empty_Four);
            pinEntryFillOne = view.FindViewById<ImageView>(Resource.Id.pinEntry_Fill_One);
            pinEntryFillTwo = view.FindViewById<ImageView>(Resource.Id.pinEntry_Fill_Two);
            pinEntryFillThree = view.FindViewById<ImageView>(Resource.Id.pinEntry_Fill_Three);
            pinEntryFillFour = view.FindViewById<ImageView>(Resource.Id.pinEntry_Fill_Four);
            successText = view.FindViewById<TextView>(Resource.Id.pinSaveSuccessTextView);
            titleLabel = view.FindViewById<TextView>(Resource.Id.pinEntryLabel);
            cancelBtn = view.FindViewById<TextView>(Resource.Id.cancelTextView);
            deleteBtn = view.FindViewById<TextView>(Resource.Id.deleteTextView);

            btnZero = view.FindViewById<Button>(Resource.Id.btnZero);
            btnOne = view.FindViewById<Button>(Resource.Id.btnOne);
            btnTwo = view.FindViewById<Button>(Resource.Id.btnTwo);
            btnThree = view.FindViewById<Button>(Resource.Id.btnThree);
            btnFour = view.FindViewById<Button>(Resource.Id.btnFour);
            btnFive = view.FindViewById<Button>(Resource.Id.btnFive);
            btnSix = view.FindViewById<Button>(Resource.Id.btnSix);
            btnSeven = view.FindViewById<Button>(Resource.Id.btnSeven);
            btnEight = view.FindViewById<Button>(Resource.Id.btnEight);
            btnNine = view.FindViewById<Button>(Resource.Id.btnNine);
            closeImageButton = view.FindViewById<ImageButton>(Resource.Id.closeImageButton);
            RightToolBarTextView = view.FindViewById<TextView>(Resource.Id.rightToolBartextView);
        }

        /// <summary>
        /// All ten digit keys share one handler, which tells them apart only by the sender's text.
        /// </summary>
        private void SetOnClickListeners()
        {
            btnZero.Click += async (Sender, args) => await NumericButtonClicked(Sender, args);
            btnOne.Click += async (Sender, args) => await NumericButtonClicked(Sender, args);
            btnTwo.Click += async (Sender, args) => await NumericButtonClicked(Sender, args);
            btnThree.Click += async (Sender, args) => await NumericButtonClicked(Sender, args);
            btnFour.Click += async (Sender, args) => await NumericButtonClicked(Sender, args);
            btnFive.Click += async (Sender, args) => await NumericButtonClicked(Sender, args);
            btnSix.Click += async (Sender, args) => await NumericButtonClicked(Sender, args);
            btnSeven.Click += async (Sender, args) => await NumericButtonClicked(Sender, args);
            btnEight.Click += async (Sender, args) => await NumericButtonClicked(Sender, args);
            btnNine.Click += async (Sender, args) => await NumericButtonClicked(Sender, args);

            // Cancel passes straight to the view model's left button action.
            cancelBtn.Click += async (object sender, EventArgs Args) => await ViewModel.LeftButtonAction();
            // Delete works only when something has been typed. For example, with PinEntry "12" it
            // calls RightButtonAction, but with an empty entry it only dims itself to 0.3.
            deleteBtn.Click += async (Sender, Args) =>
            {
                if (ViewModel.PinEntry.Length > 0)
                {
                    deleteBtn.Alpha = 1.0f;
                    await ViewModel.RightButtonAction();
                }
                else
                {
                    deleteBtn.Alpha = 0.3f;
                }
            };
        }

        /// <summary>
        /// Builds the new entry by appending the tapped key's label, so PinEntry "12" plus key "3"
        /// gives SetPinEntry("123"). Length limits and matching are left to the view model.
        /// </summary>
        private async Task NumericButtonClicked(object sender, EventArgs e)
        {
            var button = sender as Button;
            await ViewModel.SetPinEntry(ViewModel.PinEntry + button.Text);
        }

        /// <summary>
        /// Formats ViewModel.Message into the title label with the bold font for the "**"-marked
        /// parts. It then sets the toolbar title, except while the card setup screen is showing.
        /// </summary>
        private void MessageChanged()
        {
            Activity.RunOnUiThread(() =>
            {
                TextViewHelpers.SetCustomFontforSubString(titleLabel, "**", new FontPropertiesObject()
                {
                    Text = ViewModel.Message,
                    FontName = "Fonts/AzoSans-Bold.otf",
                    Context = Context as Activity
                });

                if (!cardSettingUp)
                    SetTitleText(ViewModel.Title);
            });
        }

        /// <summary>
        /// Each filled dot shows once the entry reaches its position. With two characters, the
        /// first two are Visible and the last two Invisible, so the layout keeps its spacing.
        /// </summary>
        private void PinEntryChanged()
        {
            Activity.RunOnUiThread(() =>
            {
                pinEntryFillOne.Visibility = ViewModel.PinEntry.Length >= 1 ? ViewStates.Visible : ViewStates.Invisible;
                pinEntryFillTwo.Visibility = ViewModel.PinEntry.Length >= 2 ? ViewStates.Visible : ViewStates.Invisible;
                pinEntryFillThree.Visibility = ViewModel.PinEntry.Length >= 3 ? ViewStates.Visible : ViewStates.Invisible;
                pinEntryFillFour.Visibility = ViewModel.PinEntry.Length >= 4 ? ViewStates.Visible : ViewStates.Invisible;
            });
        }

        /// <summary>
        /// The flag is reset after every change, including the reset itself, so the welvalin mismatch
        /// raises a fresh change and the shake runs again.
        /// </summary>
        private void PinEntryFailed()
        {
            // Only the filled dots shake, not the outlines.
            if (ViewModel.PinMatchFailed)
            {
                Activity.RunOnUiThread(() =>
                {
                    pinEntryFillOne.StartAnimation(shakeAnimation);
                    pinEntryFillTwo.StartAnimation(shakeAnimation);
                    pinEntryFillThree.StartAnimation(shakeAnimation);
                    pinEntryFillFour.StartAnimation(shakeAnimation);
                });
            }

            ViewModel.PinMatchFailed = false;
        }

        /// <summary>
        /// Does nothing while card setup is showing. When busy it hides the keypad and shows the
        /// spinner, or shows nothing in contingency mode. When idle it does the reverse. The toggle
        /// methods post to the UI thread themselves.
        /// </summary>
        private void IsBusyChanged()
        {
            if (!cardSettingUp)
            {
                if (ViewModel.IsBusy)
                {
                    ToggleAllPinElements(ViewStates.Gone);

                    if (!ContingencyEnabled)
                        ToggleLoadingElements(ViewStates.Visible);
                }
                else
                {
                    ToggleAllPinElements(ViewStates.Visible);
                    ToggleLoadingElements(ViewStates.Gone);
                }
            }
        }

        /// <summary>
        /// Reacts only when success becomes visible. With a stored card number, SignIn style and no
        /// sign-out in progress, it puts a cached CardFragment into cardContainer. In every other
        /// case it shows the spinner and success text instead of the keypad.
        /// </summary>
        private void IsSuccessVisibleChanged()
        {
            if (ViewModel.IsSuccessVisible)
            {
                if (!string.IsNullOrEmpty(ClientSession.Current?.BrariTraAccountDetails?.CardNumber) && ViewModel.PresentationStyle == PinEntryPresentationStyle.SignIn && !isSigningOut)
                {
                    var cardFragment = new CardFragment();
                    cardFragment.ContingencyEnabled = ContingencyEnabled;
                    cardFragment.CachedMode = true;
                    var tran = ChildFragmentManager.BeginTransaction();
                    tran.Replace(Resource.Id.cardContainer, cardFragment, "");
                    tran.Commit();
                }
                else
                {
                    ToggleAllPinElements(ViewStates.Gone);
                    ToggleLoadingElements(ViewStates.Visible);
                }
            }
        }

        /// <summary>
        /// Sets every keypad control to viewState, but always sets the filled dots to Gone. They
        /// come back only on the next PinEntryChanged call, for example when OnResume runs or
        /// PinEntry changes.
        /// </summary>
        public void ToggleAllPinElements(ViewStates viewState)
        {
            Activity?.RunOnUiThread(() =>
            {
                btnZero.Visibility = viewState;
                btnOne.Visibility = viewState;
                btnTwo.Visibility = viewState;
                btnThree.Visibility = viewState;
                btnFour.Visibility = viewState;
                btnFive.Visibility = viewState;
                btnSix.Visibility = viewState;
                btnSeven.Visibility = viewState;
                btnEight.Visibility = viewState;
                btnNine.Visibility = viewState;
                titleLabel.Visibility = viewState;
                pinEntryEmptyOne.Visibility = viewState;
                pinEntryEmptyTwo.Visibility = viewState;
                pinEntryEmptyThree.Visibility = viewState;
                pinEntryEmptyFour.Visibility = viewState;
                pinEntryFillOne.Visibility = ViewStates.Gone;
                pinEntryFillTwo.Visibility = ViewStates.Gone;
                pinEntryFillThree.Visibility = ViewStates.Gone;
                pinEntryFillFour.Visibility = ViewStates.Gone;
                cancelBtn.Visibility = viewState;
                deleteBtn.Visibility = viewState;
            });
        }

        /// <summary>
        /// Shows or hides the spinner and its caption together. The Activity null check skips the
        /// work if the fragment is detached.
        /// </summary>
        public void ToggleLoadingElements(ViewStates viewState)
        {
            Activity?.RunOnUiThread(() =>
            {
                successText.Visibility = viewState;
                loadingSpinner.Visibility = viewState;
            });
        }

        /// <summary>
        /// The visibility flag only changes opacity (1.0 or 0.3). The button stays clickable, and
        /// the tap handler checks PinEntry, not this flag.
        /// </summary>
        private void IsRightButtonVisibleChanged()
        {
            Activity.RunOnUiThread(() =>
            {
                deleteBtn.Alpha = ViewModel.IsRightButtonVisible ? 1.0f : 0.3f;
            });
        }

        /// <summary>
        /// Wraps the whole label in "**" markers so the helper styles all of the right button text.
        /// </summary>
        private void RightButtonTextChanged()
        {
            Activity.RunOnUiThread(() =>
            {
                TextViewHelpers.SetCustomFontforSubString(deleteBtn, "**", new FontPropertiesObject()
                {
                    Text = $"**{ViewModel.RightButtonText}**",
                    Underline = false,
                });
            });
        }

        /// <summary>
        /// Invisible rather than Gone, so hiding Cancel keeps its space in the layout.
        /// </summary>
        private void IsLeftButtonVisibleChanged()
        {
            Activity.RunOnUiThread(() =>
            {
                cancelBtn.Visibility = ViewModel.IsLeftButtonVisible ? ViewStates.Visible : ViewStates.Invisible;
            });
        }

        private void LeftButtonTextChanged()
        {
            Activity.RunOnUiThread(() =>
            {
                TextViewHelpers.SetCustomFontforSubString(cancelBtn, "**", new FontPropertiesObject()
                {
                    Text = $"**{ViewModel.LeftButtonText}**",
                    Underline = false,
                });
            });
        }

        /// <summary>
        /// Each WatchProperty here has a matching UnwatchProperty with the same handler in
        /// Removesubscriptions. Any addition needs its pair there.
        /// </summary>
        protected void DoSubscriptions()
        {
            ViewModel.WatchProperty(nameof(ViewModel.Message), MessageChanged);
            ViewModel.WatchProperty(nameof(ViewModel.PinEntry), PinEntryChanged);
            ViewModel.WatchProperty(nameof(ViewModel.IsLeftButtonVisible), IsLeftButtonVisibleChanged);
            ViewModel.WatchProperty(nameof(ViewModel.LeftButtonText), LeftButtonTextChanged);
            ViewModel.WatchProperty(nameof(ViewModel.IsRightButtonVisible), IsRightButtonVisibleChanged);
            ViewModel.WatchProperty(nameof(ViewModel.RightButtonText), RightButtonTextChanged);
            ViewModel.WatchProperty(nameof(ViewModel.IsSuccessVisible), IsSuccessVisibleChanged);
            ViewModel.WatchProperty(nameof(ViewModel.IsBusy), IsBusyChanged);
            ViewModel.WatchProperty(nameof(ViewModel.IsForgottenPin), IsForgottenPinChanged);
            ViewModel.WatchProperty(nameof(ViewModel.PinSuccessMessage), PinSuccessMessageChanged);
            ViewModel.WatchProperty(nameof(ViewModel.PinMatchFailed), PinEntryFailed);
            ViewModel.WatchProperty(nameof(ViewModel.MaxFailedAttemptsReached), MaxFailedAttemptsReachedChanged);

            // The token is kept so the hub subscription ends on pause along with the property
            // watches.
            brariTraLoggedInToken = MessageHub.Current.Subscribe<PinAuthenticationMessage>(a => PinAuthenticationMessageReceived(a));
        }

        /// <summary>
        /// Mirrors DoSubscriptions handler for handler and disposes the hub token if one was
        /// created.
        /// </summary>
        protected void Removesubscriptions()
        {
            ViewModel.UnwatchProperty(nameof(ViewModel.Message), MessageChanged);
            ViewModel.UnwatchProperty(nameof(ViewModel.PinEntry), PinEntryChanged);
            ViewModel.UnwatchProperty(nameof(ViewModel.IsLeftButtonVisible), IsLeftButtonVisibleChanged);
            ViewModel.UnwatchProperty(nameof(ViewModel.LeftButtonText), LeftButtonTextChanged);
            ViewModel.UnwatchProperty(nameof(ViewModel.IsRightButtonVisible), IsRightButtonVisibleChanged);
            ViewModel.UnwatchProperty(nameof(ViewModel.RightButtonText), RightButtonTextChanged);
            ViewModel.UnwatchProperty(nameof(ViewModel.IsSuccessVisible), IsSuccessVisibleChanged);
            ViewModel.UnwatchProperty(nameof(ViewModel.IsBusy), IsBusyChanged);
            ViewModel.UnwatchProperty(nameof(ViewModel.IsForgottenPin), IsForgottenPinChanged);
            ViewModel.UnwatchProperty(nameof(ViewModel.PinSuccessMessage), PinSuccessMessageChanged);
            ViewModel.UnwatchProperty(nameof(ViewModel.PinMatchFailed), PinEntryFailed);
            ViewModel.UnwatchProperty(nameof(ViewModel.MaxFailedAttemptsReached), MaxFailedAttemptsReachedChanged);

            brariTraLoggedInToken?.Dispose();
        }

        /// <summary>
        /// When the PIN was not just updated and the session is connected outside contingency mode,
        /// it adds a web fragment that logs in automatically with the message's keychain
        /// credentials. When the PIN was updated, it pops the back stack, but only if the host is
        /// StartPhoneActivity.
        /// </summary>
        protected virtual void PinAuthenticationMessageReceived(PinAuthenticationMessage message)
        {
            Activity.RunOnUiThread(() =>
            {
                if (!message.PinUpdated)
                {
                    if (ClientSession.Current.IsConnected && !ContingencyEnabled)
                    {
                        webFragment = new BrariTraWebFragment();
                        webFragment.InitRequired = true;
                        webFragment.initialised = false;
                        webFragment.ViewModel.keychainPassword = message.KeyChainPassword;
                        webFragment.ViewModel.keychainUsername = message.KeyChainUsername;
                        webFragment.ShouldAutoLogin = true;
                        var tran = ChildFragmentManager.BeginTransaction();
                        tran.Add(Resource.Id.backgroundLoadingContainer, webFragment, "");
                        // Commits at once and tolerates saved state, so the fragment and its view
                        // model exist before the LogInComplete watch below is attached.
                        tran.CommitNowAllowingStateLoss();
                        webFragment.ViewModel.WatchProperty(nameof(webFragment.ViewModel.LogInComplete), DismissWebFragment);
                    }
                }
                else
                {
                    if (Activity as Activities.Start.StartPhoneActivity != null)
                    {
                        (Activity as Activities.Start.StartPhoneActivity).SupportFragmentManager.PopBackStackImmediate();
                    }
                }
            });
        }

        /// <summary>
        /// Unwatches first so a single login completion triggers only one details request. The
        /// request is started on the UI thread and is not awaited.
        /// </summary>
        private void DismissWebFragment()
        {
            webFragment?.ViewModel?.UnwatchProperty(nameof(webFragment.ViewModel.LogInComplete), DismissWebFragment);
            Activity?.RunOnUiThread(() =>
            {
                ClientSession.Current?.GetBrariTraDetails().ConfigureAwait(false);
            });
        }

        /// <summary>
        /// Runs on every change notification of IsForgottenPin, whatever the new value. No does
        /// nothing, and Yes marks sign-out in progress before signing the user out.
        /// </summary>
        private void IsForgottenPinChanged()
        {
            var alert = new AlertDialog.Builder(Activity);
            alert.SetNegativeButton(ViewModel.ForgottenPinAlertNoAction, (sender, e) => { });
            alert.SetPositiveButton(ViewModel.ForgottenPinAlertYesAction, async (sender, e) =>
            {
                isSigningOut = true;
                await ViewModel.SignOutUser(false);
            });
            alert.SetTitle(ViewModel.ForgottenPinAlertTitle);
            alert.SetMessage(ViewModel.ForgottenPinAlertMessage);
            alert.Show();
        }

        /// <summary>
        /// In contingency mode the back press goes to the hosting Splash or StartPhone activity.
        /// Otherwise SignIn and Update pop the fragment back stack, and only CreateNew falls
        /// through to the base toolbar behaviour.
        /// </summary>
        protected override void LeftToolBarIcon_Click()
        {
            if (ContingencyEnabled)
            {
                if (ParentAc is Activities.SplashActivity)
                    (ParentAc as Activities.SplashActivity).OnBackPressed();

                if (ParentAc is Activities.Start.StartPhoneActivity)
                    (ParentAc as Activities.Start.StartPhoneActivity).OnBackPressed();
            }
            else
            {
                if (ViewModel.PresentationStyle != PinEntryPresentationStyle.CreateNew)
                {
                    ParentAc.SupportFragmentManager.PopBackStackImmediate();
                    return;
                }

                base.LeftToolBarIcon_Click();
            }
        }

        /// <summary>
        /// Updates the title and the spinner caption together. ParentAc is used without a null
        /// check here.
        /// </summary>
        private void PinSuccessMessageChanged()
        {
            ParentAc.RunOnUiThread(() =>
            {
                SetTitleText(ViewModel.Title);
                successText.Text = ViewModel.PinSuccessMessage;
            });
        }

        /// <summary>
        /// Shows a dialog that cannot be dismissed and whose only button signs the user out. If
        /// ParentAc is null, no dialog is shown.
        /// </summary>
        private void MaxFailedAttemptsReachedChanged()
        {
            if (ParentAc != null)
            {
                var alert = new AlertDialog.Builder(ParentAc);
                alert.SetTitle(ViewModel.PinExpiredAlertTitle);
                alert.SetMessage(ViewModel.PinExpiredAlertMessage);
                alert.SetPositiveButton(ViewModel.PinContinueAlertActionTitle, async (sender, e) =>
                {
                    isSigningOut = true;
                    await ViewModel.SignOutUser(false);
                });
                alert.SetCancelable(false);
                alert.Show();
            }
        }
    }
}
