/*
 * Classifies the URLs a web view visits. Most methods are predicates matching substrings or
 * suffixes, several ignoring case, and nearly all return false for null. Some checks also change
 * state or publish. IsPostLoginPage sets LogInComplete, IsSecciPage sets IsSecciActive,
 * IsFailedPage sets IsFailed, and DoesContainMyAccount sets ClientSession.BranchLoggedInState.
 * HandleDescrepancy writes flags on the shopping bag view model, while IsHelpPage,
 * ShouldLaunchExternal and IsThreeStep publish messages, so which checks run, and how often,
 * matters. Credentials are held write-once, and a static field keeps the session-transfer result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using TelmeZo.Enumerations;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Models;
using TelmeZo.Services;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Providers;

namespace TelmeZo.ViewModels
{
    /// <summary>
    /// Logic related to WebViews and URLs
    /// </summary>
    public class WebViewViewModel : BaseViewModel
    {
        /// <summary>
        /// These are the backing fields for JustLoggedIn and LogInComplete, whose setters raise
        /// change notifications by name even when the value does not change.
        /// </summary>
        protected bool justLoggedIn, logInComplete;
        public bool justLoggedOut = false;
        string _localUsername, _localPassword;
        /// <summary>
        /// IsLoginPage matches these as case-insensitive suffixes, so a URL with a trailing query
        /// string only matches an entry that includes that query.
        /// </summary>
        public string[] LoginPages = new string[]
        {
            "secure/account/Login",
            "secure/account/Register.aspx",
            "/myaccount/braritra/signin",
            "secure/account/Register",
                "secure/account/Login/RegistrationEmailMatched",
                "secure/account/myaccount/braritra/signin?app=newin",
                "secure/account/LoginMatched.aspx",
                "/secure/account/MyAccount/braritra?creditAccountType=NP",
                "/secure/account/myaccount/braritra/braritraapp",
        };
        /// <summary>
        /// IsPostLoginPage matches these with the same suffix rule; a match there also marks login
        /// as complete.
        /// </summary>
        public string[] PostLoginPages = new string[]
        {
            "secure/account/myaccount",
            "secure/checkout/delivery",
            "/secure/account/MyAccount/Welcome.aspx"
        };
        /// <summary>
        /// IsShouldCaptureUserPassPage matches these with the same case-insensitive suffix rule.
        /// </summary>
        public string[] ShouldCaputerUserPassPage = new string[]
        {
            "secure/account/myaccount/braritra/signin",
            "secure/account/myaccount",
            "secure/checkout/delivery",
            "/secure/account/MyAccount/Welcome.aspx"
        };

        /// <summary>
        /// IsFailedAccountPage matches these as substrings after lower-casing both sides.
        /// </summary>
        public string[] FailedAccountPages = new string[]
        {
            "secure/account/MyAccount/braritra/Error",
            "secure/account/MyAccount/braritra/AppError"
        };
        /// <summary>
        /// IsHelpPage matches these as case-sensitive substrings.
        /// </summary>
        public string[] HelpPages = new string[]
        {
            "help/cookies-and-privacy-policy/",
            "/privacy",
            "help/terms-and-conditions/"
        };
        /// <summary>
        /// These are matched as suffixes, so the first entry only matches a URL that ends with its
        /// trailing "?".
        /// </summary>
        public string[] WorkflowEndPages = new string[]
        {
            "secure/account/MyAccount/BrariTra/ShopWelvalin?",
            "secure/account/MyAccount/braritra/BrariTraHome"
        };
        /// <summary>
        /// ShouldLaunchExternal matches these as case-sensitive substrings.
        /// </summary>
        public string[] ExternalPages = new string[]
        {
            "storelocator",
            "terms#vipsale"
        };


        public bool JustLoggedIn
        {
            get { return justLoggedIn; }
            set
            {
                justLoggedIn = value;
                Raise("JustLoggedIn");
            }
        }

        public bool LogInComplete
        {
            get { return logInComplete; }
            set
            {
                logInComplete = value; 
                Raise("LogInComplete");
            }
        }

        public bool IsSecciActive { get; set; }

        public bool IsFraudCheckActive { get; set; } = false;

        /// <summary>
        /// Write-once: the setter stores a value only while the current one is null or empty.
        /// Setting "a" and then "b" leaves "a".
        /// </summary>
        public string LocalUsername
        {
            get { return _localUsername; }
            set 
            {
                if (string.IsNullOrEmpty(_localUsername))
                    _localUsername = value; 
            }
        }

        /// <summary>
        /// Write-once, the same as LocalUsername.
        /// </summary>
        public string LocalPassword
        {
            get { return _localPassword; }
            set
            {
                if (string.IsNullOrEmpty(_localPassword))
                    _localPassword = value;
            }
        }

        public string keychainUsername, keychainPassword;

        /// <summary>
        /// Each read builds a new list with the two positions.
        /// </summary>
        public override List<string> SupportedAdPositions => new List<string> { "top", "bottom" };

        public string TitleText; // for web view
        public string CurrentTitleText; // for web view
        public bool ExperianResultPageShown; // for web view
        public bool IsFailed=false; // for web view
        public bool pinEnabled = false; // for web view
        public bool TabViewPresentation = false; // for web view

        readonly IKeychainService keychainService;

        public TouchIdStatus touchIdStatus = TouchIdStatus.NotSet;

        public WebViewViewModel()
        {
        }

        /// <summary>
        /// Suffix match that ignores case; a null url gives false.
        /// </summary>
        public bool IsLoginPage(string url)
        {
            foreach (var page in LoginPages)
            {
                if (url != null && url.EndsWith(page, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        public static string baseUrl;
        public static string scheme;

        /// <summary>
        /// A "#" takes precedence over "myaccount", and both checks are case-sensitive. Any other
        /// URL leaves ScreenName unchanged.
        /// </summary>
        public void SetScreenName(string url)
        {
            // Set ScreenName
            if (url != null)
            {
                if (url.Contains("#"))
                {
                    this.ScreenName = "Order Complete";
                }
                else if (url.Contains("myaccount"))
                {
                    this.ScreenName = "My Account";
                }
            }
        }

        public void HandleDescrepancy(string url)
        {
            // The staff check runs first because "/shoppingbag/bagreconciledstaff" also contains
            // "/shoppingbag/bagreconciled". A staff URL therefore sets isStaffDescrepancy true and
            // isRegularDescrepancy false.
            ShoppingBagViewModel svm = IoCContainer.Current.Resolve<ShoppingBagViewModel>();
            svm.isStaffDescrepancy = IsStaffDescrepancy(url);
            svm.isRegularDescrepancy = IsRegularDescrepancy(url) && !svm.isStaffDescrepancy;
        }

        /// <summary>
        /// A null url gives false through the null-conditional and ?? false.
        /// </summary>
        public bool IsStaffDescrepancy(string url) => url?.Contains("/shoppingbag/bagreconciledstaff", StringComparison.InvariantCultureIgnoreCase) ?? false;
        public bool IsRegularDescrepancy(string url) => url?.Contains("/shoppingbag/bagreconciled", StringComparison.InvariantCultureIgnoreCase) ?? false;

        public bool IsEndOfWorkflowPage(string url)
        {
            foreach (var page in WorkflowEndPages)
            {
                if (url != null && url.EndsWith(page, StringComparison.InvariantCultureIgnoreCase))
                {

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true when the lower-cased URL contains either "adobe" or "itms-apps".
        /// </summary>
        public bool DoesUrlContainAdobeLink(string url)
        {
            if (url != null && url.ToLower().Contains("adobe"))
            {
                return true;
            }

            if (url != null && url.ToLower().Contains("itms-apps"))
            {
                return true;
            }

            return false;
        }

        public bool DoesContainHash(string url)
        {
            if (url != null && url.Contains("#"))
            {
                return true;
            }
            return false;
        }

        public bool DoesContainLogout(string url)
        {
            if (url != null && url.Contains("logout", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        public bool IsRegistrationPage(string url)
        {
            if (url != null && url.Contains("register", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        public bool DoesContainMyAccount(string url)
        {
            if (url != null && url.Contains("myaccount", StringComparison.OrdinalIgnoreCase))
            {
                // Sets the static flag shared by every session user on a match; nothing here sets
                // it back to false.
                ClientSession.BranchLoggedInState = true;
                return true;
            }
            return false;
        }

        public bool DoesContainSecureAccount(string url) => url != null && url.Contains("secure/account", StringComparison.OrdinalIgnoreCase);

        public bool DoesContainCheckoutComplete(string url) => url != null && url.Contains("checkout/complete", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Bag URLs that contain "/rebuild" are excluded here and reported by BagRebuildRequired
        /// instead.
        /// </summary>
        public bool DoesContainShoppingBag(string url) => url != null && (url.Contains("shoppingbag", StringComparison.OrdinalIgnoreCase) && !url.Contains("/rebuild", StringComparison.OrdinalIgnoreCase));
        public bool BagRebuildRequired(string url) => url != null && (url.Contains("/rebuild", StringComparison.OrdinalIgnoreCase));

        public bool DoesContainOrderTracking(string url) => url != null && url.Contains("ordertracking", StringComparison.OrdinalIgnoreCase);

        public bool DoesContainStatements(string url) => url != null && url.Contains("statements/viewstatement", StringComparison.OrdinalIgnoreCase);

        public bool DoesContainSecure(string url) => url != null && url.Contains("secure", StringComparison.OrdinalIgnoreCase);

        public bool DoesContainHashGA(string url, string baseUrl)
        {
            // Both arguments must be non-null. Slashes are stripped before comparing, so "a/b/"
            // and "a/b" count as the same page and give false.
            return url.Contains("#_ga=") && url.Replace("/", "") != baseUrl.Replace("/", "");
        }

        public bool DoesContainQuestionMarkGA(string url, string baseUrl)
        {
            return url.Contains("?_ga=") && url.Replace("/", "") != baseUrl.Replace("/", "");
        }

        public bool DoesContainHomePage(string url)
        {
            if (url != null && url.Contains("homepage", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        public bool DoesContainCheckoutDelivery(string url)
        {
            if (url != null && url.Contains("checkout/delivery", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        public bool DoesContainWelvalinBaseUrl(string url)
        {

            if (url != null)
            {
                // Compares against the Authority (host, plus any non-default port) of the
                // configured web root. The web root must parse as an absolute Uri, or the
                // constructor throws. The match is a substring, so the authority may appear
                // anywhere in the URL.
                var webRoot = IoCContainer.Current.Resolve<IClientSession>().AppConfig.WebRootUrl;
                string compareURl = new Uri(webRoot).Authority;
                if (url.Contains(compareURl, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        public bool DoesContainContainShopping(string url)
        {
            if (url != null && url.Contains("continueshopping", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        public bool DoesContainWelvalinUnlimitedChanged(string url)
        {
            if (url != null && url.Contains("welvalinUnlimitedChanged=true", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        public bool DoesContainWelvalinUnlimited(string url)
        {

            // Needs "#" directly after "nextunlimited".
            return url != null && url.Contains("nextunlimited#", StringComparison.OrdinalIgnoreCase);
        }

        public bool IsTelephoneNumberLink(string url)
        {

            return url != null && url.Contains("tel:", StringComparison.OrdinalIgnoreCase);
        }

        public bool IsEmailLink(string url)
        {
            return url != null && url.Contains("mailto:", StringComparison.OrdinalIgnoreCase);
        }

        public bool IsExternalLink(string url)
        {
            return url != null && url.Contains("#browser", StringComparison.OrdinalIgnoreCase);
        }

        public bool IsStoreLocatorLink(string url)
        {
            if (url != null && url.Contains("storelocator", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        public bool IsPostLoginPage(string url)
        {
            foreach (var page in PostLoginPages)
            {
                if (url != null && url.EndsWith(page, StringComparison.InvariantCultureIgnoreCase))
                {
                    // LogInComplete is set only on its first transition, so the change
                    // notification is raised once rather than on each matching page.
                    if (!LogInComplete)
                    {
                        LogInComplete = true;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only URLs ending in "myaccount" match; a trailing slash or query stops the match.
        /// </summary>
        public bool IsMyAccountLandingPage(string url) => url != null && url.EndsWith("myaccount", System.StringComparison.OrdinalIgnoreCase);

        public bool IsFailedAccountPage(string url)
        {
            foreach (var page in FailedAccountPages)
            {
                if (url != null && url.ToLower().Contains(page.ToLower()))
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsFailedPage(string url)
        {
            // IsFailed is overwritten on every call, including with false.
            IsFailed = url != null && (url.EndsWith("Error", StringComparison.InvariantCultureIgnoreCase) || url.EndsWith("ExperianCheckOffline", StringComparison.InvariantCultureIgnoreCase));
            return IsFailed;
        }

        public bool IsPostLogOutPage(string url) => url != null && url.EndsWith("logout", StringComparison.InvariantCultureIgnoreCase);

        public void IsLoginMatched(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                url.Contains("LoginMatched", StringComparison.OrdinalIgnoreCase);
            }
        }

        public bool IsRegisterPage(string url) => !string.IsNullOrEmpty(url) && url.Contains("Register.aspx", StringComparison.OrdinalIgnoreCase);

        public bool IsSecciPage(string url)
        {
            if (url != null && url.EndsWith("creditAccountType=NP", StringComparison.InvariantCultureIgnoreCase))
            {
                // IsSecciActive tracks the most recent URL checked, being set true or false on
                // each call.
                IsSecciActive = true;
                return true;
            }
            IsSecciActive = false;
            return false;
        }

        public bool IsHelpPage(string url)
        {
            // The url must be non-null, and the match is case-sensitive. A terms URL publishes the
            // terms help topic, and any other match publishes the cookies-and-privacy topic.
            if (HelpPages.Where(hp => url.Contains(hp)).FirstOrDefault() != null)
            {
                if (url.Contains("terms-and-conditions"))
                {
                    MessageHub.Current.PublishAsync(new HelpMessage("terms-and-conditions") { OrigantedFromWebView = true });
                    return true;
                }
                MessageHub.Current.PublishAsync(new HelpMessage("cookies-and-privacy-policy") { OrigantedFromWebView = true });
                return true;
            }

            return false;
        }

        public bool CheckIsShoppingPageOrCreditLink(string url)
        {
            return false;
        }

        public bool ShouldLaunchExternal(string url)
        {
            // Uses url.Contains as the predicate, so any external entry found inside the URL
            // triggers the launch message.
            if (url != null && ExternalPages?.FirstOrDefault(url.Contains) != null)
            {
                MessageHub.Current.PublishAsync(new LaunchExternalUrlMessage(this, url));
                return true;
            }
            return false;
        }

        public bool IsPaymentPage(string url)
        {
            if (string.IsNullOrEmpty(url))
                return false;
            // Compares after lower-casing, so the match ignores case.
            return url.ToLower().Contains("/myaccount/payment/");
        }

        public bool IsThreeStep(string url)
        {
            // A case-sensitive match on "Welvalin3step" both publishes the launch message and
            // reports true.
            if (!string.IsNullOrEmpty(url) && url.Contains("Welvalin3step"))
            {
                MessageHub.Current.PublishAsync(new LaunchExternalUrlMessage(this, url));
                return true;
            }
            return false;
        }


        /// <summary>
        /// Stores the result in static redirectData, shared by all instances. The value is null
        /// when the transfer failed.
        /// </summary>
        public static async Task CreateTransferData() => redirectData = await TransferSessionRequest();

        public static async Task<RedirectData> TransferSessionRequest()
        {
            RedirectData res = null;
            IOrderService orderService = IoCContainer.Current.Resolve<IOrderService>();
            try
            {
                // The service call runs on the thread pool and Wait blocks until it ends. If the
                // call faults, Wait throws, the catch logs the message, and res stays null.
                Task<RedirectData> taskSlow = Task.Run(() => orderService.TransferSessionToAccount());

                taskSlow.Wait();
                if (taskSlow != null && taskSlow.IsCompleted && !taskSlow.IsFaulted)
                    res = taskSlow.Result;
            }
            catch (Exception ex)
            {
                await AppCenterLoggingHelper.Instance.TrackEventAsync(nameof(WebViewViewModel), ex.Message, null, nameof(TransferSessionRequest));
            }
            return res;
        }

        public static RedirectData redirectData;

        public bool IsShouldCaptureUserPassPage(string url)
        {
            foreach (var page in ShouldCaputerUserPassPage)
            {
                // Uses the same case-insensitive suffix rule as the other page lists.
                if (url != null && url.EndsWith(page, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
