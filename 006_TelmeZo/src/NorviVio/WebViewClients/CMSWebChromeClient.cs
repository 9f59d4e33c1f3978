/*
 * Chrome client that handles the "cmsComplete" and "cmsError" alerts: it cancels the dialog, sets
 * match-parent width and wrap-content height, and returns true so no alert appears. Any other
 * message gets default handling.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace NorviVio.WebViewClients
{
    public class CMSWebChromeClient : WebChromeClient
    {
        public override bool OnJsAlert(WebView view, string url, string message, JsResult result)
        {
            if (message == "cmsComplete" || message == "cmsError")
            {
                result.Cancel();

                view.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                return true;
            }

            return base.OnJsAlert(view, url, message, result);
        }
    }
}
