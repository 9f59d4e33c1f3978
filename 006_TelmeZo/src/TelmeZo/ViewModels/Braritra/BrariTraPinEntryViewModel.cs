/*
 * Drives a four-digit PIN pad in one of three modes chosen by PresentationStyle: sign in, create a
 * PIN, or change it. Digits arrive through SetPinEntry, which submits automatically at four digits
 * to SignIn, CreateNew or Update. Those methods check the entry against the keychain service and
 * keep their progress in _previousPinEntry and _updatePinConfirmed. On success they set the
 * session and keychain flags and publish a PinAuthenticationMessage through MessageHub; on failure
 * they pulse haptics, show the mismatch text and clear the pad. PresentationStyle must be set
 * before InitAsync, and in create mode Username and Password must be set before the PIN is
 * confirmed, because they are saved with it.
 */
using Akavache;
using Newtonsoft.Json;
using TelmeZo;
using TelmeZo.Enumerations.Braritra;
using TelmeZo.Infrastructure;
using TelmeZo.Messages.Braritra;
using TelmeZo.Models.Braritra;
using TelmeZo.Services.Interfaces;
using TelmeZo.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;
using Xamarin.Essentials;
using Newtonsoft.Json.Linq;

namespace TelmeZo.ViewModels.Braritra
{
    public class BrariTraPinEntryViewModel : AppViewModelBase
    {
        /// <summary>
        /// This is both the cap SetPinEntry enforces and the exact length that triggers automatic
        /// submission.
        /// </summary>
        private const int PinMaxLength = 4;
        private const int MaxFailedAttemptsAllowed = 5;
        /// <summary>
        /// Only failed PIN sign-ins increase this count; failed biometric sign-ins and failures in
        /// the other modes leave it alone. Only the constructor sets it back to zero.
        /// </summary>
        private int FailedAttemptsCount;
        public const string CreateMessage = "**Create a PIN** for fast & secure\naccess to your braritra card";
        public const string CreateConfirmMessage = "**Confirm your PIN** to\ncomplete setup";
        private const string SignInMessage = "Please enter your PIN\nto sign in";
        public const string UpdateMessage = "Enter your **existing PIN** used\nto access braritra";
        public const string UpdateNewMessage = "Enter your **new PIN** for\nfuture access to braritra";
        public const string UpdateNewConfirmMessage = "**Confirm** your new PIN\nto complete change";
        public const string PinMatchFailMessage = "PIN does not match,\nplease try again";

        private const string ForgottenPinLabel = "Forgotten PIN?";
        public const string CancelLabel = "Cancel";
        private const string DeleteLabel = "Delete";
        public const string CreateTitle = "PIN Setup";
        private const string SignInTitle = "Sign In";
        public const string UpdateTitle = "Change PIN";
        public const string SigningInMessage = "We're signing you in...";
        public const string SuccessMessage = "Your PIN has been successfully created";
        public const string PinSuccessfullyChanged = "Your PIN has been successfully changed";
        public const string TitleSignOut = "Sign out";
        public const string MessageSignOut = "Signing out...";

        /// <summary>
        /// InitAsync fills this from the cached "CardDetails" entry. SignIn copies it into the
        /// session only when the session has no card details.
        /// </summary>
        public BrariTraAccountDetailsResponse cachedRes;
        public string PinEntry { get; private set; } = string.Empty;
        private readonly IKeychainService _keychainService;
        protected IHapticFeedbackService hapticFeedbackService;
        /// <summary>
        /// This holds the first entry of a new PIN until the confirming entry arrives. Empty means
        /// the next four digits are a first entry. Restart clears it.
        /// </summary>
        private string _previousPinEntry;
        /// <summary>
        /// Update sets this once the existing PIN is verified, and nothing here resets it. Cancel,
        /// which goes through Restart, therefore returns to new-PIN entry and does not ask for the
        /// old PIN again.
        /// </summary>
        private bool _updatePinConfirmed;

        public string PinExpiredAlertTitle = "PIN Expired";
        public string PinExpiredAlertMessage = "You have entered your PIN incorrectly too many times. Please log in again and create a new PIN";
        public string PinContinueAlertActionTitle = "Continue";

