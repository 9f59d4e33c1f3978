/*
 * Shows the Braritra card screen in one of two forms: a rotated card with the holder's details,
 * credit and a QR code, or an error panel when the card is unavailable or has no credit.
 * OnCreateView binds every view, and then SetUpUI picks one of three states once, from the view
 * model and the client session. OnResume rebuilds the QR code, forces portrait and subscribes to
 * session changes, which refill the card fields through UpdateCardUIDetails. OnPause removes that
 * handler and gives back rotation. Clicks on the close area and on the error text are routed by
 * the type of the hosting activity.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Telephony;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;

using Bumptech.Glide;

using NorviVio.Activities;
using NorviVio.Activities.Start;
using NorviVio.Helpers;
using NorviVio.Platform.Enumerations;
using TelmeZo;
using TelmeZo.Models;
using TelmeZo.ViewModels.Braritra;

using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;

using QRCodeBitmapTypes = ZXing.Common.EncodingOptions;
using QRCodeFormatTypes = ZXing.BarcodeFormat;
using QRCodeHandlerTypes = ZXing.Mobile.BarcodeWriter;

namespace NorviVio.Fragments.BrariTra
{
    /// <summary>
    /// Gets its data through the BrariTraCardViewModel held by the base class. It is its own click
    /// listener for the close area and the error text.
    /// </summary>
    public class CardFragment : BaseViewModelFragment<BrariTraCardViewModel>, View.IOnClickListener
    {
        #region Public Properties

        /// <summary>
        /// Read only in SetUpUI. When it is set and the view model has no card number yet, a
        /// loading spinner is laid over the card area.
        /// </summary>
        public bool CachedMode;

        /// <summary>
        /// Decides how the close button leaves the screen from StartPhoneActivity: a plain back
        /// press when set, otherwise the Braritra fragments are popped.
        /// </summary>
        public bool ContingencyEnabled;

        /// <summary>
        /// One layout holds both the card views and the error views. Which set shows is switched by
        /// ToggleCardElements and ToggleErrorElements.
        /// </summary>
        protected override int LayoutResource => Resource.Layout.fragment_error_card_layout;

        #endregion

        #region Private Properties

        private ConstraintLayout rootCardConstrainLayout            { get; set; }
        private View closeButtonContainer                           { get; set; }

        private ImageView closeButton                               { get; set; }
        private ImageView logoImageView                             { get; set; }

        private TextView toolbarTitle                               { get; set; }
        private ConstraintLayout cardConstraintLayout               { get; set; }

        private TextView customerNametextView                       { get; set; }
        private TextView validFromTextView                          { get; set; }
        private TextView expiryTextView                             { get; set; }
        private TextView cardNumberTextView                         { get; set; }
        private TextView issueNumberTextView                        { get; set; }
        private TextView availableCreditTextView                    { get; set; }
        private ImageView qrImageView                               { get; set; }
        /// <summary>
        /// Parsed from the "MM/yy" expiry string. It stays null when parsing fails, and a null
        /// value makes both expiry comparisons false, so a card without a readable expiry is never
        /// treated as expired.
        /// </summary>
        private DateTime? cardExpiredDate                           { get; set; }

        private TextView errorTitle                                 { get; set; }
        private TextView errorText                                  { get; set; }
        private TextView errorTextExtra                             { get; set; }

        /// <summary>
        /// These views are switched along with the card or error set: imageView12 goes with the
        /// error set and the rest go with the card set.
        /// </summary>
        private ImageView imageView3                                { get; set; }
        private ImageView imageView11                               { get; set; }
        private ImageView imageView12                               { get; set; }
        private TextView textView                                   { get; set; }
        private TextView textView14                                 { get; set; }
        private TextView textView16                                 { get; set; }
        private TextView textView17                                 { get; set; }

        #endregion

        #region Constructors

        public CardFragment()
        {
        }

        /// <summary>
        /// Constructor taking a JNI handle, used by the Xamarin.Android runtime when it wraps an
        /// existing Java instance of this fragment.
        /// </summary>
        public CardFragment(IntPtr intPtr, Android.Runtime.JniHandleOwnership jniHandleOwnership)
        {
        }

        #endregion

        #region UI, Clicks Setup

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            // The base class builds the view from LayoutResource. Views must be found before
            // SetUpUI, because every later step writes through these fields.
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            FindViewsById(view);
            SetUpUI();

            ClientSession.Current.IsPinRequired = false;

            TelmeZo.Analytics.TrackEvent(AnalyticsSection.Footer.ToString(), 
                "Card View", 
                string.Empty);

            return view;
        }

        public override void OnResume()
        {
            // The QR code is rebuilt on each resume as well as on each account update, so coming
            // back to the screen shows the current QR string.
            base.OnResume();
            GetQRCode();

            // The last request, Portrait, is the one that holds while the card is on screen.
            Activity.RequestedOrientation = Android.Content.PM.ScreenOrientation.Locked;
            Activity.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;

            // Subscribed here and removed in OnPause, so one handler is attached while the
            // fragment is resumed. Without the removal, each resume would add another handler and
            // updates would reach a paused view.
            ClientSession.Current.PropertyChanged += BraritradetailsUpdated;
        }

        public override void OnPause()
        {
            ClientSession.Current.PropertyChanged -= BraritradetailsUpdated;

            // When nested in a PinFragment the orientation is left as it is; otherwise the
            // activity gets back user-controlled rotation.
            if (!(ParentFragment is PinFragment))
            {
                Activity.RequestedOrientation = Android.Content.PM.ScreenOrientation.FullUser;
            }

            base.OnPause();
        }

        private void FindViewsById(View view)
        {
            rootCardConstrainLayout = view.FindViewById<ConstraintLayout>(Resource.Id.rootCardConstrainLayout);
            closeButtonContainer = view.FindViewById<View>(Resource.Id.closeButtonContainer);
            closeButton = view.FindViewById<ImageView>(Resource.Id.closeButton);
            logoImageView = view.FindViewById<ImageView>(Resource.Id.logoImageView);
            toolbarTitle = view.FindViewById<TextView>(Resource.Id.toolbarTitle);
            cardConstraintLayout = view.FindViewById<ConstraintLayout>(Resource.Id.cardConstraintLayout);
            customerNametextView = view.FindViewById<TextView>(Resource.Id.customerNametextView);
            validFromTextView = view.FindViewById<TextView>(Resource.Id.validFromTextView);
            expiryTextView = view.FindViewById<TextView>(Resource.Id.expiryTextView);
            cardNumberTextView = view.FindViewById<TextView>(Resource.Id.cardNumberTextView);
            issueNumberTextView = view.FindViewById<TextView>(Resource.Id.issueNumberTextView);
            qrImageView = view.FindViewById<ImageView>(Resource.Id.qrImageView);
            errorTitle = view.FindViewById<TextView>(Resource.Id.errorTitle);
            errorText = view.FindViewById<TextView>(Resource.Id.errorText);
            errorTextExtra = view.FindViewById<TextView>(Resource.Id.errorTextExtra);
            imageView3 = view.FindViewById<ImageView>(Resource.Id.imageView3);
            imageView11 = view.FindViewById<ImageView>(Resource.Id.imageView11);
            imageView12 = view.FindViewById<ImageView>(Resource.Id.imageView12);
            textView = view.FindViewById<TextView>(Resource.Id.textView);
            textView14 = view.FindViewById<TextView>(Resource.Id.textView14);
            textView16 = view.FindViewById<TextView>(Resource.Id.textView16);
            textView17 = view.FindViewById<TextView>(Resource.Id.textView17);
            availableCreditTextView = view.FindViewById<TextView>(Resource.Id.availableCreditTextView);
        }

        /// <summary>
        /// Chooses among three states in order: unavailable, no credit, card shown. The first test
        /// that passes wins, so an expired card with zero credit shows the unavailable message.
        /// </summary>
        private void SetUpUI()
        {
            closeButtonContainer.SetOnClickListener(this);

            try
            {
                // "MM/yy" yields the first day of that month at midnight, so a card counts as
                // expired from the start of its printed month. A null or empty expiry throws, is
                // logged with the exception message, and leaves cardExpiredDate as it was.
                cardExpiredDate = DateTime.ParseExact(ViewModel?.BrariTraDetails?.ExpiryDate ?? string.Empty, "MM/yy", CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Card does not have an expiry date.");
                IoCContainer.Current.Resolve<TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces.IAppCenterLoggingProvider>().TrackEvent(this.GetType()?.Name, ex.Message, null, "SetUpUI");
            }

            // The card is unavailable when a non-directory card has no card number in the
            // session's account details, or when the parsed expiry is in the past. With a null
            // view model, IsDirectoryCard == false is false, so only the expiry test can apply.
            // OnClick repeats this test, and the two must stay identical.
            if ((ViewModel?.BrariTraDetails?.IsDirectoryCard == false
                &&
                string.IsNullOrEmpty(ClientSession.Current.BrariTraAccountDetails.CardNumber))
                ||
                cardExpiredDate < DateTime.Now)
            {
                SetErrorCardConstraints();

                toolbarTitle.Text = "Card Unavailable";
                errorTitle.Text = "CARD UNAVAILABLE";

                // The ^^ delimiter marks the support number span, which is drawn with Underline
                // set. The whole errorText is then made clickable so OnClick can open the dialler.
                errorText.SetCustomFontforSubString("^^",
                    new FontPropertiesObject
                    {
                        Text = "Sorry we can’t show your card right now. Pease call our Customer Services team on ^^0306 999 0123*^^ for more information.",
                        Context = Context as Activity,
                        Underline = true
                    });

                errorText.SetOnClickListener(this);
                errorTextExtra.Text = "* For call charges contact your service provider.";
            }
            else if (ViewModel?.BrariTraDetails?.AvailableCredit == 0) // No Available Credit
            {
                // Reached only when AvailableCredit is exactly zero. A null view model or null
                // details makes the comparison false, and control falls through to the card state.
                SetErrorCardConstraints();

                toolbarTitle.Text = "Insufficient Credit";
                errorTitle.Text = "INSUFFICIENT CREDIT AVAILABLE";

                // The payment link is marked and clickable only while the session is connected.
                // Offline, the same sentence is shown as plain text with no click listener.
                if (ClientSession.Current?.IsConnected ?? false)
                {
                    errorText.SetCustomFontforSubString("^^",
                        new FontPropertiesObject
                        {
                            Text = "You have insufficient credit available on your account. Please ^^make a payment^^ towards your braritra balance.",
                            Context = Context as Activity,
                            Underline = true,
                        });

                    errorText.SetOnClickListener(this);
                }
                else
                {
                    errorText.Text = "You have insufficient credit available on your account. Please make a payment towards your braritra balance.";
                }

                // Cleared because this state has no call-charges footnote.
                errorTextExtra.Text = string.Empty;
            }
            else // Successfully shows the details for the card
            {
                // Only the card set is made visible here; the error views keep the visibility they
                // have in the layout.
                ToggleCardElements(ViewStates.Visible);

                // Turned 90 degrees and enlarged 1.15 times on both axes, so the card lies across
                // the portrait screen.
                cardConstraintLayout.Rotation = 90f;
                cardConstraintLayout.ScaleX = 1.15f;
                cardConstraintLayout.ScaleY = 1.15f;

                // The spinner spans the root from start to end, between the logo's bottom and the
                // credit text's top.
                if (string.IsNullOrEmpty(ViewModel?.BrariTraDetails?.CardNumber) && CachedMode)
                {
                    rootCardConstrainLayout.AddWelvalinLoadingSpinnerWithCustomConstrains(
                        rootCardConstrainLayout,
                        ConstraintSet.Start,
                        logoImageView,
                        ConstraintSet.Bottom,
                        rootCardConstrainLayout,
                        ConstraintSet.End,
                        availableCreditTextView,
                        ConstraintSet.Top,
                        WelvalinLoadingSpinnerType.Default,
                        false,
                        0f,
                        Resource.Color.vodafone_red_app,
                        0f,
                        0f,
                        false);
                }

                // Fills the fields now. Later account updates refresh them through
                // BraritradetailsUpdated.
                UpdateCardUIDetails();
            }
        }

        /// <summary>
        /// Rearranges the root layout for both error states. The card is pinned 16 dp from both
        /// sides and its bottom constraint is removed. The logo becomes a 60 dp bar across the top,
        /// where width 0 means match constraints. The close area moves to the start, 16 dp up from
        /// the logo's bottom. Cloning first keeps every other constraint unchanged when the set is
        /// applied.
        /// </summary>
        private void SetErrorCardConstraints()
        {
            var converter = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();

            ConstraintSet constraintSet = new ConstraintSet();
            constraintSet.Clone(rootCardConstrainLayout);

            constraintSet.Connect(cardConstraintLayout.Id, ConstraintSet.Start, rootCardConstrainLayout.Id, ConstraintSet.Start, converter.GetPixelFromDips(16));
            constraintSet.Connect(cardConstraintLayout.Id, ConstraintSet.End, rootCardConstrainLayout.Id, ConstraintSet.End, converter.GetPixelFromDips(16));
            constraintSet.Clear(cardConstraintLayout.Id, ConstraintSet.Bottom);

            constraintSet.Connect(logoImageView.Id, ConstraintSet.Top, rootCardConstrainLayout.Id, ConstraintSet.Top, 0);
            constraintSet.ConstrainHeight(logoImageView.Id, converter.GetPixelFromDips(60));
            constraintSet.ConstrainWidth(logoImageView.Id, 0);

            constraintSet.Clear(closeButtonContainer.Id, ConstraintSet.End);
            constraintSet.Connect(closeButtonContainer.Id, ConstraintSet.Start, rootCardConstrainLayout.Id, ConstraintSet.Start);
            constraintSet.Connect(closeButtonContainer.Id, ConstraintSet.Bottom, logoImageView.Id, ConstraintSet.Bottom, converter.GetPixelFromDips(16));

            constraintSet.ApplyTo(rootCardConstrainLayout);

            // The card is shrunk to 0.95 with a white and gray background, and a white 18 by 18
            // back icon replaces the close image over the black logo bar.
            cardConstraintLayout.ScaleX = 0.95f;
            cardConstraintLayout.ScaleY = 0.95f;
            cardConstraintLayout.SetBackgroundResource(Resource.Drawable.card_bg_white_details_gray);
            logoImageView.SetBackgroundColor(Color.Black);
            closeButton.SetImageBitmap((IoCContainer.Current.Resolve<TotalPlatformCommon.Shared.Providers.SupportProviders.ISvgProvider>().GetSvgImage("BackIconWhite",
                18,
                18,
                TelmeZo.Enumerations.UnitType.Device) as NGraphics.BitmapImage).Bitmap);

            ToggleCardElements(ViewStates.Gone);
            ToggleErrorElements(ViewStates.Visible);
        }

        /// <summary>
        /// Does nothing when the QR string is null or empty, so any earlier bitmap stays in the
        /// view. Otherwise "01" is appended to the QR string, and the result is encoded as a 600 by
        /// 600 QR bitmap.
        /// </summary>
        private void GetQRCode()
        {
            if (!string.IsNullOrEmpty(ViewModel?.BrariTraDetails?.QRString))
            {
                var set0 = "01";
                var qrCodeText = ViewModel.BrariTraDetails.QRString + set0;

                QRCodeHandlerTypes writer = new QRCodeHandlerTypes
                {
                    Format = QRCodeFormatTypes.QR_CODE,
                    Options = new QRCodeBitmapTypes
                    {
                        Height = 600,
                        Width = 600
                    }
                };

                Bitmap bitmap = writer.Write(qrCodeText);

                qrImageView.SetImageBitmap(bitmap);
            }
        }

        /// <summary>
        /// Refreshes only when BrariTraAccountDetails changes on the session; other property
        /// changes are ignored.
        /// </summary>
        private void BraritradetailsUpdated(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ClientSession.Current.BrariTraAccountDetails))
            {
                UpdateCardUIDetails();
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Writes every card field from the view model and then rebuilds the QR code. IssueNumber
        /// is padded to two digits, so 3 becomes "ISSUE 03". When the view model or details is
        /// null, the whole expression is null and the text reads "ISSUE ". Missing credit text
        /// falls back to £0.00.
        /// </summary>
        public void UpdateCardUIDetails()
        {
            customerNametextView.Text = ViewModel?.BrariTraDetails?.FullName;
            validFromTextView.Text = ViewModel?.BrariTraDetails?.StartDate;
            expiryTextView.Text = ViewModel?.BrariTraDetails?.ExpiryDate;
            cardNumberTextView.Text = ViewModel?.BrariTraDetails?.CardNumber;
            issueNumberTextView.Text = $"ISSUE {ViewModel?.BrariTraDetails?.IssueNumber.ToString("00")}";
            availableCreditTextView.Text = ViewModel?.BrariTraDetails?.GetAvaiableCreditString() ?? "£0.00";
            GetQRCode();
        }

        /// <summary>
        /// Any view added to the card area must be listed here too, or it keeps its layout
        /// visibility in the error states.
        /// </summary>
        public void ToggleCardElements(ViewStates viewState)
        {
            customerNametextView.Visibility = viewState;
            validFromTextView.Visibility = viewState;
            expiryTextView.Visibility = viewState;
            cardNumberTextView.Visibility = viewState;
            issueNumberTextView.Visibility = viewState;
            qrImageView.Visibility = viewState;
            imageView3.Visibility = viewState;
            imageView11.Visibility = viewState;
            textView.Visibility = viewState;
            textView14.Visibility = viewState;
            textView16.Visibility = viewState;
            textView17.Visibility = viewState;
            availableCreditTextView.Visibility = viewState;
        }

        public void ToggleErrorElements(ViewStates viewState)
        {
            toolbarTitle.Visibility = viewState;
            errorTitle.Visibility = viewState;
            errorText.Visibility = viewState;
            errorTextExtra.Visibility = viewState;
            imageView12.Visibility = viewState;
        }

        #endregion

        #region Click Events

        public void OnClick(View v)
        {
            switch (v.Id)
            {
                // SplashActivity dismisses its Braritra frame layout. Any other host ignores the
                // click.
                case Resource.Id.closeButtonContainer:

                    if (Context is StartPhoneActivity)
                    {
                        if (ContingencyEnabled)
                        {
                            (Context as StartPhoneActivity).OnBackPressed();
                        }
                        else
                        {
                            (Context as StartPhoneActivity).PopBraritraFragments();
                        }
                    }
                    else if (Context is SplashActivity)
                    {
                        (Context as SplashActivity).DismissBraritraFrameLayout();
                    }
                    break;

                // Only StartPhoneActivity, while connected, acts on this click. In the unavailable
                // state it opens the dialler with the support number. In the no-credit state it
                // closes Braritra and routes to the in-app payment page.
                case Resource.Id.errorText:

                    if (Context is StartPhoneActivity)
                    {
                        if (ClientSession.Current?.IsConnected ?? false)
                        {
                            // Repeats the unavailable test from SetUpUI, so the tap does what the
                            // shown message offers.
                            if ((ViewModel?.BrariTraDetails?.IsDirectoryCard == false &&
                                string.IsNullOrEmpty(ClientSession.Current.BrariTraAccountDetails.CardNumber)) ||
                                cardExpiredDate < DateTime.Now)
                            {
                                // ActionDial opens the dialler with the number filled in but does
                                // not place the call. It starts only when the telephony service
                                // lookup yields a TelephonyManager; otherwise the tap does
                                // nothing.
                                var intent = new Intent(Intent.ActionDial);

                                if (Context.GetSystemService(Android.Content.Context.TelephonyService) is TelephonyManager telephonyManager)
                                {
                                    intent.SetData(Android.Net.Uri.Parse("tel:0306 999 0123"));
                                    Context.StartActivity(intent);
                                }
                            }
                            else if (ViewModel.BrariTraDetails.AvailableCredit == 0)
                            {
                                (Context as StartPhoneActivity)?.PopBraritraFragments();
                                // The Braritra fragments are popped first, so the account page
                                // opens with the card screen already gone.
                                TelmeZo.Infrastructure.MessageHub.Current.PublishAsync(
                                    new TelmeZo.Messages.MyAccountMessage(
                                        TelmeZo.Messages.MyAccountMessageInstruction.FromUrl)
                                    {
                                        TargetUrl = "secure/account/myaccount/braritra/payment"
                                    });
                            }
                        }
                    }

                    break;
            }
        }

        #endregion
    }
}
