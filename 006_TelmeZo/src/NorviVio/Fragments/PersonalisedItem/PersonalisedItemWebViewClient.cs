/*
 * WebViewClient that reports page start and finish to IPersonalisedItemWebListener. When a page
 * finishes, it first asks the listener whether the URL is a JSON content page. If so, it runs
 * script that sends the first pre element's inner HTML to the bridge, which ends in AddItemToBag.
 * PageFinishedLoading is reported after that in every case.
 */
using Android.Graphics;
using Android.Webkit;
using Java.Lang;

namespace NorviVio.Fragments.PersonalisedItem
{
    public class PersonalisedItemWebViewClient : WebViewClient
    {
        /// <summary>
        /// A javascript: URL; if the page has no pre element, the script fails and no callback is
        /// made.
        /// </summary>
        private const string GetHtmlContentJavascript = "javascript:window.JavascriptInterface.GetHtmlContentJavascriptCallback(document.getElementsByTagName('pre')[0].innerHTML);";

        private readonly IPersonalisedItemWebListener personalisedItemWebListener;

        public PersonalisedItemWebViewClient(IPersonalisedItemWebListener personalisedItemWebListener)
        {
            this.personalisedItemWebListener = personalisedItemWebListener;
        }

        public override void OnPageStarted(Android.Webkit.WebView view, string url, Bitmap favicon)
        {
            this.personalisedItemWebListener.PageStartedLoading();
            base.OnPageStarted(view, url, favicon);
        }

        public override void OnPageFinished(Android.Webkit.WebView view, string url)
        {
            base.OnPageFinished(view, url);

            if (this.personalisedItemWebListener.ShouldGetJsonContent(url))
            {
                view.LoadUrl(GetHtmlContentJavascript);
            }

            this.personalisedItemWebListener.PageFinishedLoading(url);
        }

        /// <summary>
        /// Both error callbacks only defer to the base behaviour.
        /// </summary>
        public override void OnReceivedError(Android.Webkit.WebView view, IWebResourceRequest request, WebResourceError error)
        {
            base.OnReceivedError(view, request, error);
        }

        public override void OnReceivedHttpError(Android.Webkit.WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
            base.OnReceivedHttpError(view, request, errorResponse);
        }
    }
}
