/*
 * Connects an Android WebView's navigation to the app's session, analytics and native screens.
 * ShouldOverrideUrlLoading routes each requested URL: some go to native intents, downloads or app
 * messages, and others set flags such as ClearHistory, ClosePrt, LoginCalled and
 * CheckoutCompleted. OnPageStarted sets fragment titles, derives the static baseUrl and may start
 * an auto-login from keychain credentials. OnPageFinished then acts on those flags, reads fragment
 * tokens to track orders, updates login state and flushes cookies. Because the three callbacks
 * share these mutable flags, the order in which the WebView calls them decides what happens.
 * Credentials are read and filled through JavaScript run in the page, and results arrive later
 * through ValueCallback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Telephony;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Newtonsoft.Json;
using NorviVio.Activities.Start;
using NorviVio.Fragments.Web;
using NorviVio.Helpers;
using NorviVio.Platform.Infrastructure;
using NorviVio.Platform.Models;
using TelmeZo;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Models;
using TelmeZo.Models.PixelSearch;
using TelmeZo.Services.Interfaces;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;

namespace NorviVio.WebViewClients
{
    /// <summary>
    /// The host must set the delegates, ParentAc, parentWebView and ViewModel before navigation
    /// starts, because several branches call CloseParent, UpdateBtnState and ParentAc without
    /// checking them for null.
    /// </summary>
    public class CustomWebViewClient : WebViewClient
    {
        public delegate void PageLoading();
        public delegate void PageFinished();
        public delegate void UpdateParent(bool state);
        public delegate void ShouldClose();
        public delegate void UpdateCallback();

        private readonly IAnalyticsUrlAppender analyticsUrlAppender;
        private IOrderService _orderService;
        private ITrackingService _trackingService;
        /// <summary>
        /// Latches after the first rate-app prompt, so each client instance publishes
        /// RateAppMessage at most once.
        /// </summary>
        private bool hasPromptedForReview;
        /// <summary>
        /// Holds the last "or" fragment token that was tracked, so reloading the same confirmation
        /// page does not track the order again.
        /// </summary>
        private string lastOrderReference;
        private bool shouldWebViewBeClosed;

        /// <summary>
        /// Static, so every client instance shares it. It holds the lower-cased prefix of the last
        /// URL containing "secure", cut just before that word, and is compared against requests to
        /// detect the home page.
        /// </summary>
        public static string baseUrl;

        public UpdateCallback UpdateCB { get; set; }
        public UpdateParent UpdateBtnState { get; set; }
        public PageLoading PageLoad { get; set; }
        public PageFinished PageFinish { get; set; }
        public ShouldClose CloseParent { get; set; }
        public bool ReaderCalled { get; set; }
        public bool LoginCalled { get; set; }
        public bool WorkFlowComplete { get; set; }
        public bool CheckoutCompleted { get; set; }
        public AppCompatActivity ParentAc { get; set; }
        public AndroidX.Fragment.App.Fragment ParentFragment { get; set; }
        public WebView parentWebView { get; set; }
        public WebViewViewModel ViewModel;

        /// <summary>
        /// Holds the URL to open once a post-login page finishes. While it is set, SetFragmentTitle
        /// leaves titles alone, and PageFinish only fires on login, error or register pages.
        /// </summary>
        public string TargetUrl;

        /// <summary>
        /// Requested by OnPageStarted or ShouldOverrideUrlLoading and consumed once by the next
        /// OnPageFinished, which resets it before clearing the history.
        /// </summary>
        public bool ClearHistory { get; set; }
        /// <summary>
        /// Once true, every later page finish clears history and calls CloseParent. Nothing in this
        /// class sets it back to false.
        /// </summary>
        public bool ClosePrt { get; set; }
        /// <summary>
        /// Once true, later "account" URLs stop asking for the history to be cleared.
        /// </summary>
        public bool PassThroughMyAccount { get; set; }
        public bool isHelpUrl { get; set; }

        /// <summary>
        /// Resolves its services from IoCContainer.Current, so the container must be configured
        /// before any client is constructed.
        /// </summary>
        public CustomWebViewClient()
        {
            analyticsUrlAppender = IoCContainer.Current.Resolve<IAnalyticsUrlAppender>();
            _orderService = IoCContainer.Current!.Resolve<IOrderService>();
            _trackingService = IoCContainer.Current!.Resolve<ITrackingService>();
        }

        /// <summary>
        /// This is async void, so the WebView's call returns at the first await, and the remaining
        /// steps (login state, rate prompt, cookie flush) run after the awaited work completes.
        /// </summary>
        public override async void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);

            Android.Net.Uri uri = Android.Net.Uri.Parse(url);
            string lowerCaseUrl = url.Trim().ToLower();

            // Ends the host's loading state when no target URL is pending. On login, error or
            // register pages it also ends it while a target is pending.
            if (string.IsNullOrEmpty(TargetUrl) || lowerCaseUrl.Contains("/secure/account/login") || lowerCaseUrl.Contains("/error")
                || lowerCaseUrl.Contains("/secure/account/register"))
            {
                PageFinish?.Invoke();
            }
            // Once a post-login page loads, opens the deferred target, checks the page for a hold
            // notice, and clears TargetUrl so the target loads only once.
            if (ViewModel?.IsPostLoginPage(lowerCaseUrl) ?? false)
            {
                view.LoadUrl(TargetUrl);
                CheckForTemporaryHoldAccount();
                TargetUrl = null;
            }
            if (lowerCaseUrl.Contains("#"))
            {
                string fragment = uri?.Fragment;
                try
                {
                    // Example: the fragment "a=12&or=X9=1&foo" gives {a: "12", or: "X9=1"}. "foo"
                    // is dropped because it has no "=", and each value keeps everything after the
                    // first "=". A repeated key makes ToDictionary throw, and the catch below
                    // handles it.
                    Dictionary<string, string> fragmentTokens = fragment.Split("&".ToCharArray())
                            .Where(i => i.Contains("=")).ToDictionary(s => s.Split("=".ToCharArray()).First(), s => s.Split("=".ToCharArray(), 2).Last());

                    if (fragmentTokens.ContainsKey("a"))
                    {
                        Analytics.AddCustomerReference(fragmentTokens["a"]);
                    }

                    if (fragmentTokens.ContainsKey("or"))
                    {
                        var orderNumber = fragmentTokens["or"];
                        // Tracks an order only when its reference differs from the one tracked
                        // last, which covers the first confirmation and any new order.
                        if (string.IsNullOrEmpty(lastOrderReference) || lastOrderReference != orderNumber)
                        {
                            //firstorderconfirmation tracking(only track in the first time)
                            var nXtSession = IoCContainer.Current.Resolve<ShoppingBagViewModel>().SessionBag;

                            Analytics.PixelSearchTrack(new PixelTrackData(PixelTrackType.FirstOrderConfirmation, true, "checkout",
                                PixelTrackType.Conversion.ToString()) { Bag = nXtSession, OrderID = orderNumber ?? string.Empty });

                            lastOrderReference = orderNumber;

                            //Send GA Purchase Event
                            Analytics.SendOrderCompleteEventToGA(nXtSession, lastOrderReference);

                            // The method stays suspended until Monetate tracking completes, and
                            // only then continues to the close, history and login-state steps.
                            await IoCContainer.Current.Resolve<IMonetateService>().TrackOrderComplete(nXtSession, lastOrderReference, ClientSession.Current.ContentConfig.Currency.Code);

                        }
                    }
                }
                catch (Exception ex)
                {
                }


            }
            // Runs on every finished page once ClosePrt has been set, for example by the
            // shoppingbag, homepage or account branches of ShouldOverrideUrlLoading.
            if (this.ClosePrt && CloseParent != null)
            {
                view.ClearHistory();
                CloseParent.Invoke();
            }
            // The flag is cleared before the history, so a single request clears it once. The back
            // button is then refreshed, and since the history was just cleared it usually reports
            // that it cannot go back.
            if (this.ClearHistory)
            {
                ClearHistory = false;
                view.ClearHistory();
                this.UpdateBtnState.Invoke(view.CanGoBack());

                if (this.UpdateCB != null)
                {
                    UpdateCB.Invoke();
                }
            }

            // WorkFlowComplete is sticky: it turns true when any finished URL contains "complete"
            // and stays true until the login branch below or the "myaccount" routing case resets
            // it.
            this.WorkFlowComplete = this.WorkFlowComplete == true ? this.WorkFlowComplete : url.ToLower().Contains("complete");

            // Because of the else-if, a URL containing "register" never updates login state, even
            // if it also contains "account".
            if (url.ToLower().Contains("register"))
            {
                Analytics.TagCustomerRegistrationStartedBranchEvent();
            }
            else if ((url.ToLower().Contains("myaccount") && this.LoginCalled) || ((url.ToLower().Contains("login") && !this.LoginCalled) || (url.ToLower().Contains("account") && this.WorkFlowComplete)))
            {
                this.WorkFlowComplete = false;
                ClientSession.BranchLoggedInState = true;

                // With the HardSignOut feature on, only the Branch state is set here, and the
                // session's IsLoggedIn and CookieUrl are left unchanged.
                if (!ClientSession.Current.FeatureEnabled(nameof(ClientSession.Current.HardSignOut)))
                {
                    ClientSession.Current.IsLoggedIn = true;
                    ClientSession.Current.CookieUrl = url;
                }
            }



            // Prompts for a review once, after a completed workflow, unless the view is being
            // closed.
            if (this.WorkFlowComplete && !ClosePrt && !hasPromptedForReview)
            {
                hasPromptedForReview = true;
                CompletedOrders completeOrders;

                try
                {
                    // Akavache throws when the key is missing or unreadable, and the catch then
                    // falls back to zero completed orders.
                    completeOrders = await BlobCache.LocalMachine.GetObject<CompletedOrders>("CompletedOrders");
                }
                catch (Exception ex)
                {
                    completeOrders = new CompletedOrders() { OrdersCompleted = 0 };
                }
                // The publish is not awaited, so the rate prompt may run after this method
                // returns.
                MessageHub.Current.PublishAsync<RateAppMessage>(new RateAppMessage
                {
                    CompOrders = completeOrders,
                });
            }

            // Expired cookies and the WebView cache are cleared on every finished page. Cookies
            // are then persisted with Flush on API 21 and later, or with CookieSyncManager on
            // older devices.
            CookieManager.Instance.RemoveExpiredCookie();
            view.ClearCache(true);

            if ((int)Build.VERSION.SdkInt >= 21)
            {
                CookieManager.Instance.Flush();
            }
            else
            {
                CookieSyncManager.Instance.Sync();
            }

            UpdateBtnState?.Invoke(view.CanGoBack());

            // For help pages, hides country forms, the navigation header and its spacer, the My
            // Account and Quickshop footer links, and the first secondary footer links block. The
            // script's result is ignored.
            if (isHelpUrl)
            {
                view.EvaluateJavascript(
@"
                let forms = document.getElementsByTagName('form');

                for (let i = 0; i < forms.length; i++) {
                    if (forms[i].name.includes('countr')) {
                        forms[i].style.display = 'none';
                    }
                }

                let navHeaders = document.getElementById('nav-headers');
                if (navHeaders != null) {
                    navHeaders.style.display = 'none';
                }
                let navHeadersSpacer = document.getElementById('nav-headers-spacer');
                if (navHeadersSpacer != null) {
                    navHeadersSpacer.style.display = 'none';
                }
                let myAccount = document.getElementById('footer-MyAccount-link');
                if (myAccount != null) {
                    myAccount.style.display = 'none';
                }
                let quickshop = document.getElementById('footer-Quickshop-link');
                if (quickshop != null) {
                    quickshop.style.display = 'none';
                }
                let footerLinks = document.getElementsByClassName('footer-secondary-links');
                if (footerLinks.length > 0) {
                    footerLinks[0].style.display = 'none';
                }", null);
            }

        }

        /// <summary>
        /// Runs before the page content loads. The URL is lower-cased, and null becomes empty, so
        /// every Contains check below is case-insensitive and cannot fail on null.
        /// </summary>
        public override async void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            PageLoad?.Invoke();
            base.OnPageStarted(view, url, favicon);
            url = url?.ToLower() ?? string.Empty;

            if (url.Contains("secure"))
            {
                // Example: ".../shop/secure/account/login" gives baseUrl ".../shop/".
                baseUrl = url.Substring(0, url.IndexOf("secure", StringComparison.Ordinal));
            }

            // Clearing history on the login page stops Back from returning to pages seen before
            // sign-in. If the session already counts as logged in and the keychain holds both a
            // username and a password, the form is filled and submitted.
            if (url.Contains("/login"))
            {
                view.ClearHistory();
                SetFragmentTitle("Sign In");
                if (ClientSession.Current?.IsLoggedIn == true)
                {
                    var usernamePassword = (IoCContainer.Current.Resolve<IKeychainService>() as KeychainService).GetUsernamePasswordFromKeychain();
                    if (!string.IsNullOrEmpty(usernamePassword?.Item1) &&
                        !string.IsNullOrEmpty(usernamePassword?.Item2) &&
                        this.ViewModel != null)
                    {
                        this.ViewModel.keychainUsername = usernamePassword.Item1;
                        this.ViewModel.keychainPassword = usernamePassword.Item2;
                        AutoLogin();
                    }
                }
            }

            if (url.Contains("/myaccount"))
            {
                SetFragmentTitle("My Account");
            }
            if (url.Contains("checkout/delivery"))
            {
                SetFragmentTitle("Checkout");
            }
            // Order tracking asks the next OnPageFinished to clear history, so it becomes the root
            // page of the WebView.
            if (url.Contains("/ordertracking"))
            {
                SetFragmentTitle("Order Tracking");
                ClearHistory = true;
            }

            // This title is set even while TargetUrl is pending, unlike the SetFragmentTitle calls
            // above.
            if (url.Contains("/secure/account/login"))
            {
                (this.ParentFragment as BaseWebFragment)?.SetPageTitleText("Sign In");
            }

            // The sign-out task is started without being awaited, and the back press then leaves
            // the web screen straight away.
            if (url.Contains("/logout"))
            {
                PageLoad?.Invoke();
                view.ClearHistory();
                ClientSession.Current?.keychainService?.HardSignOut(false)?.ConfigureAwait(false);
                ParentAc?.OnBackPressed();
            }

            if (ViewModel?.IsPostLoginPage(url) ?? false)
            {
                ClientSession.Current.IsLoggedIn = true;
                ClientSession.BranchLoggedInState = true;
            }
        }

        /// <summary>
        /// Returns true when the app has handled the URL itself and the WebView must not load it,
        /// and false to let the WebView load it. Checks run in order, and the first branch that
        /// returns ends the routing.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            // Runs for every requested URL, before any routing.
            CookieHelper.CheckForBrariTraCookieAndRemove(new System.Uri(url));
            // Only the checkout delivery page is rewritten: loading stops and the URL is reloaded
            // with analytics parameters appended.
            if (analyticsUrlAppender.ShouldAppendAnalyticsInformationToQueryString(url) && url.EndsWith("checkout/delivery"))
            {
                var updatedUrl = analyticsUrlAppender.AppendAnalyticsInformationToQueryString(url);
                view.StopLoading();
                view.LoadUrl(updatedUrl);
                return true;
            }

            // cUrl is the trimmed, lower-cased copy used for matching. The original url is kept
            // for reloads, downloads, external intents and the ViewModel checks.
            string cUrl = url.Trim().ToLower();
            // On the page where credentials are captured, the form fields are read asynchronously,
            // then cookies are refreshed. A non-empty FirstName cookie marks the user as logged in
            // inside a continuation that runs after this method returns.
            if (ViewModel?.IsShouldCaptureUserPassPage(url) == true)
            {
                PageLoad?.Invoke();
                StoreUsername(view);
                StorePassword(view);

                ClientSession.Current.UpdateApplicationCookies(false)
                    .ContinueWith(arg =>
                    {
                        if (!string.IsNullOrEmpty(ClientSession.Current.AppCookies?.FirstName))
                        {
                            ClientSession.Current.IsLoggedIn = true;
                            ClientSession.BranchLoggedInState = true;
                        }
                    });
                ClientSession.Current.CookieUrl = url;
            }
            // CheckoutCompleted latches, so order analytics and the bag refresh run once per
            // checkout. Only the "account" routing case resets it.
            if (cUrl.Contains("checkout/complete"))
            {
                var shoppingBagVM = IoCContainer.Current.Resolve<ShoppingBagViewModel>();

                if (CheckoutCompleted == false)
                {
                    Analytics.IncrementCustomerProfile("Number of Orders");
                    Analytics.AddCustomerProfile("Last Order Date", DateTime.Now);
                    Analytics.TagOrderCompleteBranchEvent(shoppingBagVM.SessionBag);
                    Analytics.TrackScreenName("Checkout Completed");

                    TaskRunner.RunSafe(shoppingBagVM.RefreshSessionBag()).ConfigureAwait(false);
                }

                CheckoutCompleted = true;
            }

            if (cUrl.Contains("secure"))
            {
                baseUrl = cUrl.Substring(0, cUrl.IndexOf("secure", StringComparison.Ordinal));
            }

            // Strips a GA fragment so that, for example, ".../shop/#_ga=1" reduces to ".../shop/"
            // and can match baseUrl below.
            if (cUrl.Contains("#_ga=") && cUrl.Replace("/", "") != baseUrl?.Replace("/", ""))
            {
                cUrl = cUrl.Substring(0, cUrl.IndexOf("#", StringComparison.Ordinal));
            }

            // Strips a GA query string the same way: ".../shop/?_ga=1" becomes ".../shop/".
            if (cUrl.Contains("?_ga=") && cUrl.Replace("/", "") != baseUrl?.Replace("/", ""))
            {
                cUrl = cUrl.Substring(0, cUrl.IndexOf("?", StringComparison.Ordinal));
            }

            // Compares the URL with baseUrl after removing every "/", so a trailing slash does not
            // matter. A match sends the user to the native home screen and closes the web view.
            if (cUrl.Replace("/", "") == baseUrl?.Replace("/", ""))
            {
                MessageHub.Current.PublishAsync(new HomeMessage());
                CloseParent.Invoke();
                return false;
            }

            // Opens the native store locator and closes the parent, but routing continues because
            // this branch does not return.
            if (cUrl.Contains("storelocator"))
            {
                MessageHub.Current.PublishAsync(new StoreLocatorMessage(null));
                CloseParent.Invoke();
            }

            // ReaderCalled toggles: the first matching URL opens externally and is blocked here,
            // the next one stops loading and resets the flag, and the pattern then repeats.
            if (cUrl.Contains("adobe"))
            {
                if (!ReaderCalled)
                {
                    ReaderCalled = true;
                    Intent linkIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
                    view.Context.StartActivity(linkIntent);
                    return true;
                }
                else
                {
                    view.StopLoading();
                    ReaderCalled = false;
                    return false;
                }
            }

            // Opens the dialler only when the device has a telephony service. The URL is consumed
            // either way, so the WebView never loads it.
            if (cUrl.Contains("tel:"))
            {
                if (ParentAc.GetSystemService(Context.TelephonyService) is TelephonyManager)
                {
                    Intent telIntent = new Intent(Intent.ActionDial);
                    telIntent.SetData(Android.Net.Uri.Parse(cUrl));
                    view.Context.StartActivity(telIntent);
                }

                return true;
            }

            if (cUrl.Contains("mailto:"))
            {
                Intent mailIntent = new Intent(Intent.ActionSendto);
                mailIntent.SetData(Android.Net.Uri.Parse(cUrl));
                view.Context.StartActivity(mailIntent);
                return true;
            }

            // Downloads statements through DownloadManager, using the WebView's cookies for this
            // URL. The file name is the last path segment plus ".pdf"; for example
            // ".../viewstatement/123" saves "123.pdf" in Downloads, and that path is recorded on
            // AppBroadcastReceiver.
            if (cUrl.Contains("viewstatement") || cUrl.Contains("getlegaldocument"))
            {
                var downloadRequest = new DownloadManager.Request(Android.Net.Uri.Parse(url));
                downloadRequest.AddRequestHeader("Cookie", CookieManager.Instance.GetCookie(url));
                downloadRequest.AllowScanningByMediaScanner();
                downloadRequest.SetNotificationVisibility(DownloadVisibility.VisibleNotifyCompleted);
                var fileName = $"{url.Split('/').LastOrDefault()}.pdf";
                downloadRequest.SetDestinationInExternalPublicDir(Android.OS.Environment.DirectoryDownloads, fileName);

                AppBroadcastReceiver.StatementFilePath = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).Path
                                                            + Java.IO.File.Separator + fileName;

                // Without storage permission, the request is parked on StartPhoneActivity and
                // permission is requested with code 122. Otherwise, any earlier file with the same
                // name is deleted so the new download can take that name.
                if (ContextCompat.CheckSelfPermission(ParentAc, Android.Manifest.Permission.WriteExternalStorage) == Permission.Denied)
                {
                    var startPhoneActivity = ParentAc as StartPhoneActivity;
                    if (startPhoneActivity != null)
                    {
                        startPhoneActivity.PendingWebViewRequest = downloadRequest;
                    }

                    ActivityCompat.RequestPermissions(ParentAc, new string[] { Android.Manifest.Permission.WriteExternalStorage }, 122);
                }
                else
                {
                    var downloadManager = (DownloadManager)ParentAc.GetSystemService(Context.DownloadService);
                    var downloadFile = new Java.IO.File(AppBroadcastReceiver.StatementFilePath);
                    if (downloadFile.Exists())
                    {
                        downloadFile.Delete();
                    }
                    downloadManager.Enqueue(downloadRequest);
                }

                // Returns false, so the WebView also proceeds with the URL after the download is
                // set up.
                return false;
            }

            // Routes on the last path segment after trailing slashes are trimmed; for example
            // ".../secure/account/" gives "account". Cases such as "rebuild" or "bagreconciled"
            // run only when the URL also contains one of the words in this condition.
            if (cUrl.StartsWith("valbelia:") || cUrl.Contains("myaccount") || cUrl.Contains("login") || cUrl.Contains("continueshopping") || cUrl.Contains("account") || cUrl.Contains("homepage") || cUrl.Contains("privacy") || cUrl.Contains("shoppingbag") || cUrl.Contains("ordertracking"))
            {
                cUrl = cUrl.TrimEnd('/');
                string lastToken = cUrl.Split('/').LastOrDefault();

                switch (lastToken)
                {
                    case "ordertracking":
                        {
                            ClientSession.Current.IsLoggedIn = true;
                            ClientSession.BranchLoggedInState = true;

                            UpdateBtnState.Invoke(false);
                            break;
                        }
                    // These bag URLs let the ViewModel handle the bag difference, and set ClosePrt
                    // so the next page finish closes the view.
                    case "shoppingbag":
                    case "bagreconciled":
                    case "bagreconciledstaff":
                        ViewModel.HandleDescrepancy(url);
                        ClosePrt = true;
                        break;

                    case "homepage":
                    case "continueshopping":
                        ClosePrt = true;
                        break;

                    // After a completed checkout, an account link means the user created an
                    // account, so the native My Account screen opens instead of the page.
                    case "account":

                        if (CheckoutCompleted)
                        {
                            // User clicked create account so is now signed in.
                            CheckoutCompleted = false;
                            MessageHub.Current.PublishAsync(new MyAccountMessage());
                            CloseParent.Invoke();
                            return true;
                        }

                        if (WorkFlowComplete)
                        {
                            PassThroughMyAccount = true;
                        }

                        if (!PassThroughMyAccount)
                        {
                            ClearHistory = true;
                        }

                        UpdateCB?.Invoke();

                        if (url.ToLower().StartsWith("valbelia:"))
                        {
                            ClosePrt = true;
                        }

                        break;

                    case "login":
                        ClearHistory = true;
                        LoginCalled = true;
                        break;

                    // Signing out here only changes the session when a checkout completed in this
                    // view. Otherwise only LoginCalled is cleared.
                    case "logout":
                        LoginCalled = false;
                        if (CheckoutCompleted)
                        {
                            ClientSession.Current.IsLoggedIn = false;
                            ClientSession.BranchLoggedInState = false;
                            if (ClientSession.Current.AppConfig != null)
                            {
                                ClientSession.Current.AppCookies.FirstName = null;
                            }
                            ClientSession.Current?.keychainService?.HardSignOut(false)?.ConfigureAwait(false);
                            MessageHub.Current.PublishAsync(new HomeMessage());
                            CloseParent.Invoke();
                        }
                        break;

                    case "myaccount":
                        if (WorkFlowComplete)
                        {
                            PassThroughMyAccount = true;
                        }

                        WorkFlowComplete = false;
                        break;
                    // The rebuild work runs without being awaited. Returning true stops the
                    // WebView from loading now, and
                    // UpdateAndMergeSessionForRebuildNotificationAsync loads the same URL itself
                    // once the merge completes.
                    case "rebuild":
                        UpdateAndMergeSessionForRebuildNotificationAsync(view, url).ConfigureAwait(false);
                        return true;

                    default:
                        break;

                    case "privacy":

                        break;

                }
            }

            // A failed-account page backs the user out. URLs containing "terms?" skip the
            // "#browser" check.
            if (ViewModel?.IsFailedAccountPage(url) == true)
            {
                parentWebView.ClearHistory();
                ParentAc.OnBackPressed();
            }
            else if (!cUrl.Contains("terms?"))
            {
                // "#browser" marks pages to open outside the app. After the user confirms, the URL
                // without the marker opens in an external app, and the current page reloads
                // instead of navigating.
                if (url.Contains("#browser"))
                {
                    Alert.Show("You are leaving the app".Translate(), "Sorry, this is not yet available in app.".Translate() + " " + "Selecting OK will transfer you to our Mobile site to continue browsing.".Translate(), true, okclicked =>
                    {
                        if (okclicked)
                        {
                            var linkIntent = new Intent(Intent.ActionView);
                            linkIntent.SetData(Android.Net.Uri.Parse(url.Replace("#browser", "")));
                            view.Context.StartActivity(linkIntent);
                        }
                    });
                    view.Reload();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each step runs in the previous step's callback, so the three fields are filled in order
        /// and the form is submitted last. Both username fields are filled because the page may
        /// have either one.
        /// </summary>
        private void AutoLogin()
        {
            SetFieldValue("EmailOrAccountNumber", this.ViewModel?.keychainUsername, new ValueCallback(val =>
            {
                SetFieldValue("Email", this.ViewModel?.keychainUsername, new ValueCallback(res =>
                {
                    SetFieldValue("Password", this.ViewModel?.keychainPassword, new ValueCallback(resResponse =>
                    {
                        SubmitForm();
                    }));
                }));
            }));
        }

        private void SetFieldValue(string formId, string newValue, IValueCallback callback)
        {
            // SerializeObject writes the value as a quoted, escaped JavaScript string literal,
            // with null written as an empty string.
            parentWebView?.EvaluateJavascript($"document.getElementById(\"{formId}\").value = {JsonConvert.SerializeObject(newValue ?? string.Empty)}", callback);
        }

        private void SubmitForm()
        {
            // JustLoggedIn is set only after the submit script returns, not when the next page
            // loads.
            parentWebView?.EvaluateJavascript(@"document.userlogin.submit();", new ValueCallback(val =>
            {
                if (this.ViewModel != null)
                {
                    this.ViewModel.JustLoggedIn = true;
                }
            }
            ));
        }

        /// <summary>
        /// Reads both username fields. Each callback checks LocalUsername again, so whichever
        /// non-empty value arrives first is kept and the other is ignored.
        /// </summary>
        public void StoreUsername(WebView webView)
        {
            if (string.IsNullOrEmpty(this.ViewModel?.LocalUsername))
            {
                GetFieldValue(webView, "EmailOrAccountNumber", new ValueCallback(val =>
                {
                    if (!string.IsNullOrEmpty(val) && string.IsNullOrEmpty(this.ViewModel?.LocalUsername))
                    {
                        this.ViewModel.LocalUsername = val;
                        StoreUserNamePasswordInKeychain();
                    }
                }));
                GetFieldValue(webView, "Email", new ValueCallback(val =>
                {
                    if (string.IsNullOrEmpty(this.ViewModel?.LocalUsername) && !string.IsNullOrEmpty(val))
                    {
                        this.ViewModel.LocalUsername = val;
                        StoreUserNamePasswordInKeychain();
                    }
                }));
            }
        }

        /// <summary>
        /// continueWithAction runs only when a new, non-empty password is captured. It does not run
        /// if a password is already stored or the field is empty.
        /// </summary>
        public void StorePassword(WebView webView, Action continueWithAction = null)
        {
            if (string.IsNullOrEmpty(this.ViewModel?.LocalPassword))
            {
                GetFieldValue(webView, "Password", new ValueCallback(val =>
                {
                    if (!string.IsNullOrEmpty(val) && string.IsNullOrEmpty(this.ViewModel?.LocalPassword))
                    {
                        this.ViewModel.LocalPassword = val;
                        StoreUserNamePasswordInKeychain();
                        continueWithAction?.Invoke();
                    }
                }));
            }
        }

        /// <summary>
        /// The callback receives the WebView's JSON-encoded result, so a string value arrives
        /// wrapped in quotes.
        /// </summary>
        public void GetFieldValue(WebView webView, string formId, IValueCallback callback)
        {
            webView.EvaluateJavascript($"document.getElementById(\"{formId}\").value", callback);
        }

        /// <summary>
        /// Saves to the keychain only once both username and password are known, whichever of the
        /// two was captured last.
        /// </summary>
        private void StoreUserNamePasswordInKeychain()
        {
            if (!string.IsNullOrEmpty(this.ViewModel?.LocalUsername) &&
                !string.IsNullOrEmpty(this.ViewModel?.LocalPassword))
            {
                IoCContainer.Current.Resolve<IKeychainService>().SaveToKeychain(this.ViewModel?.LocalUsername, this.ViewModel?.LocalPassword);
            }
        }

        /// <summary>
        /// Reads the text of the first ".nx-alertbody" element through the page's jQuery. Text
        /// containing "temporary hold" marks the session for a forced sign-out.
        /// </summary>
        private void CheckForTemporaryHoldAccount()
        {
            parentWebView.EvaluateJavascript(
                @"$('.nx-alertbody')[0].innerText", new ValueCallback(val =>
                {
                    if (val?.ToLower().Contains("temporary hold") == true)
                    {
                        TelmeZo.Models.ClientSession.Current.ForceSignOut = true;
                    }
                }
            ));
        }

        /// <summary>
        /// Titles change only when no target URL is pending, so the page loaded after login does
        /// not overwrite the host's title.
        /// </summary>
        private void SetFragmentTitle(string title)
        {
            if (string.IsNullOrEmpty(TargetUrl))
            {
                (this.ParentFragment as BaseWebFragment)?.SetPageTitleText(title.Translate());
            }
        }

        /// <summary>
        /// Stops the current load, refreshes cookies to get the previous bag id, merges that bag,
        /// resets the rebuild flag, and then reloads the URL. Each step awaits the one before it.
        /// </summary>
        private async Task UpdateAndMergeSessionForRebuildNotificationAsync(WebView view, string url)
        {
            if (view != null && url != null)
            {
                view.StopLoading();
                await ClientSession.Current.UpdateApplicationCookies(false);
                await _orderService.MergeItemsToBagAsync(ClientSession.Current.AppCookies.PreviousShoppingBagId);
                await _trackingService?.ResetRebuildFlag();
                view.LoadUrl(url);
            }
        }

    }
}
