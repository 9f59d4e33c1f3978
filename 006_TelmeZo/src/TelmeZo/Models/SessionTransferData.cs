/*
 * Holds the URLs and analytics settings passed when a session is handed over, the app-intent URLs
 * used to leave that flow, and the headers and target of a redirect.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;

namespace TelmeZo.Models
{
    public class SessionTransferData
    {
        public string ContinueShoppingUrl { get; set; }
        public string HomeUrl { get; set; }
        public string ShoppingBagUrl { get; set; }
        public string SearchUrl { get; set; }
        public string GAAccount { get; set; }
        public string GASessionId { get; set; }
        public bool IgnoreGA { get; set; }
    }

    public static class IntentUrls
    {
        public static string ContinueShopping { get; set; } = "valbelia://continueshopping";

        public static string GoToMyAccount { get; set; } = "valbelia://account";

        public static string Home { get; set; } = "valbelia://home";

        /// <summary>
        /// Rebuilds all three intent URLs with a phone or tablet prefix, and any mode other than
        /// Phone gets the tablet one. Until this is called, the defaults carry no mode segment; for
        /// example, Home lacks the phone or tablet part.
        /// </summary>
        public static void SetIntentUrlsForAppMode(TelmeZo.Infrastructure.AppMode appMode)
        {
            string branding = appMode == TelmeZo.Infrastructure.AppMode.Phone ? "valbelia://phone" : "valbelia://tablet";

            ContinueShopping = branding + "/" + "continueshopping";
            GoToMyAccount = branding + "/" + "account";
            Home = branding + "/" + "home";
        }
    }

    public class RedirectData
    {
        public HttpResponseHeaders Headers { get; set; }
        public Uri RedirectUri { get; set; }
    }

}