        public string ForgottenPinAlertTitle = "Forgotten PIN";
        public string ForgottenPinAlertMessage = "In order to reset your PIN, you’ll need to first login in with your email address and password. Do you wish to continue?";
        public string ForgottenPinAlertYesAction = "Yes";
        public string ForgottenPinAlertNoAction = "No";

        readonly IClientSession clientSession;
        /// <summary>
        /// This is a plain field, set here to the delete label.
        /// </summary>
        public string RightButtonText = DeleteLabel;

        public BrariTraPinEntryViewModel()
        {
            clientSession = IoCContainer.Current.Resolve<IClientSession>();
            _keychainService = IoCContainer.Current.Resolve<IKeychainService>();
            hapticFeedbackService = IoCContainer.Current.Resolve<IHapticFeedbackService>();
            FailedAttemptsCount = 0;
        }

        /// <summary>
        /// The cache read only subscribes, so cachedRes may be set after this method has already
        /// returned. The method then sets up the title, message and left button for the current
        /// mode; create mode gets its text from Restart.
        /// </summary>
        public override async Task InitAsync()
        {
            // Awaiting the key observable relies on System.Reactive.Linq, which makes an
            // observable awaitable.
            var keys = await BlobCache.UserAccount.GetAllKeys();
            if( keys.Contains("CardDetails"))
            {
                BlobCache.UserAccount.GetObject<BrariTraAccountDetailsResponse>("CardDetails").Subscribe(res =>
                {
                    cachedRes = res;
                });
            }
            switch (PresentationStyle)
            {
                case PinEntryPresentationStyle.SignIn:
                    Title = SignInTitle;
                    Message = SignInMessage;
                    LeftButtonText = ForgottenPinLabel;
                    // The Forgotten PIN button is shown in sign-in mode only while the session
                    // reports that it is connected.
                    IsLeftButtonVisible = clientSession.IsConnected;
                    break;
                case PinEntryPresentationStyle.CreateNew:
                    await Restart();
                    break;
                case PinEntryPresentationStyle.Update:
                    Title = UpdateTitle;
                    Message = UpdateMessage;
                    LeftButtonText = ForgottenPinLabel;
                    IsLeftButtonVisible = true;
                    break;
            }
        }

        public string Username { get; set; }
        public string Password { get; set; }

        public PinEntryPresentationStyle PresentationStyle { get; set; }


        /// <summary>
        /// A string longer than four characters is ignored, so a fifth digit never replaces the
        /// entry. At exactly four characters the method waits and then hands off to the handler for
        /// the current mode. The handlers call back here with an empty string, and a length of zero
        /// does not submit again.
        /// </summary>
        public async Task SetPinEntry(string pin)
        {
            if (pin.Length > PinMaxLength)
                return;
            PinEntry = pin;
            Raise(nameof(PinEntry));
            Raise(nameof(IsRightButtonVisible));

            //Auto submission

            if (PinEntry.Length == PinMaxLength)
            {
                // The 250 ms pause lets the view show the full four-digit entry before the handler
                // clears it or changes the text.
                await Task.Delay(250);
                switch (PresentationStyle)
                {
                    case PinEntryPresentationStyle.SignIn:
                        await SignIn();
                        break;

                    case PinEntryPresentationStyle.CreateNew:
                        await CreateNew();
                        break;

                    case PinEntryPresentationStyle.Update:
                        await Update();
                        break;
                }
            }
        }

        // Bindables

        private string _pinSuccessMessage = string.Empty;
        /// <summary>
        /// The success overlay shows this text while IsSuccessVisible is true.
        /// </summary>
        public string PinSuccessMessage
        {
            get => _pinSuccessMessage;
            set => RaiseAndUpdate(ref _pinSuccessMessage, value);
        }

        private string _message = string.Empty;
        public string Message
        {
            get => _message;
            set => RaiseAndUpdate(ref _message, value);
        }
        /// <summary>
        /// Title is a plain field, so changing it raises no change notification.
        /// </summary>
        public string Title = string.Empty;
        private string _leftButtonText = string.Empty;
        public string LeftButtonText
        {
            get => _leftButtonText;
            set => RaiseAndUpdate(ref _leftButtonText, value);
        }

        /// <summary>
        /// This is a computed property with no setter, so SetPinEntry raises its change
        /// notification by hand whenever the entry changes.
        /// </summary>
        public bool IsRightButtonVisible => PinEntry.Length > 0;

