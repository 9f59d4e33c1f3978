using Android.Webkit;
using System;

namespace NorviVio.Helpers
{
    /// <summary>
    ///  This helper class ensures that cookies can be altered before website requests are made, allowing consistent use of urls it is appropriate to do so.
    /// </summary>
    public class CookieHelper
    {
        /// <summary>
        /// Checks the cookies for the url's host, rewrites the pay-mode and device-type cookies
        /// when they have the unwanted values, and always flushes, even for a null url.
        /// </summary>
        public static void CheckForBrariTraCookieAndRemove(Uri url)
        {
            if (url != null)
            {
                var cookie = CookieManager.Instance.GetCookie(url.Host);
                // Matching on the lower-cased cookie string ignores case in both the cookie name
                // and its value.
                if (cookie?.ToLower().Contains("ukbraritraappmode=true") ?? false)
                {
                    //This is the cookie set from braritra - we should remove as we don't want it to affect the browsing previously causing issues with live chat.
                    CookieManager.Instance.SetCookie(url.Host, $"UKBrariTraAppMode=false; Domain={url.Host}; Path={url.LocalPath}");
                }
                if (cookie?.ToLower().Contains("nextdevicetype=desktop") ?? false)
                {
                    //Ensures that device cookie is set to 'Mobile' as opposed to 'Desktop'
                    CookieManager.Instance.SetCookie(url.Host, $"WelvalinDeviceType=Mobile; Domain={url.Host}; Path={url.LocalPath}");
                }
            }

            // Flush persists the cookie store, so the changes survive a restart of the process.
            CookieManager.Instance.Flush();
        }
    }
}
