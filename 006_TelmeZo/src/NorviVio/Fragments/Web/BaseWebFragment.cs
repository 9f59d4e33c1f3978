/*
 * Hosts a web page in a fragment with its own top bar: a left image button that goes back or
 * closes, a left text button and a close text button, whose states follow the web history.
 * OnCreateView builds and configures the view once and caches it in ContainerView, OnViewCreated
 * loads transferSessionUrl with any headers, and OnResume and OnPause attach and detach the button
 * and layout handlers. CustomWebViewClient calls back to show or hide the loader, refresh the
 * buttons and close through the left button. On phones a global layout listener pads the page
 * above the soft keyboard.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Java.Interop;
using NorviVio.Activities.Start;
using NorviVio.Helpers;
using NorviVio.Platform.Controls;
using NorviVio.WebViewClients;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Services.Interfaces;
using TelmeZo.ViewModels;
using NGraphics;
using TotalPlatformCommon.Android.AndroidInterfaceImplementations.Interfaces;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using TotalPlatformCommon.Shared;
using static NorviVio.WebViewClients.CustomWebViewClient;
using System.Threading.Tasks;
using TelmeZo.Models;

namespace NorviVio.Fragments.Web
{
    public class BaseWebFragment : BaseViewModelFragment<WebViewViewModel>, IWebView
    {
        private WebViewViewModel viewModel;
        protected CustomWebViewClient customWebViewClient;
        private WelvalinLoadingSpinnerViewGrey loadingView;
        /// <summary>
        /// The page OnViewCreated loads, with Headers if given.
        /// </summary>
        protected string transferSessionUrl;

        private ImageButton LeftImageButton;
        private TextView LeftTextButton;
        private readonly Action closeAction;

        public delegate void CloseFunction();
        
        public string TargetUrl { get; set; }
        public View ContainerView { get; set; }
        /// <summary>
        /// Visible-frame bottom recorded when the view was built; TreeObserver_GlobalLayout
        /// compares against it to detect the keyboard.
        /// </summary>
        public int OriginalFrameDimensionsBottom { get; set; }
        public ViewGroup.LayoutParams OriginalLayoutParams { get; set; }
        public int HeightOffset { get; set; }
        public bool KeyboardShown { get; set; }
        public LockableNestedScrollView RootScrollView { get; set; }
        public LinearLayout ScrollViewChildContainer { get; set; }
        public TextView CloseButton { get; set; }
        protected TextView PageTitleTextView;
        protected WebView WebView;

        protected IDictionary<string, string> Headers;

        public StartPhoneActivity ParentAc { get; set; }
        public RelativeLayout WebViewContainer { get; set; }
        /// <summary>
        /// Called on close by the close button, the left button and NavigateBack; the host sets it.
        /// </summary>
        public CloseFunction CloseCallback { get; set; }
        /// <summary>
        /// Shown as the page title and compared with "My Account" and "Sign In" to pick the account
        /// button layout, analytics and the chat message; it must be set before OnCreateView reads
        /// it.
        /// </summary>
        public string TitleText;
        public bool IsFullScreen { get; set; }

        /// <summary>
        /// Static, so shared by every instance: the lower-cased transfer URL up to the first
        /// "secure", so "abc/secure/login" gives "abc/". It keeps its last value when a URL without
        /// "secure" is loaded.
        /// </summary>
        public static string baseUrl;
        public static string scheme;

        private TotalPlatformCommon.Shared.Providers.Interfaces.IStringProvider _stringProvider;
        protected override int LayoutResource => Resource.Layout.FragmentWebView;

        public override bool AdsSupported => true;

        /// <summary>
        /// An empty constructor lets Android recreate the fragment; the other constructors chain
        /// through the closeAction one.
        /// </summary>
        public BaseWebFragment() { }
        public BaseWebFragment(Action closeAction) : this()
        {
            this.closeAction = closeAction;
        }

        private bool scaleToMobile;
        private bool isHelpUrl;
        public BaseWebFragment(string transferSessionUrl, Action closeAction, bool scaleToMobile = false, bool isHelpUrl = false) : this(closeAction)
        {
            this.transferSessionUrl = transferSessionUrl;
            this.scaleToMobile = scaleToMobile;
            this.isHelpUrl = isHelpUrl;
        }

        public BaseWebFragment(string transferSessionUrl, IDictionary<string, string> headers,  Action closeAction) : this(closeAction)
        {
            this.transferSessionUrl = transferSessionUrl;
            Headers = headers;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // Built only once; later calls hand back the same view and its loaded page instead of
            // inflating again.
            if (ContainerView == null)
            {
                _stringProvider = IoCContainer.Current.Resolve<TotalPlatformCommon.Shared.Providers.Interfaces.IStringProvider>();
                ContainerView = inflater.Inflate(Resource.Layout.FragmentWebView, container, attachToRoot: false);

                FindViewsById(ContainerView);
                // A clickable view consumes taps, so the spinner blocks touches to the page while
                // visible.
                loadingView.Clickable = true;
                HeightOffset = 0;

                Android.Graphics.Rect rect = new Android.Graphics.Rect();
                ContainerView.GetWindowVisibleDisplayFrame(rect);
                // Bottom of the visible window frame before any keyboard appears; the baseline for
                // keyboard padding.
                OriginalFrameDimensionsBottom = rect.Bottom;
                if (DeviceDetail.Current.Client.AppMode != AppMode.Tablet)
                {
                    // Keyboard padding applies only outside tablet mode; OnResume and OnPause add
                    // and remove the same handler.
                    ContainerView.ViewTreeObserver.GlobalLayout += TreeObserver_GlobalLayout;
                }

                OriginalLayoutParams = ContainerView.LayoutParameters;
                loadingView.Visibility = ViewStates.Gone;

                var svgProvider = IoCContainer.Current.Resolve<TotalPlatformCommon.Shared.Providers.SupportProviders.ISvgProvider>();
                LeftImageButton.SetImageBitmap((svgProvider.GetSvgImage("CloseIcon", 18, 18) as BitmapImage).Bitmap);

                PageTitleTextView.Text = TitleText;

                CloseButton.Translate();

                // Must run before OnViewCreated loads a URL, since it creates customWebViewClient,
                // which OnResume and the button handlers also use.
                ConfigureWebView();

                WebView.Settings.JavaScriptEnabled = true;
                // Starts at 100% scale; wide viewport with overview mode fits wide pages to the
                // screen width, and pinch zoom is allowed without on-screen zoom controls.
                WebView.SetInitialScale(100);
                WebView.Settings.UseWideViewPort = true;
                WebView.Settings.LoadWithOverviewMode = true; 
                WebView.Settings.SetSupportZoom(true);
                WebView.Settings.BuiltInZoomControls = true;
                WebView.Settings.DisplayZoomControls = false;
                base.OnCreateView(inflater, container, savedInstanceState);
            }

            return ContainerView;
        }

        public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
        {
            // Runs after every OnCreateView, including when the cached view is returned, so the
            // transfer URL is loaded again each time; nothing loads when it is null or empty.
            if (!string.IsNullOrEmpty(transferSessionUrl))
            {
                string url = transferSessionUrl?.ToLower() ?? string.Empty;

                if (url.Contains("secure"))
                {
                    baseUrl = url.Substring(0, url.IndexOf("secure"));
                }

                CookieHelper.CheckForBrariTraCookieAndRemove(new System.Uri(transferSessionUrl));
                WebView.LoadUrl(transferSessionUrl, Headers);
            }             
            base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnPause()
        {
            // Mirrors OnResume: only non-tablet modes registered the layout handler.
            if (DeviceDetail.Current.Client.AppMode != AppMode.Tablet)
            {
                ContainerView.ViewTreeObserver.GlobalLayout -= TreeObserver_GlobalLayout;
            }

            // On a forced sign-out the hard sign-out is started without waiting, and popping
            // inclusively from the first back-stack entry empties the whole back stack.
            if (ClientSession.Current?.ForceSignOut == true)
            {
                ClientSession.Current.keychainService?.HardSignOut().ConfigureAwait(false);

                if (ParentAc?.SupportFragmentManager.BackStackEntryCount > 0)
                {
                    var fragmentEntry = ParentAc?.SupportFragmentManager.GetBackStackEntryAt(0);
                    ParentAc?.SupportFragmentManager.PopBackStack(fragmentEntry.Id, FragmentManager.PopBackStackInclusive);
                }
            }

            // Handlers come off here and go back on in OnResume, so each button holds one
            // subscription while resumed.
            CloseButton.Click -= CloseButton_Click;
            ParentAc?.UpdateBrariTraButtonVisibility();

            LeftImageButton.Click -= this.LeftBtn_Click;
            LeftTextButton.Click -= this.LeftTextButton_Click;

            base.OnPause();
        }

        public override void OnResume()
        {
            base.OnResume();

            ParentAc = Activity as StartPhoneActivity;
            if (DeviceDetail.Current.Client.AppMode != AppMode.Tablet)
            {
                // Removing before adding keeps a single subscription even when OnPause has not
                // removed it.
                ContainerView.ViewTreeObserver.GlobalLayout -= TreeObserver_GlobalLayout;
                ContainerView.ViewTreeObserver.GlobalLayout += TreeObserver_GlobalLayout;
            }
            customWebViewClient.ReaderCalled = false;
            CloseButton.Click += CloseButton_Click;
            LeftImageButton.Click += this.LeftBtn_Click;
            LeftTextButton.Click += this.LeftTextButton_Click;
            // Buttons are refreshed from the current history when the fragment comes back.
            UpdateTopButtonsState(WebView.CanGoBack());

            if (TitleText == "My Account")
            {
                TelmeZo.Analytics.TrackScreenName(TitleText);
            }
        }

        private void FindViewsById(View view)
        {
            WebView = ContainerView.FindViewById<WebView>(Resource.Id.wvWelvalinWeb);
            loadingView = ContainerView.FindViewById<WelvalinLoadingSpinnerViewGrey>(Resource.Id.viewLoading);
            WebViewContainer = ContainerView.FindViewById<RelativeLayout>(Resource.Id.webViewContainer);
            PageTitleTextView = ContainerView.FindViewById<TextView>(Resource.Id.pageTitleTextView);
            LeftImageButton = ContainerView.FindViewById<ImageButton>(Resource.Id.leftBtn);
            LeftTextButton = ContainerView.FindViewById<TextView>(Resource.Id.leftTextBtn);
            CloseButton = ContainerView.FindViewById<TextView>(Resource.Id.closeButton);
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Clearing history first makes CanGoBack false when the cached view is shown again.
            WebView.ClearHistory();
            CloseCallback();
            // The checkout button is refreshed only when the web flow did not complete.
            if (ParentAc != null && !customWebViewClient.WorkFlowComplete)
                ParentAc.shoppingBagPhoneFragment.UpdateCheckoutButtonState();
        }

        public override void OnDestroy()
        {
            // Child views are removed and the WebView destroyed to release it; it cannot be used
            // after this.
            WebView.RemoveAllViews();
            WebView.Destroy();
            base.OnDestroy();
        }

        public override void OnCustomTemplateAdLoaded()
        {
            base.OnCustomTemplateAdLoaded();
        }

        private void LeftBtn_Click(object sender, EventArgs e)
        {
            // On a post-login page it closes at once, without the back-or-close logic below.
            if (ViewModel.IsPostLoginPage(WebView.Url))
            {
                WebView.ClearHistory();
                CloseCallback();
                return;
            }

            // Back while there is history and the workflow is unfinished; the else-if is the exact
            // complement, so otherwise the page closes when CloseCallback is set, refreshing the
            // checkout button whatever WorkFlowComplete is.
            if (WebView.CanGoBack() && !customWebViewClient.WorkFlowComplete)
            {
                WebView.GoBack();
            }
            else if(customWebViewClient.WorkFlowComplete || !WebView.CanGoBack())
            {
                if (CloseCallback != null)
                {
                    WebView.ClearHistory();
                    CloseCallback();
                    if (ParentAc != null)
                        ParentAc.shoppingBagPhoneFragment.UpdateCheckoutButtonState();
                }
            }
        }

        private void LeftTextButton_Click(object sender, EventArgs e)
        {
            // Only the account and sign-in pages publish a chat message with an empty payload;
            // other titles ignore the tap.
            if(TitleText=="My Account" || TitleText=="Sign In")
                MessageHub.Current.PublishAsync(new CustomerChatMessage(""));
        }

        private void ConfigureWebView()
        {
            // Phone mode reports Mobile; any other mode reports Tablet.
            var deviceType = DeviceDetail.Current.Client.AppMode == AppMode.Phone ? DeviceType.Mobile.ToString() : DeviceType.Tablet.ToString();

            WebView.Settings.UserAgentString = WebView.Settings.UserAgentString + $" DeviceType (Xamarin.Android.{deviceType})"; //for accessing from account portal
            WebView.Settings.JavaScriptEnabled = true; //to enable javascript for wvWelvalinWeb(web view)
            WebView.Settings.DomStorageEnabled = true;
            // Cached resources are used whenever present, even if expired, and the network only
            // when nothing is cached.
            WebView.Settings.CacheMode = CacheModes.CacheElseNetwork;

            customWebViewClient = new CustomWebViewClient();
            customWebViewClient.parentWebView = WebView;
            customWebViewClient.ViewModel = ViewModel;
            // Shows the spinner when a page starts loading; PageFinish hides it again.
            customWebViewClient.PageLoad = new PageLoading(() =>
                {
                    //toggle loader
                    if (loadingView.Visibility != ViewStates.Visible)
                    {
                        loadingView.Visibility = ViewStates.Visible;
                    }
                });

            customWebViewClient.PageFinish = new PageFinished(() =>
            {
                //dismiss loader
                    loadingView.Visibility = ViewStates.Gone;
            });
            customWebViewClient.UpdateBtnState = new UpdateParent(this.UpdateTopButtonsState);
            // Closing requested by the client goes through the left image button, so it takes the
            // same back-or-close path as a user tap.
            customWebViewClient.CloseParent = new ShouldClose(() =>
            {
                LeftImageButton.CallOnClick();
            });
            customWebViewClient.ParentAc = (AppCompatActivity)Activity;
            customWebViewClient.ParentFragment = this;
            customWebViewClient.isHelpUrl = isHelpUrl;
            if (!String.IsNullOrEmpty(TargetUrl))
            {
                customWebViewClient.TargetUrl = TargetUrl;
            }
            WebView.SetWebViewClient(customWebViewClient);

            // Allow cookies for web view
            CookieManager.Instance.SetAcceptCookie(acceptCookie: true);

			// Allow web view to communicate with the Account Portal (Single Page App)
			if (TotalPlatformCommon.Shared.IoCContainer.Current.CanResolve<IAccountPortalJavascriptInterface>())
			    WebView.AddJavascriptInterface(TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<IAccountPortalJavascriptInterface>(), "IAccountPortalJavascriptInterface");

            // allow web view to communicate with the host app to send analytics
            WebView.AddJavascriptInterface(new AnalyticsWebInterface(this.Context), "AnalyticsWebInterface");
        }

        public void NavigateBack()
        {
            // Same path as a tap on the left image button.
            LeftBtn_Click(this, null);
        }

        public bool HasHistoricNav()
        {
            // True only when the page can go back and the workflow is unfinished; any exception,
            // such as while WebView or the client is still null, counts as no history.
            try
            {
                return WebView.CanGoBack() && !customWebViewClient.WorkFlowComplete;
            }
            catch(Exception)
            {
                return false;
            }
        }

        public void UpdateTopButtonsState(bool state)
        {
            // Account and sign-in pages show only the close text when there is no history or the
            // URL ends with "/myaccount"; otherwise they fall through to the back or close icon
            // logic.
            if(TitleText=="My Account" || TitleText == "Sign In")
            {
                if (!state || WebView.Url.EndsWith("/myaccount"))
                {
                    LeftTextButton.Visibility = ViewStates.Gone;
                    CloseButton.Visibility = ViewStates.Visible;
                    LeftImageButton.Visibility = ViewStates.Gone;
                    return;
                }
            }  
            // With history, the left button shows a back arrow welvalin to close; without it, the left
            // button becomes a close icon.
            if (state)
            {
                var svgProvider = IoCContainer.Current.Resolve<TotalPlatformCommon.Shared.Providers.SupportProviders.ISvgProvider>();
                LeftImageButton.SetImageBitmap((svgProvider.GetSvgImage("BackIconWhite", 18, 18) as BitmapImage).Bitmap);

                LeftImageButton.Visibility = ViewStates.Visible;
                CloseButton.Visibility = ViewStates.Visible;
                LeftTextButton.Visibility = ViewStates.Gone;
            }
            else
            {
                var svgProvider = IoCContainer.Current.Resolve<TotalPlatformCommon.Shared.Providers.SupportProviders.ISvgProvider>();
                LeftImageButton.SetImageBitmap((svgProvider.GetSvgImage("CloseIcon", 18, 18) as BitmapImage).Bitmap);

                LeftImageButton.Visibility = ViewStates.Visible;
                CloseButton.Visibility = ViewStates.Gone;
                LeftTextButton.Visibility = ViewStates.Gone;
            }

        }

        /// <summary>
        /// Bottom recorded as 1920 and now 1100 gives 820 px of bottom padding, keeping the page
        /// above the keyboard; once the frame is back to full height the padding returns to 0.
        /// </summary>
        private void TreeObserver_GlobalLayout(object sender, EventArgs e)
        {
            Android.Graphics.Rect rect = new Android.Graphics.Rect();
            ContainerView.GetWindowVisibleDisplayFrame(rect);
            int heightDifference = OriginalFrameDimensionsBottom - rect.Bottom;
            if (OriginalFrameDimensionsBottom > rect.Bottom)
            {
                KeyboardShown = true;
                WebViewContainer.SetPadding(0, 0, 0, heightDifference);
            }
            else if (KeyboardShown)
            {
                KeyboardShown = false;
                WebViewContainer.SetPadding(0, 0, 0, 0);
            }
        }

        public void SetPageTitleText(string text)
        {
            // Posted to the UI thread through ParentAc, which OnResume sets, so it can be called
            // from any thread once the fragment has resumed.
            ParentAc.RunOnUiThread(() =>
            {
                if (PageTitleTextView != null)
                {
                    PageTitleTextView.Text = text;
                }
            });
        }
    }
}