        /// <summary>
        /// Each failure path sets this to true and raises the notification by hand. Nothing in this
        /// class sets it back to false.
        /// </summary>
        public bool PinMatchFailed { get; set; }

        private bool _isLeftButtonVisible;
        public bool IsLeftButtonVisible
        {
            get => _isLeftButtonVisible;
            set => RaiseAndUpdate(ref _isLeftButtonVisible, value);
        }

        private bool _isSuccessVisible;
        public bool IsSuccessVisible
        {
            get => _isSuccessVisible;
            set => RaiseAndUpdate(ref _isSuccessVisible, value);
        }

        /// <summary>
        /// ForgottenPin raises a change notification for this property without assigning it.
        /// </summary>
        public bool IsForgottenPin { get; set; }
        /// <summary>
        /// CheckForMaxPinFailAttempts sets this and raises the notification.
        /// </summary>
        public bool MaxFailedAttemptsReached { get; set; }

        // Actions

        /// <summary>
        /// Left button action can be cancel or forgotten pin.
        /// </summary>
        public async Task LeftButtonAction()
        {
            // The switch routes on the label currently shown, so renaming ForgottenPinLabel or
            // CancelLabel changes the routing. Any other text does nothing.
            switch (LeftButtonText)
            {
                case ForgottenPinLabel:
                    ForgottenPin();
                    break;
                case CancelLabel:
                    await Restart();
                    break;
            }
        }

        public async Task RightButtonAction()
        {
            // This drops the last character and goes back through SetPinEntry, which updates the
            // delete button's visibility. For example, "123" becomes "12".
            await SetPinEntry(PinEntry.Remove(PinEntry.Length - 1));
        }

        /// <summary>
        /// The success path is the same as SignIn's, except that it reads stored credentials
        /// without a PIN, leaves Username, Password and the session's card details unset, and
        /// publishes a PinAuthenticationMessage with no credentials. A failure here does not count
        /// toward the attempt limit.
        /// </summary>
        public async Task SignInWithBiometrics()
        {
            var data = _keychainService.GetUsernamePasswordFromKeychain();
            if (data != null)
            {
                // Success
                Analytics.TrackEvent("BrariTra Login", SignInTitle, "Biometric Success");
                Title = string.Empty;
                PinSuccessMessage = SigningInMessage;
                IsSuccessVisible = true;
                SetPinEnabled();
                SetUserIsSignedIn();
                MessageHub.Current.PublishAsync(new PinAuthenticationMessage());
                IsBusy = true;
            }
            else
            {
                hapticFeedbackService.Pulse();
                Analytics.TrackEvent("BrariTra Login", SignInTitle, "Biometric Fail");
                Message = PinMatchFailMessage;
                PinMatchFailed = true;
                Raise(nameof(PinMatchFailed));
                await SetPinEntry(string.Empty);
            }
        }

        private void SetUserIsSignedIn()
        {
            _keychainService.BrariTraUserSignedIn = true;
        }

        /// <summary>
        /// This resolves the session and keychain services again rather than using the instance
        /// fields, which is why it can be static. It sets both session flags and the keychain flag.
        /// </summary>
        private static void SetPinEnabled()
        {
            IClientSession clientSession = IoCContainer.Current.Resolve<IClientSession>();
            clientSession.PinAuthenticated = true;
            clientSession.IsPinEnabled = true;

            IKeychainService keychainService = IoCContainer.Current.Resolve<IKeychainService>();
            keychainService.PinEnabled = true;
        }

        /// <summary>
        /// The keychain service is asked for credentials using the entered PIN, and a non-null
        /// result counts as a match. The stored username and password are then kept on this view
        /// model and sent in the authentication message.
        /// </summary>
        private async Task SignIn()
        {
            var data = _keychainService.GetUsernamePasswordFromKeychain(PinEntry);
            if (data != null)
            {
                // Success
                Analytics.TrackEvent("BrariTra Login", SignInTitle, "Pin Success");
                Username = data.Item1;
                Password = data.Item2;
                // Opened again, the app's session holds no card details; the cached ones show the card.
                Models.ClientSession.Current.BrariTraAccountDetails ??= cachedRes;
                Title = string.Empty;
                PinSuccessMessage = SigningInMessage;
                IsSuccessVisible = true;
                SetPinEnabled();
                SetUserIsSignedIn();
                MessageHub.Current.PublishAsync(new PinAuthenticationMessage(data.Item1, data.Item2));  //PIN matches!  
                // IsBusy is set only after the message is published, and the success overlay stays
                // on screen.
                IsBusy = true;
            }
            else
            {
                hapticFeedbackService.Pulse();
                Analytics.TrackEvent("BrariTra Login", SignInTitle, "Pin Fail");
                Message = PinMatchFailMessage;
                PinMatchFailed = true;
                Raise(nameof(PinMatchFailed));
                // The pad is cleared before the failure is counted, so the limit check runs on an
                // empty entry.
                await SetPinEntry(string.Empty);
                FailedAttemptsCount++;
                CheckForMaxPinFailAttempts();
            }
        }

