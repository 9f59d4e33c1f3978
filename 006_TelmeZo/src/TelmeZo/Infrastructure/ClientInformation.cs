/*
 * Describes the app to the API: a fixed consumer name, the installed version name, the Android ID
 * and the user agent. These properties are computed again on every read. VendorId and UserAgent
 * need a current activity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Webkit;
using System.Collections.Generic;
using Java.Lang;
using Java.Net;
using Plugin.CurrentActivity;

namespace TelmeZo.Infrastructure
{
    public class ClientInformation
    {
        public string ApiConsumer => "Android";
        public string ApiConsumerVersion => Application.Context.PackageManager.GetPackageInfo(Application.Context.PackageName, 0).VersionName;
        public string VendorId => Settings.Secure.GetString(CrossCurrentActivity.Current.Activity.ContentResolver, Settings.Secure.AndroidId);
        public string UserAgent
        {
            get
            {
                // From API 17 onward, the WebView default user agent is used; older devices fall
                // back to the Java http.agent system property.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.JellyBeanMr1)
                {
                    return WebSettings.GetDefaultUserAgent(CrossCurrentActivity.Current.Activity);
                }
                else
                {
                    return JavaSystem.GetProperty("http.agent");
                }
            }
        }
        public AppMode AppMode { get; set; }

        public static ClientInformation Create()
        {
            return new ClientInformation();
        }

        public List<object> Plugins { get; set; } = new List<object>();
    }
}
