/*
 * Classifies URLs loaded in the Braritra web view by matching them against fixed path lists, and
 * reacts to some of them by setting flags, updating the client session or publishing messages on
 * MessageHub. The constructor resolves the keychain service, caches the stored credentials and pin
 * flag, and synchronously reads the touch-ID preference from the local Akavache cache. During
 * navigation the caller asks the Is*, Should* and Check* methods about each URL, and several of
 * them write shared state such as IsFailed, IsSecciActive, LogInComplete or
 * ExperianResultPageShown as a side effect. Credentials held in LocalUsername and LocalPassword
 * travel with the result messages, and static members keep session-transfer redirect data shared
 * across instances.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Web;
using Akavache;
using TelmeZo.Enumerations;
using TelmeZo.Enumerations.Braritra;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Messages.Braritra;
using TelmeZo.Models;
using TelmeZo.Models.Braritra;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;

namespace TelmeZo.ViewModels.Braritra;

/// <summary>
/// Braritra web view view model.
/// </summary>
public class BrariTraWebViewViewModel : BaseViewModel
{
    /// <summary>
    /// Backing fields for JustLoggedIn and LogInComplete; writing these fields directly skips the
    /// Raise change notification.
    /// </summary>
    protected bool justLoggedIn;
    public bool justLoggedOut;
    protected bool logInComplete;
    /// <summary>
    /// Write-once backing fields; see the LocalUsername and LocalPassword setters.
    /// </summary>
    private string _localUsername;
    private string _localPassword;

    /// <summary>
    /// The keychainUsername.
    /// </summary>
    public string keychainUsername;

    /// <summary>
    /// The keychainPassword
    /// </summary>
    public string keychainPassword;

    /// <summary>
    /// The title text.
    /// </summary>
    public string TitleText;

    /// <summary>
    /// The current title text.
    /// </summary>
    public string CurrentTitleText;

    /// <summary>
    /// The experian result page shown.
    /// </summary>
    public bool ExperianResultPageShown;

    /// <summary>
    /// Is the braritra sign-in failed.
    /// </summary>
    public bool IsFailed;

    /// <summary>
    /// The pin enabled.
    /// </summary>
    public bool pinEnabled;

    /// <summary>
    /// The tab view presentation.
    /// </summary>
    public bool TabViewPresentation;
    private readonly IKeychainService keychainService;

    /// <summary>
    /// Initializes a new instance of the <see cref="BrariTraWebViewViewModel"/> class.
    /// </summary>
    public BrariTraWebViewViewModel()
    {
        keychainService = IoCContainer.Current.Resolve<IKeychainService>();
        // Falls back to false when keychainService is null.
        pinEnabled = keychainService?.PinEnabled ?? false;

        // Item1 is the username and Item2 the password; when no tuple comes back both keychain
        // fields stay null.
        var usernameAndPassword = keychainService.GetUsernamePasswordFromKeychain();
        if (usernameAndPassword != null)
        {
            keychainUsername = usernameAndPassword.Item1;
            keychainPassword = usernameAndPassword.Item2;
        }

        // Blocks the constructor until the cached touch-ID preference has been read.
        GetTouchIDStatus();
    }

    /// <summary>
    /// Get the touchIDStatus.
    /// </summary>
    private void GetTouchIDStatus()
    {
        // Runs the async cache read on the thread pool so this synchronous method can wait for it.
        var taskTouchStatus = Task.Run(async () =>
        {
            try
            {
                touchIdStatus = await BlobCache.LocalMachine.GetObject<TouchIdStatus>("UseTouchId");
            }
            catch
            {
                // Any failure, including a missing "UseTouchId" key, leaves the status as NotSet.
                touchIdStatus = TouchIdStatus.NotSet;
            }
        });

        // Exceptions are caught inside the task, so Wait only blocks and does not rethrow.
        taskTouchStatus.Wait();
    }

    /// <summary>
    /// Raises a change notification on every set, even when the value is unchanged.
    /// </summary>
    public bool JustLoggedIn
    {
        get
        {
            return justLoggedIn;
        }

        set
        {
            justLoggedIn = value;
            Raise("JustLoggedIn");
        }
    }

    public bool LogInComplete
    {
        get
        {
            return logInComplete;
        }

        set
        {
            logInComplete = value;
            Raise("LogInComplete");
        }
    }

    /// <summary>
    /// Written by IsSecciPage on every call; unlike the properties above it raises no notification.
    /// </summary>
    public bool IsSecciActive { get; set; }

    public bool IsFraudCheckActive { get; set; }

    /// <summary>
    /// Write-once: a set only takes effect while the stored value is null or empty, so setting "a"
    /// and then "b" leaves "a".
    /// </summary>
    public string LocalUsername
    {
        get => _localUsername;
        set
        {
            if (string.IsNullOrEmpty(_localUsername))
                _localUsername = value;
        }
    }

    /// <summary>
    /// Same write-once rule as LocalUsername.
    /// </summary>
    public string LocalPassword
    {
        get => _localPassword;
        set
        {
            if (string.IsNullOrEmpty(_localPassword))
                _localPassword = value;
        }
    }

    /// <summary>
    /// The login pages.
    /// </summary>
    public string[] LoginPages = {
        "secure/account/Login",
        "secure/account/Register.aspx",
        "/myaccount/braritra/signin",
        "secure/account/Register",
        "secure/account/Login/RegistrationEmailMatched",
        "secure/account/myaccount/braritra/signin?app=newin",
        "secure/account/LoginMatched.aspx",
        "/secure/account/MyAccount/braritra?creditAccountType=NP",
        "/secure/account/myaccount/braritra/braritraapp"
    };

    /// <summary>
    /// Suffix list matched by IsShouldCaptureUserPassPage.
    /// </summary>
    public string[] ShouldCaptureUserPassPage = {
        "secure/account/myaccount/braritra/signin"
    };

    /// <summary>
    /// The post login pages.
    /// </summary>
    public string[] PostLoginPages = {
        "secure/account/myaccount",
        "secure/checkout/delivery",
        "/secure/account/MyAccount/Welcome.aspx",
        "secure/account/myaccount/updatesignIndetails"
    };


    public string[] FailedAccountPages = {
        "secure/account/MyAccount/braritra/Error"
    };

    /// <summary>
    /// The help pages.
    /// </summary>
    public string[] HelpPages = {
        "help/cookies-and-privacy-policy/",
        "/privacy",
        "help/terms-and-conditions/"
    };

    /// <summary>
    /// The external pages.
    /// </summary>
    public string[] ExternalPages = {
        "storelocator",
        "terms#vipsale"
    };

    /// <summary>
    /// The display pages.
    /// </summary>
    public string[] DisplayPages = {
        "/secure/account/login",
        "/error",
        "/secure/account/myaccount/braritra/experiancheckoffline",
        "/secure/account/register",
        "/secure/account/myaccount/braritra?creditaccounttype=np"
    };

    /// <summary>
    /// Overwritten from the cache by GetTouchIDStatus during construction.
    /// </summary>
    public TouchIdStatus touchIdStatus = TouchIdStatus.NotSet;

    /// <summary>
    /// Matches by case-insensitive suffix, so anything after the path blocks a match:
    /// ".../SECURE/ACCOUNT/LOGIN" returns true, ".../secure/account/Login?x=1" returns false. A
    /// null url returns false.
    /// </summary>
    public bool IsLoginPage(string url)
    {
        if (this.LoginPages != null)
        {
            foreach (var loginPageUrl in this.LoginPages)
            {
                if (url != null && url.EndsWith(loginPageUrl, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        return false;
    }

    /// <summary>
    /// Same case-insensitive suffix rule as IsLoginPage, against ShouldCaptureUserPassPage.
    /// </summary>
    public bool IsShouldCaptureUserPassPage(string url)
    {
        if (this.ShouldCaptureUserPassPage != null)
        {
            foreach (var loginPageUrl in this.ShouldCaptureUserPassPage)
            {
                if (url != null && url.EndsWith(loginPageUrl, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        return false;
    }

    /// <summary>
    /// Same suffix rule as IsLoginPage; on a match, and only when setLoginComplete is true, sets
    /// LogInComplete. Passing false tests the URL with no side effect.
    /// </summary>
    public bool IsPostLoginPage(string url, bool setLoginComplete = true)
    {
        if (this.PostLoginPages != null)
        {
            foreach (var postLoginPageUrl in this.PostLoginPages)
            {
                if (url != null && url.EndsWith(postLoginPageUrl, StringComparison.InvariantCultureIgnoreCase))
                {
                    // We need to have it so that the velidity check happens once,
                    //  but when this is hit a couple of times we can miss this step, to i need to
                    //  put a cheack so that it only happens once.
                    if (setLoginComplete && !LogInComplete) LogInComplete = true;

                    return true;
                }
            }

            return false;
        }

        return false;
    }

    /// <summary>
    /// Unlike the suffix checks this lowercases both sides and matches substrings, so a display
    /// path followed by a query string still counts.
    /// </summary>
    public bool ShouldHideLoadingSpinner(string url)
    {
        return (DisplayPages != null && DisplayPages.Any(page => url != null && url.ToLower().Contains(page.ToLower())));
    }

    /// <summary>
    /// Checks if the loaded page is considered failed/error based on the url.
    /// </summary>
    /// <param name="url">URL to be checked.</param>
    /// <returns>True if considered a failed/error page.</returns>
    public bool IsFailedPage(string url)
    {
        // Overwrites IsFailed on each call, so a later normal URL clears it; any URL ending in
        // "Error" matches, not only FailedAccountPages.
        IsFailed = (url != null && (url.EndsWith("Error", StringComparison.InvariantCultureIgnoreCase) || url.EndsWith("ExperianCheckOffline", StringComparison.InvariantCultureIgnoreCase)));
        return IsFailed;
    }

    public bool IsPostLogOutPage(string url)
    {
        // Case-insensitive suffix check for "logout"; null returns false.
        return (url != null && url.EndsWith("logout", StringComparison.InvariantCultureIgnoreCase));
    }

    /// <summary>
    /// Marks the session as a returning user when the URL contains "LoginMatched"; otherwise the
    /// session is left untouched.
    /// </summary>
    public void IsLoginMatched(string url)
    {
        if (!string.IsNullOrEmpty(url) && url.Contains("LoginMatched", StringComparison.InvariantCultureIgnoreCase))
        {
            var session = IoCContainer.Current.Resolve<IClientSession>();
            session.NewUserJourney = false;
        }
    }

    /// <summary>
    /// Counterpart to IsLoginMatched: a URL containing "Register.aspx" marks the session as a
    /// new-user journey.
    /// </summary>
    public bool IsRegisterPage(string url)
    {
        if (!string.IsNullOrEmpty(url) && url.Contains("Register.aspx", StringComparison.InvariantCultureIgnoreCase))
        {
            var session = IoCContainer.Current.Resolve<IClientSession>();
            session.NewUserJourney = true;

            return true;
        }

        return false;
    }

    public bool IsSecciPage(string url)
    {
        // Trims first so trailing whitespace still matches; any other URL resets IsSecciActive to
        // false.
        IsSecciActive = (url != null && url.Trim().EndsWith("creditAccountType=NP", StringComparison.InvariantCultureIgnoreCase));
        return IsSecciActive;
    }

    public bool IsHelpPage(string url)
    {
        if (string.IsNullOrWhiteSpace(url)) return false;

        // Only whether some help page matched matters; the matched entry itself is not used to
        // pick the title.
        var helpPage = HelpPages.Where(hp => url.Contains(hp, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
        if (helpPage != null)
        {
            // This check is case-sensitive; every other help match, including "/privacy",
            // publishes the cookies and privacy title.
            if (url.Contains("terms-and-conditions"))
            {
                // PublishAsync is not awaited, so true is returned before subscribers run.
                MessageHub.Current.PublishAsync(new HelpMessage("Terms & Conditions") { OrigantedFromWebView = true });
            }
            else MessageHub.Current.PublishAsync(new HelpMessage("Cookies & Privacy Policy") { OrigantedFromWebView = true });

            return true;
        }

        return false;
    }

    public bool IsCreditLink(string url)
    {
        if (string.IsNullOrWhiteSpace(url))
            return false;

        // Matches "/credit" anywhere, so "/creditaccount/..." paths count as well.
        return url.ToLower().Contains("/credit");
    }

    /// <summary>
    /// Returns true once a URL has been handled by one of the checks below, which run in order and
    /// stop at the first match.
    /// </summary>
    public bool CheckIsShoppingPageOrCreditLink(string url)
    {
        if (string.IsNullOrEmpty(url))
            return false;

        // Shopping pages are checked first, so a URL that also contains "creditaccount/braritra"
        // never reaches the redirect below.
        if (url.ToLower().Contains("/braritra/shopnext") || url.ToLower().Contains("/braritra/braritrahome") || url.IsShoppingUrl())
        {
            return true;
        }

        if (url.ToLower().Contains("creditaccount/braritra"))
        {
            IoCContainer.Current.Resolve<IClientSession>().NewUserJourney = true;

            var baseUrl = new Uri(url);
            var form = $"{baseUrl.Scheme}://{baseUrl.Host}/secure/account/myaccount/braritra/signin";

            MessageHub.Current.PublishAsync(new BrariTraMyAccountMessage { TargetUrl = form });

            return true;
        }


        if (url.ToLower().Contains("braritra/apperror"))
        {
            try
            {
                // ExperianResultPageShown is set before the values are parsed, so it stays true
                // even if parsing then fails.
                var queryDictionary = HttpUtility.ParseQueryString(new Uri(url).Query);

                if (queryDictionary != null)
                {
                    ExperianResultPageShown = true;

                    var experianResponse = new ExperianCheckResponse();


                    // A missing or unrecognised query value makes Enum.Parse throw; the empty
                    // catch below turns that into a false return.
                    experianResponse.AuthOutcome = (AuthenticationOutcome)System.Enum.Parse(typeof(AuthenticationOutcome), queryDictionary.Get("AuthenticationOutcome"));
                    experianResponse.AuthResult = (AuthenticationResult)System.Enum.Parse(typeof(AuthenticationResult), queryDictionary.Get("AuthenticationResult"));

                    // Sends whatever LocalUsername and LocalPassword hold, which may be null if
                    // nothing was captured.
                    MessageHub.Current.PublishAsync(new ExperianResultMessage(experianResponse) { Username = this.LocalUsername, Password = this.LocalPassword });

                    return true;
                }
            }
            catch { }
        }

        return false;
    }

    /// <summary>
    /// Publishes an authenticated new-user result, taking credentials straight from the keychain
    /// rather than from LocalUsername and LocalPassword; missing credentials give null fields.
    /// </summary>
    public void ShowWelcomeToBrariTra()
    {
        var experianResponse = new ExperianCheckResponse();
        experianResponse.AuthResult = AuthenticationResult.Authenticated;
        experianResponse.NewUserJourney = true;

        var credentials = IoCContainer.Current.Resolve<IKeychainService>().GetUsernamePasswordFromKeychain();

        MessageHub.Current.PublishAsync(new ExperianResultMessage(experianResponse) { Username = credentials?.Item1, Password = credentials?.Item2 });
    }

    public void IsPostLoginAction()
    {
        ExperianResultPageShown = true;

        // Falls back to the keychain only when both local values are empty; if just one was
        // captured, neither is replaced and the missing one is sent empty.
        if (string.IsNullOrEmpty(LocalUsername) && string.IsNullOrEmpty(LocalPassword))
        {
            LocalUsername = this.keychainUsername;
            LocalPassword = this.keychainPassword;
        }

        MessageHub.Current.PublishAsync(new ExperianResultMessage(new ExperianCheckResponse()
        {
            AuthResult = AuthenticationResult.Authenticated,
            AuthOutcome = AuthenticationOutcome.AuthenticationSuccessfulCaptureSq
        })
        { Username = LocalUsername, Password = LocalPassword });
    }

    public bool ShouldLaunchExternal(string url)
    {
        // Case-insensitive substring match against ExternalPages; on a match the URL is published
        // for external launch and true is returned.
        if (!string.IsNullOrWhiteSpace(url) && ExternalPages.FirstOrDefault(pa => url.Contains(pa, StringComparison.CurrentCultureIgnoreCase)) != null)
        {
            MessageHub.Current.PublishAsync(new LaunchExternalUrlMessage(this, url, null, null));
            return true;
        }

        return false;
    }

    /// <summary>
    /// Lowercases only for the checks; the suffix is appended to the caller's original url through
    /// ref.
    /// </summary>
    public bool IsFirstRunSignIn(ref string url)
    {
        var browserUrl = url?.ToLower();
        var credentials = IoCContainer.Current.Resolve<IKeychainService>().GetUsernamePasswordFromKeychain();

        if (!ListExtensions.IsNullOrEmpty(browserUrl) && browserUrl.Contains("/braritra/signin") && !browserUrl.Contains("?app=newin") && IoCContainer.Current.Resolve<IClientSession>().FeatureEnabled("IDIQ"))
        {

            // Rewrites only when LocalUsername differs from the keychain username, with
            // "NotAvailable" standing in when no keychain entry exists. Example:
            // ".../braritra/signin" becomes ".../braritra/signin?app=newin" and true is returned;
            // calling again with that result returns false because the marker is present.
            if (this.LocalUsername != (credentials?.Item1 ?? "NotAvailable"))
            {
                url += "?app=newin";
                return true;
            }
        }

        return false;
    }

    public bool IsPaymentPage(string url)
    {
        // A null url yields false.
        return url?.ToLower()?.Contains("/myaccount/payment/") ?? false;
    }

    public bool IsThreeStep(string url)
    {
        if (string.IsNullOrWhiteSpace(url)) return false;

        // Case-insensitive substring match; a matching URL is published for external launch.
        if (url.Contains("Welvalin3step", StringComparison.CurrentCultureIgnoreCase))
        {
            MessageHub.Current.PublishAsync(new LaunchExternalUrlMessage(this, url, null, null));
            return true;
        }

        return false;
    }

    /// <summary>
    /// Stores the result in the static redirectData shared by all instances; it becomes null when
    /// the transfer fails.
    /// </summary>
    public static async Task CreateTransferData()
    {
        redirectData = await TransferSessionRequest();
    }

    /// <summary>
    /// Runs TransferSessionToAccount on the thread pool and blocks on Wait, so the calling thread
    /// is held until it ends; a fault makes Wait throw, the catch absorbs it, and null is returned.
    /// </summary>
    public static async Task<RedirectData> TransferSessionRequest()
    {
        RedirectData redirectData = null;
        var orderService = IoCContainer.Current.Resolve<IOrderService>();
        try
        {
            var transferTask = Task.Run(() => orderService.TransferSessionToAccount());
            transferTask.Wait();

            if (transferTask != null && transferTask.IsCompleted && !transferTask.IsFaulted)
                redirectData = transferTask.Result;
        }
        catch (Exception)
        {
        }
        return redirectData;
    }

    public bool IsEndOfWorkflowPage(string url)
    {
        return false;
    }

    /// <summary>
    /// Baseurl for signin.
    /// </summary>
    public static string baseUrl;


    /// <summary>
    /// Scheme for signin.
    /// </summary>
    public static string scheme;
    /// <summary>
    /// Shared across instances; written by CreateTransferData.
    /// </summary>
    public static RedirectData redirectData;
}
