/*
 * Hosts a ZXing camera surface for one-dimensional barcodes with an overlay layout above it, both
 * placed in one frame that serves as the fragment's root view. Creating the view builds both,
 * OnStart locks portrait and re-attaches views that OnStop removed, and OnResume either asks once
 * for camera permissions or starts scanning. A BarcodeScannerPermissionsMessage later retries the
 * start when every permission is granted. While scanning, a background loop calls autofocus until
 * StopScanning clears the shared autoFocus flag. A decoded code is cut to six characters and sent
 * to BarcodeScannerViewModel.NavigateToWelvalinPage under a loading overlay, and the other buttons
 * publish messages for the manual-entry and recent-scans screens.
 */
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Util;
using ZXing.Mobile;
using ZXing;
using Result = ZXing.Result;
using TinyMessenger;
using NorviVio.Activities.Start;
using TelmeZo.ViewModels;
using TelmeZo.Messages;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using NorviVio.Platform.Controls;
using NorviVio.Helpers;
using Android.Content.PM;
using Android.Graphics;
using Android.App;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace NorviVio.Fragments.BarcodeScanner
{
    public class BarcodeScannerFragment : BaseViewModelFragment<BarcodeScannerViewModel>, IZXingScanner<View>, IScannerView
    {
        private StartPhoneActivity startPhoneActivity;
        /// <summary>
        /// Held from OnStart to OnStop so the permissions message is handled only while the
        /// fragment is started.
        /// </summary>
        private TinyMessageSubscriptionToken barcodeScannerMessageToken;
        /// <summary>
        /// Passed to RequestPermissions to identify this request.
        /// </summary>
        private const int permissionsRequestCode = 101;

        /// <summary>
        /// Stays null if surface creation fails; all scanner calls use null-conditional access for
        /// that reason.
        /// </summary>
        private ZXingSurfaceView scanner;
        /// <summary>
        /// Root view returned from OnCreateView; holds the scanner surface first, with the overlay
        /// on top.
        /// </summary>
        private FrameLayout frame;

        protected override int LayoutResource => Resource.Layout.fragment_page_barcode_scanner;
        public ImageView BarcodeImageView { get; set; }
        public ImageView BarcodeScannerAreaImageView { get; set; }
        public Button TorchButton { get; set; }
        public Button ManualEntryButton { get; set; }
        public Button RecentlyScannedButton { get; set; }
        public FrameLayout BarcodeScannerFrameLayout { get; set; }
        public RelativeLayout BarcodeScannerRelativeLayout { get; set; }
        public WelvalinLoadingSpinnerView LoadingSpinner { get; set; }
        public AndroidX.AppCompat.Widget.Toolbar BarcodeToolbar { get; set; }
        public TextView BarcodeToolbarTitle { get; set; }
        public TextView BarcodeInstructionsTextView { get; set; }
        /// <summary>
        /// Set after the first permission request. Later resumes then only check the grants through
        /// TryToStartScanner and never prompt again.
        /// </summary>
        private bool persmissionsPromptDisplayed { get; set; }

        public override string Title => "Scan Item Barcode".Translate();

        public View CustomOverlayView { get; set; }
        public bool UseCustomOverlayView { get; set; }
        public MobileBarcodeScanningOptions ScanningOptions { get; set; }
        public string TopText { get; set; }
        public string BottomText { get; set; }

        /// <summary>
        /// Read as false while no scanner exists.
        /// </summary>
        public bool IsTorchOn => scanner?.IsTorchOn ?? false;
        public bool IsAnalyzing => scanner?.IsAnalyzing ?? false;
        public bool HasTorch => Activity.PackageManager.HasSystemFeature(PackageManager.FeatureCameraFlash);

        /// <summary>
        /// Shared with the autofocus thread started in StartScanning; clearing it ends that
        /// thread's loop.
        /// </summary>
        private bool autoFocus = true;

        /// <summary>
        /// Each entry is requested in OnResume only if the manifest declares it and it is not yet
        /// granted.
        /// </summary>
        private static readonly string[] RequiredPermissions = new[]
        {
            Android.Manifest.Permission.Camera,
            Android.Manifest.Permission.Flashlight
        };

        /// <summary>
        /// Rotation is off, and the scanner is limited to 1D formats with TryHarder on.
        /// </summary>
        public BarcodeScannerFragment()
        {
            UseCustomOverlayView = true;
            ScanningOptions = new MobileBarcodeScanningOptions
            {
                AutoRotate = false,
                PossibleFormats = new List<BarcodeFormat> { BarcodeFormat.All_1D },
                TryHarder = true
            };
        }

        /// <summary>
        /// Forwards touches on the overlay to the scanner surface under it. An
        /// IllegalArgumentException thrown by that call is caught and ignored.
        /// </summary>
        private void ScannerTouchEvent(object sender, View.TouchEventArgs touchEventArgs)
        {
            try
            {
                (scanner as View)?.OnTouchEvent(touchEventArgs.Event);
            }

            // error can be ingnored
            catch (Java.Lang.IllegalArgumentException)
            {
            }
        }

        private void SubscribeToMessages()
        {
            barcodeScannerMessageToken = MessageHub.Current.Subscribe<BarcodeScannerPermissionsMessage>(ScannerPermssionsStart);
        }

        private void UnsubscribeFromMessages()
        {
            barcodeScannerMessageToken?.Dispose();
            barcodeScannerMessageToken = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The frame and the overlay come from two different layouts. The overlay, built from
            // LayoutResource, holds every control found below.
            frame = (FrameLayout)inflater.Inflate(Resource.Layout.fragment_barcode_scanner, container, false);

            var childLayoutParams = GetChildLayoutParams();

            CustomOverlayView = inflater.Inflate(LayoutResource, null);

            BarcodeScannerFrameLayout = CustomOverlayView.FindViewById<FrameLayout>(Resource.Id.BarcodeScannerFrameLayout);
            BarcodeScannerRelativeLayout = CustomOverlayView.FindViewById<RelativeLayout>(Resource.Id.BarcodeScannerRelativeLayout);
            BarcodeScannerAreaImageView = CustomOverlayView.FindViewById<ImageView>(Resource.Id.BarcodeScannerAreaImageView);
            BarcodeImageView = CustomOverlayView.FindViewById<ImageView>(Resource.Id.BarcodeImageView);
            TorchButton = CustomOverlayView.FindViewById<Button>(Resource.Id.TorchButton);
            ManualEntryButton = CustomOverlayView.FindViewById<Button>(Resource.Id.ManualEntryButton);
            RecentlyScannedButton = CustomOverlayView.FindViewById<Button>(Resource.Id.RecentlyScannedButton);
            LoadingSpinner = CustomOverlayView.FindViewById<WelvalinLoadingSpinnerView>(Resource.Id.LoadingSpinner);
            BarcodeInstructionsTextView = CustomOverlayView.FindViewById<TextView>(Resource.Id.BarcodeInstructionsTextView);

            BarcodeInstructionsTextView.Translate();
            ManualEntryButton.Text = ManualEntryButton.Text.Translate();
            TorchButton.Text = TorchButton.Text.Translate();
            RecentlyScannedButton.Text = RecentlyScannedButton.Text.Translate();

            BarcodeImageView.SetImageBitmap((ViewModel.BarcodeScanner as NGraphics.BitmapImage).Bitmap);
            BarcodeScannerAreaImageView.SetImageBitmap((ViewModel.BarcodeScannerArea as NGraphics.BitmapImage).Bitmap);

            // If the surface can't be built, scanner stays null, the scanner calls below do
            // nothing, and the frame is returned without the surface.
            try
            {
                scanner = new ZXingSurfaceView(Activity, ScanningOptions);
                frame.AddView(scanner as View, childLayoutParams);
                frame.AddView(CustomOverlayView);

                // The torch button is shown and enabled only when the device reports a camera
                // flash.
                TorchButton.Visibility = HasTorch ? ViewStates.Visible : ViewStates.Gone;
                TorchButton.Enabled = HasTorch;

                startPhoneActivity = Activity as StartPhoneActivity;
                startPhoneActivity?.ToggleToolbarScrolling(true);
            }
            catch (InvalidCastException)
            {
                Log.Error("ZXing.Net.Mobile", "Invalid casting of main activity");
            }
            catch
            {
                Log.Error("ZXing.Net.Mobile", "Surface view creation failed");
            }

            HasOptionsMenu = true;
            return frame;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnStart()
        {
            base.OnStart();

            SubscribeToMessages();

            // Forces portrait and then locks the screen in it while scanning; OnStop unlocks it
            // again.
            Activity.RequestedOrientation = ScreenOrientation.Portrait;
            Activity.RequestedOrientation = ScreenOrientation.Locked;

            // OnStop removes both views. On a later start the empty frame gets them back, and the
            // ChildCount check prevents a second copy on the first start, when OnCreateView has
            // already added them.
            if (frame.ChildCount == 0 && scanner != null)
            {
                var childLayoutParams = GetChildLayoutParams();
                frame.AddView(scanner as View, childLayoutParams);
                frame.AddView(CustomOverlayView);
            }

            HidePrimaryNavigation = true;
        }

        public override void OnResume()
        {
            base.OnResume();

            startPhoneActivity?.EditTitleToolbar(Title, true);
            SubscribeToListeners();
            HideKeyboard();
            EnableButtons();

            // Runs only if a toolbar has been assigned; it gets an empty title and an up button.
            Activity.RunOnUiThread(() =>
            {
                if (BarcodeToolbar != null)
                {
                    BarcodeToolbar.Title = string.Empty;
                    startPhoneActivity?.SetSupportActionBar(BarcodeToolbar);
                    startPhoneActivity?.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                }
            });

            // First resume: request the missing permissions, or start scanning at once if none are
            // missing. Every later resume goes through TryToStartScanner, which never prompts.
            if (!persmissionsPromptDisplayed)
            {
                var permissionsToRequest = new List<string>();

                // When the "pref_use_camera" preference is on, no permissions are collected, so
                // scanning starts right away.
                if (!UseCameraDuringUITest())
                {
                    foreach (var permission in RequiredPermissions)
                    {
                        if (PlatformChecks.IsPermissionInManifest(Context, permission) && !PlatformChecks.IsPermissionGranted(Context, permission))
                        {
                            permissionsToRequest.Add(permission);
                        }
                    }
                }

                if (permissionsToRequest.Any())
                {
                    RequestPermissions(permissionsToRequest.ToArray(), permissionsRequestCode);
                    persmissionsPromptDisplayed = true;
                }
                else
                {
                    StartScanning(ScannerHandler, ScanningOptions);
                }
            }
            else
            {
                TryToStartScanner();
            }
        }

        public override void OnPause()
        {
            // Hides the overlay, ends scanning and the autofocus loop, then turns the torch off
            // before detaching handlers.
            startPhoneActivity?.RemoveToolbarTitleText();

            HideLoadingScreen();
            StopScanning();
            Torch(false);
            UnsubscribeFromListeners();

            base.OnPause();
        }

        public void ScannerPermssionsStart(BarcodeScannerPermissionsMessage message)
        {
            TryToStartScanner();
        }

        /// <summary>
        /// Starts scanning only if every permission in RequiredPermissions is granted. If one is
        /// missing it does nothing and does not prompt.
        /// </summary>
        private void TryToStartScanner()
        {
            var permissionsGranted = true;

            foreach (var permission in RequiredPermissions)
            {
                // The flag stays true only if every entry in RequiredPermissions is granted.
                permissionsGranted = permissionsGranted && PlatformChecks.IsPermissionGranted(Context, permission);
            }

            if (permissionsGranted)
            {
                StartScanning(ScannerHandler, ScanningOptions);
            }
        }

        /// <summary>
        /// Shuts the camera down and empties the frame, so OnStart can rebuild it. FullUser hands
        /// rotation back to the user's setting.
        /// </summary>
        public override void OnStop()
        {
            if (scanner != null)
            {
                scanner.ShutdownCamera();
                frame.RemoveView(scanner);
            }

            frame.RemoveView(CustomOverlayView);

            Activity.RequestedOrientation = ScreenOrientation.FullUser;
            UnsubscribeFromMessages();
            base.OnStop();
        }

        private void SubscribeToListeners()
        {
            BarcodeScannerRelativeLayout.Touch += ScannerTouchEvent;
            TorchButton.Click += TorchButton_Click;
            ManualEntryButton.Click += ManualEntryButton_Click;
            RecentlyScannedButton.Click += RecentlyScannedButton_Click;
        }

        private void UnsubscribeFromListeners()
        {
            if (TorchButton != null)
            {
                TorchButton.Click -= TorchButton_Click;
            }

            if (ManualEntryButton != null)
            {
                ManualEntryButton.Click -= ManualEntryButton_Click;
            }

            if (RecentlyScannedButton != null)
            {
                RecentlyScannedButton.Click -= RecentlyScannedButton_Click;
            }

            if (BarcodeScannerRelativeLayout != null)
            {
                BarcodeScannerRelativeLayout.Touch -= ScannerTouchEvent;
            }
        }

        private void TorchButton_Click(object sender, EventArgs e)
        {
            ToggleTorch();
        }

        private void ManualEntryButton_Click(object sender, EventArgs e)
        {
            // The buttons stay disabled until the welvalin OnResume calls EnableButtons. This blocks a
            // second tap from publishing the message again.
            DisableButtons();
            MessageHub.Current.PublishAsync(new BarcodeManualEntryMessage(true));
        }

        /// <summary>
        /// Same pattern as manual entry: the buttons are disabled before the message is published.
        /// </summary>
        private void RecentlyScannedButton_Click(object sender, EventArgs e)
        {
            DisableButtons();
            MessageHub.Current.PublishAsync(new BarcodeRecentScansMessage());
        }

        private void EnableButtons()
        {
            if (TorchButton != null)
            {
                TorchButton.Enabled = true;
            }
            if (ManualEntryButton != null)
            {
                ManualEntryButton.Enabled = true;
            }
            if (RecentlyScannedButton != null)
            {
                RecentlyScannedButton.Enabled = true;
            }
        }

        private void DisableButtons()
        {
            if (TorchButton != null)
            {
                TorchButton.Enabled = false;
            }
            if (ManualEntryButton != null)
            {
                ManualEntryButton.Enabled = false;
            }
            if (RecentlyScannedButton != null)
            {
                RecentlyScannedButton.Enabled = false;
            }
        }

        /// <summary>
        /// Scanning stops first, so no further results arrive during navigation. Example:
        /// "12345678" becomes "123456", while "1234" passes through unchanged.
        /// </summary>
        private async void ScannerHandler(Result result)
        {
            StopScanning();
            var productId = result.Text.Length > 6 ? result.Text.Substring(0, 6) : result.Text;
            // The navigation task starts here, before the torch is switched off and the overlay
            // drawn, and is awaited afterwards through TaskRunner.RunSafe.
            var task = BarcodeScannerViewModel.NavigateToWelvalinPage(productId);
            Torch(false);
            DisplayLoadingScreen();
            await TaskRunner.RunSafe(task);

            // The overlay is removed only if the task reports completion after RunSafe returns. If
            // it does not, the overlay stays until OnPause hides it.
            if (task.IsCompleted)
            {
                HideLoadingScreen();
            }
        }

        /// <summary>
        /// Draws a translucent white foreground and disables all three buttons. HideLoadingScreen
        /// restores a transparent foreground and enables them.
        /// </summary>
        private void DisplayLoadingScreen()
        {
            Activity.RunOnUiThread(() =>
            {
                LoadingSpinner.Visibility = ViewStates.Visible;
                BarcodeScannerFrameLayout.Foreground = new ColorDrawable(Color.ParseColor("#73FFFFFF"));
                TorchButton.Enabled = false;
                ManualEntryButton.Enabled = false;
                RecentlyScannedButton.Enabled = false;
            });
        }

        private void HideLoadingScreen()
        {
            Activity.RunOnUiThread(() =>
            {
                LoadingSpinner.Visibility = ViewStates.Gone;
                BarcodeScannerFrameLayout.Foreground = new ColorDrawable(Color.ParseColor("#00FFFFFF"));
                TorchButton.Enabled = true;
                ManualEntryButton.Enabled = true;
                RecentlyScannedButton.Enabled = true;
            });
        }

        /// <summary>
        /// The options passed in replace ScanningOptions, so calling without any stores null. Each
        /// call starts its own background thread, which calls AutoFocus every 2000 ms until
        /// StopScanning clears autoFocus. The loop therefore ends within one sleep interval of
        /// stopping.
        /// </summary>
        public void StartScanning(Action<Result> scanResultHandler, MobileBarcodeScanningOptions options = null)
        {
            ScanningOptions = options;
            scanner?.StartScanning(scanResultHandler, ScanningOptions);
            autoFocus = true;
            new Thread(new ThreadStart(() =>
            {
                while (autoFocus)
                {
                    scanner?.AutoFocus();
                    Thread.Sleep(2000);
                }
            })).Start();
        }
        public void StopScanning()
        {
            autoFocus = false;
            scanner?.StopScanning();
        }

        /// <summary>
        /// These wrappers forward to the scanner surface and do nothing while it is null.
        /// </summary>
        public void PauseAnalysis()
        {
            scanner?.PauseAnalysis();
        }

        public void ResumeAnalysis()
        {
            scanner?.ResumeAnalysis();
        }

        public void Torch(bool on)
        {
            scanner?.Torch(on);
        }

        public void AutoFocus()
        {
            scanner?.AutoFocus();
        }

        public void AutoFocus(int x, int y)
        {
            scanner?.AutoFocus(x, y);
        }

        public void ToggleTorch()
        {
            scanner?.ToggleTorch();
        }

        /// <summary>
        /// Fills the parent in both directions with weight 1; used for the scanner surface in
        /// OnCreateView and again in OnStart.
        /// </summary>
        private LinearLayout.LayoutParams GetChildLayoutParams()
        {
            return new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)
            {
                Weight = 1
            };
        }

        /// <summary>
        /// Reads "pref_use_camera" from the default shared preferences, defaulting to false; true
        /// skips the permission requests in OnResume.
        /// </summary>
        private bool UseCameraDuringUITest()
        {
            return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context).GetBoolean("pref_use_camera", false);
        }
    }
}