        /// <summary>
        /// The comparison is for equality, so the flag is raised on the fifth wrong PIN. For
        /// example, four failures give a count of 4 and nothing happens; the fifth gives 5 and
        /// MaxFailedAttemptsReached is raised.
        /// </summary>
        private void CheckForMaxPinFailAttempts()
        {
            if (FailedAttemptsCount == MaxFailedAttemptsAllowed)
            {
                MaxFailedAttemptsReached = true;
                Raise(nameof(MaxFailedAttemptsReached));
            }
        }

        /// <summary>
        /// Creating a PIN takes two passes. The first four digits go into _previousPinEntry, and
        /// the second four are compared with them. For example, "1234" then "1234" saves the PIN.
        /// "1234" then "1243" reports a mismatch but keeps "1234", so only the confirming entry has
        /// to be typed again.
        /// </summary>
        private async Task CreateNew()
        {
            // 1st 4 digits entered - we're now trying to confirm it.
            if (string.IsNullOrEmpty(_previousPinEntry))
            {
                _previousPinEntry = PinEntry;
                // The pad is cleared before the text changes. Because an empty string does not
                // resubmit, this call returns without running CreateNew again.
                await SetPinEntry(string.Empty);
                Title = CreateTitle;
                Message = CreateConfirmMessage;
                LeftButtonText = CancelLabel;
                IsLeftButtonVisible = true;
            }
            // 2nd 4 digits was correct!
            else if (_previousPinEntry == PinEntry)
            {
                // The PIN is saved together with Username and Password, which must already be set
                // on this view model, because nothing here fills them in create mode.
                bool wasSavedToKeyChain = _keychainService.SaveToKeychain(PinEntry, Username, Password);
                if (wasSavedToKeyChain)
                {
                    SetUserIsSignedIn();
                    // Success
                    Analytics.TrackEvent("BrariTra Card", "Create Pin", "Create Success");
                    PinSuccessMessage = SuccessMessage;
                    IsSuccessVisible = true;
                    SetPinEnabled();
                    // The two-second wait keeps the success message on screen before navigation is
                    // triggered.
                    await Task.Delay(TimeSpan.FromSeconds(2));
                    MessageHub.Current.PublishAsync(new PinAuthenticationMessage(Username, Password) { PreAuthorised = true, HasComeFromLogin = true});   // PIN Now set!   
                    IsBusy = true;
                }
                else
                {
                    // Saving to the keychain failed - start PIN setup again
                    hapticFeedbackService.Pulse();
                    Analytics.TrackEvent("BrariTra Card", "Create Pin", "Create Fail");
                    Alert.Show("Secure Storage Error", "We were unable to set up your PIN. Please try again.", false, null);
                    // Restart clears the stored first entry, so PIN setup starts again from the
                    // first four digits.
                    await Restart();
                }
            }
            // 2nd 4 digits was incorrect!
            else
            {
                hapticFeedbackService.Pulse();
                Analytics.TrackEvent("BrariTra Card", "Create Pin", "Pin did not match");
                Message = PinMatchFailMessage;
                PinMatchFailed = true;
                Raise(nameof(PinMatchFailed));
                await SetPinEntry(string.Empty);
            }
        }


