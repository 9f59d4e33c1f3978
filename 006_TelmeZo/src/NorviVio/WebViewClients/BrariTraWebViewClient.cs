/*
 * Drives an embedded web session for the account and credit pages by reacting to WebView
 * navigation. ShouldOverrideUrlLoading decides per URL whether to cancel the load and act natively
 * (external viewer, dialer, PDF download, closing the parent) or let the WebView load it.
 * OnPageStarted sets titles and history, and OnPageFinished runs JavaScript probes for errors,
 * identity checks and failed logins. OnPageFinished also autofills and submits the login form from
 * keychain credentials, updates the back button, and loads a pending TargetUrl once a post-login
 * page appears. ViewModel, parentWebView, UpdateBtnState and PageLoad are used without null
 * checks, so the host must assign them before the first page loads.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Telephony;
using Android.Views;
using Android.Webkit;
using Java.IO;
using Java.Lang;
using NorviVio.Activities.Start;
using NorviVio.Fragments.Web;
using NorviVio.Platform.Enumerations;
using NorviVio.Platform.Infrastructure;
using NorviVio.Platform.Models;
using Newtonsoft.Json;
using TelmeZo;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Models;
using TelmeZo.ViewModels.Braritra;
using TinyMessenger;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TelmeZo.Enumerations;
using static Android.Net.Http.SslError;
using Console = System.Console;

namespace NorviVio.WebViewClients
{
    /// <summary>
    /// Keeps navigation state in fields that persist across page loads, so each WebView needs its
    /// own instance.
    /// </summary>
    public class BrariTraWebViewClient : WebViewClient
    {
        /// <summary>
        /// Set true when the rate-app message is published and never reset in this class, so the
        /// message goes out at most once per client instance.
        /// </summary>
        private bool hasPromptedForReview = false;

        /// <summary>
        /// Set while the transfer API page is being loaded again, so that load is not repeated.
        /// </summary>
        private bool transferPageReloaded = false;

        /// <summary>
        /// Destination held back until login finishes. A post-login page finish loads it and nulls
        /// it, and a value ending in "/credit" is loaded at the next intercepted navigation
        /// instead. While it is set, titles are not changed and the loading spinner stays up.
        /// </summary>
        public string TargetUrl;
        private string lastOrderReference;

        /// <summary>
        /// Classifies URLs (login, post-login, failed, help and so on) and holds the captured and
        /// keychain credentials used by the autofill and capture methods.
        /// </summary>
        public BrariTraWebViewViewModel ViewModel;
        /// <summary>
        /// Invoked after a one-shot history clear in OnPageFinished.
        /// </summary>
        public UpdateCallback UpdateCB { get; set; }
        /// <summary>
        /// Called on every finished page with Hidden, Back or Close, without a null check.
        /// </summary>
        public UpdateParent UpdateBtnState { get; set; }
        /// <summary>
        /// Shows the loading spinner. OnPageStarted calls it null-safely, but
        /// ShouldOverrideUrlLoading calls it directly.
        /// </summary>
        public PageLoading PageLoad { get; set; }
        public PageFinished PageFinish { get; set; }
        public ShouldClose CloseParent { get; set; }

        // FLAGS
        public bool ShouldAutoLogin;
        /// <summary>
        /// Set by the auto-login step and not cleared here, so every later finished page is probed
        /// for the incorrect-details alert.
        /// </summary>
        public bool ShouldCheckForIncorrectLoginDetails;
        public bool ReaderCalled { get; set; }
        /// <summary>
        /// Read only by the WorkFlowComplete reset rule: with it true, a "myaccount" URL resets the
        /// flag; with it false, a "login" URL does.
        /// </summary>
        public bool LoginCalled { get; set; }
        public WebView parentWebView { get; set; }
        public AndroidX.Fragment.App.Fragment ParentFragment { get; set; }
        /// <summary>
        /// Sticky once a finished URL contains "complete", until a reset condition in
        /// OnPageFinished clears it.
        /// </summary>
        public bool WorkFlowComplete { get; set; }
        public StartPhoneActivity ParentAc { get; set; }
        /// <summary>
        /// One-shot: OnPageFinished clears it and the WebView history on the next finished page,
        /// then calls UpdateCB.
        /// </summary>
        public bool ClearHistory { get; set; }
        /// <summary>
        /// Not cleared in this class, so every finished page while it is true clears history and
        /// calls CloseParent. It also blocks the review prompt.
        /// </summary>
        public bool ClosePrt { get; set; }
        public bool PassThroughMyAccount { get; set; }

        /// <summary>
        /// Gates the post-login action in OnPageFinished, together with the view model's failed and
        /// PIN flags.
        /// </summary>
        public bool CheckLogin = true;

        /// <summary>
        /// Async void, so the host cannot await it. Code after the BlobCache await (cookie flush,
        /// button state, TargetUrl handling) runs only once that read finishes. The JavaScript
        /// probes it starts return at once, and their callbacks run later.
        /// </summary>
        public async override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);

            // The transfer API page is loaded twice and both finishes return early. Finish 1 sets
            // the flag and reloads. Finish 2 clears it and stops, so a third finish would reload
            // again.
            if (url.ToLower().Contains("secure/accounts/transfer/api"))
            {
                if (!transferPageReloaded)
                {
                    transferPageReloaded = true;
                    view.LoadUrl(url);
                }
                else
                {
                    transferPageReloaded = false;
                }
                return;
            }
            // These probes do not block. Their results arrive in callbacks after the rest of this
            // method may have run.
            CheckForPageException();

            if (ViewModel.IsSecciPage(url))
            {
                SetSecciStepsTitle();
            }

            if (ShouldCheckForIncorrectLoginDetails)
            {
                CheckForIncorrectLoginDetails();
            }

            // Auto-login runs at most once per armed flag. Clearing ShouldAutoLogin stops a login
            // page that reloads after a failed submit from being refilled and resubmitted in a
            // loop. Setting the check flag means the welvalin finished page is inspected for the
            // "Incorrect details" alert.
            if (ClientSession.Current.PinAuthenticated && ShouldAutoLogin && ViewModel.IsLoginPage(url))
            {
                ShouldAutoLogin = false;
                ShouldCheckForIncorrectLoginDetails = true;
                AutoLogin();
            }

            CheckForIDIQPage();

            var uri = Android.Net.Uri.Parse(url);
            // Trimmed, lowercased copy used by the substring checks below. It is empty when url is
            // null.
            var lowerCaseUrl = url?.Trim().ToLower() ?? string.Empty;

            if (lowerCaseUrl.Contains("#"))
            {
                // The part after '#', without the '#' itself.
                var urlHash = uri?.Fragment;

                try
                {
                    // Splits "a=1&or=X&os=Y" into pairs. The key is the text before the first '='
                    // and the value is the text after it, so "k=a=b" gives key "k" and value
                    // "a=b". A null fragment or a repeated key throws, and the catch below drops
                    // the whole fragment.
                    var qs = urlHash.Split("&".ToCharArray()).Where(i => i.Contains("="))
                         .ToDictionary(s => s.Split("=".ToCharArray()).First(),
                                                 s => s.Split("=".ToCharArray(), 2).Last());

                    if (qs.ContainsKey("a"))
                    {
                        // The "a" value of the fragment is recorded as the analytics customer
                        // reference.
                        TelmeZo.Analytics.AddCustomerReference(qs["a"]);
                    }

                    if (qs.ContainsKey("or") && qs.ContainsKey("os"))
                    {
                        var orderReference = qs["or"];
                        var status = qs["os"];
                    }
                }
                catch (System.Exception)
                {
                    // not a query string url...
                }
            }

            if (ClosePrt)
            {
                if (CloseParent != null)
                {
                    view.ClearHistory();
                    CloseParent();
                }
            }

            if (ClearHistory)
            {
                ClearHistory = false;
                view.ClearHistory();

                if (UpdateCB != null)
                {
                    UpdateCB.Invoke();
                }
            }

            // Once true it stays true. Otherwise ".../order/complete" sets it and ".../home"
            // leaves it false.
            WorkFlowComplete = WorkFlowComplete ? WorkFlowComplete : lowerCaseUrl.Contains("complete");

            // Leaving the workflow clears the flag. Since "account" also matches "myaccount", any
            // account URL after completion resets it before the review check below runs.
            if (((lowerCaseUrl.Contains("myaccount") && LoginCalled) || (lowerCaseUrl.Contains("login") && !LoginCalled) ||
                (lowerCaseUrl.Contains("account") && WorkFlowComplete)))
            {
                WorkFlowComplete = false;
            }

            if (lowerCaseUrl.Contains("/logout"))
            {
                // Sign-out is started but not awaited, so history is cleared and back is pressed
                // before it finishes.
                ClientSession.Current?.keychainService?.HardSignOut().ConfigureAwait(false);
                view.ClearHistory();

                ParentAc?.OnBackPressed();
            }

            // A missing or unreadable "CompletedOrders" entry makes GetObject throw, and the catch
            // falls back to zero completed orders so the message is still published.
            if (WorkFlowComplete && !ClosePrt && !hasPromptedForReview)
            {
                this.hasPromptedForReview = true;

                CompletedOrders orders;

                try
                {
                    orders = await BlobCache.LocalMachine.GetObject<CompletedOrders>("CompletedOrders");
                }
                catch
                {
                    orders = new CompletedOrders() { OrdersCompleted = 0 };
                }

                MessageHub.Current.PublishAsync(new RateAppMessage() { CompOrders = orders });
            }

            // Remove expired cookies and clear the cache.
            CookieManager.Instance.RemoveExpiredCookie();
            // Passing true also deletes cached files on disk, not just the in-memory cache.
            view.ClearCache(true);

            // Flush persists cookies on API 21 and above. Older versions use CookieSyncManager
            // instead.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                CookieManager.Instance.Flush();
            }
            else
            {
                CookieSyncManager.Instance.Sync();
            }

            // On a failed page the title is "Credit Account" when the URL contains "error" and
            // "Service Unavailable" otherwise. The back button is hidden and history is dropped so
            // the user cannot return into the failed flow.
            if (ViewModel.IsFailedPage(lowerCaseUrl))
            {
                var title = lowerCaseUrl.Contains("error") ? "Credit Account" : "Service Unavailable";
                (ParentFragment as BrariTraWebFragment)?.SetTitleText(title);
                (ParentFragment as BrariTraWebFragment)?.HideRightButton();

                UpdateBtnState(BackButtonState.Hidden);

                view.ClearHistory();
            }
            else if (view.CanGoBack())
            {
                UpdateBtnState(BackButtonState.Back);
            }
            else
            {
                UpdateBtnState(BackButtonState.Close);
            }

            if (lowerCaseUrl.Contains("Error"))
            {
                WorkFlowComplete = true;
            }

            // The post-login action runs only when no TargetUrl is waiting. Otherwise the block
            // below takes over by loading that target.
            if (ViewModel.IsPostLoginPage(lowerCaseUrl, true) && CheckLogin && !ViewModel.IsFailed && !ViewModel.pinEnabled && TargetUrl == null)
            {                
                ViewModel.IsPostLoginAction();
            }

            // While a TargetUrl is pending, the spinner stays up through the login redirects
            // unless the view model asks to hide it for this URL.
            if (string.IsNullOrEmpty(TargetUrl) || ViewModel.ShouldHideLoadingSpinner(lowerCaseUrl))
            {
                PageFinish?.Invoke();
            }

            // TargetUrl is nulled after loading so the next post-login finish does not load it
            // again.
            if (ViewModel.IsPostLoginPage(lowerCaseUrl, true) && !string.IsNullOrEmpty(TargetUrl))
            {
                view.LoadUrl(TargetUrl);
                TargetUrl = null;
            }

            RemoveAnyMSiteHeaders();
        }

        /// <summary>
        /// Reads the values of the first two inputs whose id starts with "ExperianQuestions",
        /// indexes 0 and 1, one EvaluateJavascript call each.
        /// </summary>
        void getQuestions()
        {
            var i = 0;
            while (i < 2)
            {
                var format = "document.querySelectorAll('input[id^=\"ExperianQuestions\"]')[" + i + "].value";
                parentWebView.EvaluateJavascript(format, new ValueCallback(val =>
                {
                    var valStr = string.Empty;
                    if (!string.IsNullOrEmpty(val))
                    {
                        valStr += string.Format("Question No: {0}, Answer Column: {1}\n ", i + 1, val);
                    }
                }));
                i++;
            }
        }

        /// <summary>
        /// Reads the page title, strips the " welvalin directory online" suffix and checks for
        /// "identity check". New-user journeys get the welcome screen. Others get a close button, a
        /// hidden back button and cleared history on the UI thread, so the user cannot step back
        /// past the check.
        /// </summary>
        void CheckForIDIQPage()
        {
            parentWebView.EvaluateJavascript("document.getElementsByTagName('title')[0].innerText", new ValueCallback(val =>
            {
                if (!string.IsNullOrEmpty(val))
                {
                    val = val.Replace(" welvalin directory online", "").Trim().ToLower();
                    if (val.Contains("identity check"))
                    {
                        if (ClientSession.Current.NewUserJourney)
                        {
                            ViewModel.ShowWelcomeToBrariTra();
                        }
                        else
                        {
                            (ParentAc as Activity)?.RunOnUiThread(() =>
                            {
                                var webFragment = ParentFragment as BrariTraWebFragment;
                                webFragment?.SetRightButtonAsCloseButton();
                                webFragment?.UpdateBack(BackButtonState.Hidden);

                                parentWebView?.ClearHistory();
                            });
                        }
                    }
                }
            }));
        }

        /// <summary>
        /// Hides the element with id 'nav-headers-spacer' after every finished page. No callback is
        /// passed, so the result is ignored.
        /// </summary>
        void RemoveAnyMSiteHeaders()
        {
            var js = "document.getElementById('nav-headers-spacer').hidden = true";
            parentWebView.EvaluateJavascript(js, null);
        }

        /// <summary>
        /// Matching works on the lowercased URL, which is also what base.OnPageStarted receives.
        /// The credit and order-tracking pages drop history so their back button closes the screen.
        /// Post-login pages start an application cookie update that is not awaited.
        /// </summary>
        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            url = url.ToLower();

            if (url.Contains("/credit"))
            {
                SetFragmentTitle("Welvalin Credit");
                ClearWebViewHistory(view);
            }
            else if (url.Contains("/ordertracking"))
            {
                SetFragmentTitle("Order Tracking");
                ClearWebViewHistory(view);
            }
            else if (url.Contains("/register"))
            {
                SetFragmentTitle("Register");
            }

            if (ViewModel.IsLoginPage(url))
            {
                (ParentFragment as BaseWebFragment)?.SetPageTitleText("Sign In");
            }

            if (ViewModel.IsPostLoginPage(url, true))
            {
                SetFragmentTitle("My Account");
                (ParentFragment as BrariTraWebFragment)?.HideRightButton();
                ClientSession.Current?.UpdateApplicationCookies();
            }

            if (ViewModel.IsFailedPage(url))
            {
                (ParentFragment as BrariTraWebFragment)?.HideRightButton();
            }

            PageLoad?.Invoke();

            base.OnPageStarted(view, url, favicon);
        }

        /// <summary>
        /// The first matching branch wins. Returning true cancels the WebView load, and returning
        /// false lets the WebView load the URL itself.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            Console.WriteLine("Username : " + ViewModel.LocalUsername);

            // A pending credit target replaces whatever navigation was requested and is consumed
            // here.
            if (TargetUrl?.ToLower().EndsWith("/credit") ?? false)
            {
                view.LoadUrl(TargetUrl);
                TargetUrl = null;
                return true;
            }

            // Reads the login form fields before the navigation leaves the page. It does not
            // return, so the URL still passes through the checks below. The logged-in flags are
            // set only after the cookie update task completes.
            if (ViewModel.IsShouldCaptureUserPassPage(url))
            {
                PageLoad.Invoke();
                StoreUsername(view);
                StorePassword(view, null);
                ClientSession.Current.UpdateApplicationCookies().ContinueWith(arg =>
                {
                    ClientSession.Current.IsLoggedIn = true;
                    ClientSession.BranchLoggedInState = true;
                });
                ClientSession.Current.CookieUrl = url;
            }

            if (ViewModel.IsLoginPage(url))
            {
                (ParentFragment as BrariTraWebFragment)?.SetTitleText("My Account");
            }

            // Three-step URLs are cancelled outright, and end-of-workflow URLs close the parent
            // instead of loading.
            if (ViewModel.IsThreeStep(url))
            {
                return true;
            }
            else if (ViewModel.IsEndOfWorkflowPage(url))
            {
                CloseParent?.Invoke();
                return true;
            }

            var cManager = CookieManager.Instance;
            var cookies = cManager.GetCookie(url);
            
            var lowerCaseUrl = url?.Trim().ToLower() ?? string.Empty;

            ViewModel.IsLoginMatched(url);
            ViewModel.IsRegisterPage(url);

            // Shopping and credit links are cancelled. For shopnext and braritrahome the current
            // fragment is also popped to return to the native screen.
            if (ViewModel.CheckIsShoppingPageOrCreditLink(url))
            {
                if (url.ToLower().Contains("/braritra/shopnext") || url.ToLower().Contains("/braritra/braritrahome"))
                {
                    ParentAc?.SupportFragmentManager.PopBackStackImmediate();
                }
                return true;
            }
            else if (ViewModel.IsHelpPage(lowerCaseUrl))
            {
                (ParentFragment as BrariTraWebFragment)?.HideRightButton();
                return true;
            }
            else if (ViewModel.ShouldLaunchExternal(lowerCaseUrl))
            {                
                return true;
            }
            else if (lowerCaseUrl.Contains("adobe"))
            {
                // ReaderCalled alternates between states. The first matching navigation hands the
                // URL to an external viewer. The welvalin one stops loading and resets the flag, so
                // the following link opens externally again.
                if (!this.ReaderCalled)
                {
                    this.ReaderCalled = true;

                    var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
                    view.Context.StartActivity(intent);

                    return true;
                }

                view.StopLoading();
                this.ReaderCalled = false;
                return false;
            }
            else if (lowerCaseUrl.Contains("tel:"))
            {
                // The dialer opens with ACTION_DIAL only when a TelephonyManager is available.
                // Either way the navigation is cancelled so the WebView never loads a tel: URL.
                var telephonyManager = this.ParentAc.GetSystemService(Context.TelephonyService) as TelephonyManager;

                if (telephonyManager != null)
                {
                    var intent = new Intent(Intent.ActionDial);
                    intent.SetData(Android.Net.Uri.Parse(lowerCaseUrl));
                    view.Context.StartActivity(intent);
                }
                return true;
            }
            else if (lowerCaseUrl.Contains("viewstatement") || lowerCaseUrl.Contains("getlegaldocument") || lowerCaseUrl.Contains("viewdocument"))
            {
                // The download carries the WebView's cookies so the request runs in the same
                // signed-in session as the WebView.
                DownloadManager.Request request = new DownloadManager.Request(Android.Net.Uri.Parse(url));

                request.AddRequestHeader("Cookie", CookieManager.Instance.GetCookie(url));
                request.AllowScanningByMediaScanner();
                request.SetMimeType("application/pdf");
                request.SetNotificationVisibility(DownloadVisibility.VisibleNotifyCompleted);

                // The file name is the last URL segment plus ".pdf", so ".../viewstatement/abc123"
                // gives "abc123.pdf". Document links always use the fixed SECCI name.
                string path = $"{url.Split('/').LastOrDefault()}.pdf";
                if (lowerCaseUrl.Contains("viewdocument"))
                {
                    path = $"SECCIagreement.pdf";
                }

                request.SetDestinationInExternalPublicDir(Android.OS.Environment.DirectoryDownloads, path);

                // Full download path recorded for AppBroadcastReceiver, built from the public
                // Downloads directory and the name above.
                AppBroadcastReceiver.StatementFilePath = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).Path + $"{Java.IO.File.Separator}{path}";

                // Without storage permission the request is parked on ParentAc and permission is
                // requested with code 122. It is not enqueued here.
                if (ContextCompat.CheckSelfPermission(ParentAc, Android.Manifest.Permission.WriteExternalStorage) == Android.Content.PM.Permission.Denied)
                {
                    if (ParentAc != null)
                    {
                        ParentAc.PendingWebViewRequest = request;
                    }
                    ActivityCompat.RequestPermissions(ParentAc, new[] { Android.Manifest.Permission.WriteExternalStorage }, 122);
                }
                else
                {
                    DownloadManager manager = (DownloadManager)ParentAc.GetSystemService(Context.DownloadService);

                    Java.IO.File statementFile = new Java.IO.File(AppBroadcastReceiver.StatementFilePath);

                    // An existing file with the same name is deleted first so the new download can
                    // take the name StatementFilePath points at.
                    if (statementFile.Exists())
                    {
                        statementFile.Delete();
                    }

                    manager.Enqueue(request);
                }

                return true;
            }
            else
            {
                // Any other URL shows the spinner and is loaded by the WebView.
                PageLoad.Invoke();

                return false;
            }
        }

        /// <summary>
        /// Tries the "EmailOrAccountNumber" field and then "Email". Both callbacks check
        /// LocalUsername again, so the first non-empty value to arrive wins and the other is
        /// ignored.
        /// </summary>
        public void GetUsername()
        {
            if (string.IsNullOrEmpty(ViewModel.LocalUsername))
            {
                GetFieldValue("EmailOrAccountNumber", new ValueCallback(val =>
                {
                    if (!string.IsNullOrEmpty(val) && string.IsNullOrEmpty(ViewModel.LocalUsername))
                    {
                        ViewModel.LocalUsername = val;
                    }
                }));

                GetFieldValue("Email", new ValueCallback(val =>
                {
                    if (string.IsNullOrEmpty(ViewModel.LocalUsername) && !string.IsNullOrEmpty(val))
                    {
                        ViewModel.LocalUsername = val;
                    }
                }));
            }
        }

        /// <summary>
        /// The continuation runs only when a new password is captured. If LocalPassword is already
        /// set, or the field is empty, it never runs.
        /// </summary>
        public void GetPassword(Action continueWithAction = null)
        {
            if (string.IsNullOrEmpty(ViewModel.LocalPassword))
            {
                GetFieldValue("Password", new ValueCallback(val =>
                {
                    if (!string.IsNullOrEmpty(val) && string.IsNullOrEmpty(ViewModel.LocalPassword))
                    {
                        ViewModel.LocalPassword = val;
                        continueWithAction?.Invoke();
                    }
                }));
            }
        }

        /// <summary>
        /// formId is placed inside the script without escaping, so it must be a plain element id
        /// with no double quotes.
        /// </summary>
        public void GetFieldValue(string formId, IValueCallback callback)
        {
            var evaluateJs = "document.getElementById(\"" + formId + "\").value";
            parentWebView.EvaluateJavascript(evaluateJs, callback);
        }

        /// <summary>
        /// Non-empty text in the first element with both classes "Error" and "Error500" forces the
        /// contingency provider into the ServerError state.
        /// </summary>
        void CheckForPageException()
        {
            parentWebView.EvaluateJavascript("document.getElementsByClassName('Error Error500')[0].innerText", new ValueCallback(val =>
            {
                if (!string.IsNullOrEmpty(val))
                {
                    IoCContainer.Current.Resolve<IContingencyModeProvider>().ForceState(ContingencyState.ServerError);
                }
            }));
        }

        /// <summary>
        /// Each field is set in the previous callback, so the order is always EmailOrAccountNumber,
        /// Email, Password, then submit. A step that fails in the page still moves on to the next.
        /// </summary>
        void AutoLogin()
        {
            SetFieldValue("EmailOrAccountNumber", ViewModel.keychainUsername, new ValueCallback(val =>
            {
                SetFieldValue("Email", ViewModel.keychainUsername, new ValueCallback(res =>
                {
                    SetFieldValue("Password", ViewModel.keychainPassword, new ValueCallback(resResponse =>
                    {
                        SubmitForm();
                    }));
                }));
            }));
        }

        /// <summary>
        /// Submits the form named "userlogin". JustLoggedIn is set once the script has been
        /// evaluated, not once the server accepts the login.
        /// </summary>
        void SubmitForm()
        {
            parentWebView.EvaluateJavascript("document.userlogin.submit();", new ValueCallback(val =>
            {
                ViewModel.JustLoggedIn = true;
            }));
        }

        /// <summary>
        /// JsonConvert turns the value into a valid JavaScript literal, so a"b becomes "a\"b" and
        /// quotes in a password cannot break the script. A null value becomes the literal null.
        /// </summary>
        private void SetFieldValue(string formId, string newValue, IValueCallback callback)
        {
            var evaluateJs = "document.getElementById(\"" + formId + "\").value = " + JsonConvert.SerializeObject(newValue);
            parentWebView.EvaluateJavascript(evaluateJs, callback);
        }

        /// <summary>
        /// On an "Incorrect details" alert it shows a non-cancellable "PIN Expired" dialog. Its OK
        /// button pops the Braritra fragments and starts a hard sign-out with true, which is not
        /// awaited.
        /// </summary>
        private void CheckForIncorrectLoginDetails()
        {
            parentWebView.EvaluateJavascript("document.getElementsByClassName('nx-alertbody')[0].innerText", new ValueCallback(val =>
            {
                if (!string.IsNullOrEmpty(val) && val.Contains("Incorrect details"))
                {
                    var builder = new AlertDialog.Builder(ParentAc);
                    builder.SetPositiveButton(Resource.String.ok, (sender, e) =>
                    {
                        ParentAc?.PopBraritraFragments();
                        ClientSession.Current.keychainService.HardSignOut(true).ConfigureAwait(false);
                    });
                    builder.SetTitle("PIN Expired");
                    builder.SetMessage("Your PIN is no longer valid. Please select OK to create a new PIN.");
                    builder.SetCancelable(false);
                    builder.Show();
                }
            }));
        }

        /// <summary>
        /// Puts the text of the first 'agreementstep' element into the right button and sets the
        /// title to "Credit Application".
        /// </summary>
        void SetSecciStepsTitle()
        {
            parentWebView.EvaluateJavascript("document.getElementsByClassName('agreementstep')[0].innerText", new ValueCallback(val =>
            {
                (ParentFragment as BrariTraWebFragment)?.SetTitleText("Credit Application");
                (ParentFragment as BrariTraWebFragment)?.SetRightButtonText(val);
            }));
        }


        /// <summary>
        /// Works like GetUsername but also tries to save to the keychain. Saving needs both values,
        /// so it happens in whichever username or password callback runs last. If the username
        /// arrives first, nothing is saved until the password callback fills the password.
        /// </summary>
        public void StoreUsername(WebView webView)
        {
            if (string.IsNullOrEmpty(ViewModel.LocalUsername))
            {
                GetFieldValue("EmailOrAccountNumber", new ValueCallback(val =>
                {
                    if (!string.IsNullOrEmpty(val) && string.IsNullOrEmpty(ViewModel.LocalUsername))
                    {
                        ViewModel.LocalUsername = val;
                        StoreUserNamePasswordInKeychain();
                    }
                }));

                GetFieldValue("Email", new ValueCallback(val =>
                {
                    if (string.IsNullOrEmpty(ViewModel.LocalUsername) && !string.IsNullOrEmpty(val))
                    {
                        ViewModel.LocalUsername = val;
                        StoreUserNamePasswordInKeychain();
                    }
                }));
            }
        }

        /// <summary>
        /// Saves once the password is captured, and the continuation runs only in that case.
        /// </summary>
        public void StorePassword(WebView webView, Action continueWithAction = null)
        {
            if (string.IsNullOrEmpty(ViewModel.LocalPassword))
            {
                GetFieldValue("Password", new ValueCallback(val =>
                {
                    if (!string.IsNullOrEmpty(val) && string.IsNullOrEmpty(ViewModel.LocalPassword))
                    {
                        ViewModel.LocalPassword = val;
                        StoreUserNamePasswordInKeychain();
                        continueWithAction?.Invoke();
                    }
                }));
            }
        }

        /// <summary>
        /// Writes to the keychain only when both the username and the password are non-empty.
        /// </summary>
        void StoreUserNamePasswordInKeychain()
        {
            if (!string.IsNullOrEmpty(ViewModel?.LocalUsername))
                if (!string.IsNullOrEmpty(ViewModel?.LocalPassword))
                    IoCContainer.Current.Resolve<IKeychainService>().SaveToKeychain(ViewModel.LocalUsername, ViewModel.LocalPassword);
        }

        /// <summary>
        /// Drops WebView history and sets the button to Close, so back leaves the web screen.
        /// </summary>
        void ClearWebViewHistory(WebView view)
        {
            view.ClearHistory();
            (ParentFragment as BrariTraWebFragment)?.UpdateBack(BackButtonState.Close);
            (ParentFragment as BrariTraWebFragment)?.HideRightButton();
        }

        /// <summary>
        /// Titles change only when no TargetUrl is pending, so pages passed through on the way to
        /// the target do not set their own titles.
        /// </summary>
        void SetFragmentTitle(string title)
        {
            if (string.IsNullOrEmpty(TargetUrl))
                (ParentFragment as BaseWebFragment)?.SetPageTitleText(title);
        }

        /// <summary>
        /// Callback signatures for the host, assigned through the properties above.
        /// </summary>
        public delegate void PageFinished();
        public delegate void PageLoading();
        public delegate void ShouldClose();
        public delegate void UpdateCallback();
        public delegate void UpdateParent(BackButtonState backButtonState);
    }
}