        /// <summary>
        /// Changing a PIN takes three stages. First the old PIN is verified through the keychain
        /// lookup, then the first new entry is stored, then it is confirmed. For example, old
        /// "1111", then "2222", then "2222" resets the PIN to 2222. A wrong old PIN repeats the
        /// first stage, and a mismatched confirmation repeats only the last one.
        /// </summary>
        private async Task Update()
        {
            // Verify the existing PIN before accepting a new one.
            if (!_updatePinConfirmed)
            {
                var data = _keychainService.GetUsernamePasswordFromKeychain(PinEntry);
                if (data != null)
                {
                    _updatePinConfirmed = true;
                    // Restart shows the new-PIN prompt and sets the left label to Cancel but hides
                    // the button. It appears again after the first new entry.
                    await Restart();
                }
                else
                {
                    hapticFeedbackService.Pulse();
                    Message = PinMatchFailMessage;
                    PinMatchFailed = true;
                    Raise(nameof(PinMatchFailed));
                    await SetPinEntry(string.Empty);
                }
            }
            // 1st 4 digits of the new PIN entered - we're now trying to confirm it.
            else if (string.IsNullOrEmpty(_previousPinEntry))
            {
                _previousPinEntry = PinEntry;
                await SetPinEntry(string.Empty);
                Title = CreateTitle;
                Message = UpdateNewConfirmMessage;
                LeftButtonText = CancelLabel;
                IsLeftButtonVisible = true;
            }
            // 2nd 4 digits was correct!
            else if (_previousPinEntry == PinEntry)
            {
                // Only the new PIN is passed in; the stored credentials are left to the keychain
                // service.
                bool wasPinChanged = _keychainService.ResetPin(PinEntry);
                if (wasPinChanged)
                {
                    // Success
                    Analytics.TrackEvent("BrariTra Card", "Change Pin", "Change Success");
                    PinSuccessMessage = PinSuccessfullyChanged;
                    IsSuccessVisible = true;
                    // The 1.5 second wait keeps the changed message on screen before PinUpdated is
                    // published.
                    await Task.Delay(TimeSpan.FromSeconds(1.5));
                    MessageHub.Current.PublishAsync(new PinAuthenticationMessage() { PinUpdated = true });    //PIN Now changed!   
                    IsBusy = true;
                }
                else
                {
                    // Keychain Error - PIN wasnt updated.
                    hapticFeedbackService.Pulse();
                    Analytics.TrackEvent("BrariTra Card", "Change Pin", "Change Fail");
                    Alert.Show("Secure Storage Error", "We were unable to change your PIN. Please try again.", false, null);

                    await Restart();
                }
            }
            // 4 digits was incorrect!
            else
            {
                hapticFeedbackService.Pulse();
                Analytics.TrackEvent("BrariTra Card", "Change Pin", "Incorrect Old Pin");
                Message = PinMatchFailMessage;
                PinMatchFailed = true;
                Raise(nameof(PinMatchFailed));
                await SetPinEntry(string.Empty);
            }
        }

        /// <summary>
        /// This only records analytics and raises the IsForgottenPin notification. The view uses
        /// the public forgotten-PIN alert strings.
        /// </summary>
        private void ForgottenPin()
        {
            Analytics.TrackEvent("BrariTra Login", "Forgotten Pin", string.Empty);
            Raise(nameof(IsForgottenPin));
        }

        /// <summary>
        /// Restart clears the first entry and the pad and hides the left button. In update mode it
        /// also sets the label to Cancel so the button reads correctly when it is shown again.
        /// _updatePinConfirmed is left unchanged, and sign-in mode only clears the pad.
        /// </summary>
        private async Task Restart()
        {
            _previousPinEntry = string.Empty;
            await SetPinEntry(string.Empty);
            IsLeftButtonVisible = false;

            switch (PresentationStyle)
            {
                case PinEntryPresentationStyle.CreateNew:
                    Title = CreateTitle;
                    Message = CreateMessage;
                    break;
                case PinEntryPresentationStyle.Update:
                    Title = UpdateTitle;
                    Message = UpdateNewMessage;
                    LeftButtonText = CancelLabel;
                    break;
            }
        }

        /// <summary>
        /// The sign-out overlay is shown and the view model marked busy, then after a one-second
        /// pause the sign-out message is published with FromPinReset passed through.
        /// </summary>
        public async Task SignOutUser(bool isForgottenPin = false)
        {
            Title = TitleSignOut;
            PinSuccessMessage = MessageSignOut;
            IsSuccessVisible = true;
            IsBusy = true;
            await Task.Delay(1000);
            MessageHub.Current.PublishAsync(new SignoutMessage { FromPinReset = isForgottenPin });
        }
    }
}
