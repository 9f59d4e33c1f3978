/*
 * A web view client that reports page events to its owner through three delegate properties
 * instead of handling navigation itself. Every link the page tries to open is handed to
 * CMSLinkSelected and not loaded by the web view, page completion raises FinishedLoadingCMS, and
 * an HTTP 500 response raises HasErrored.
 */
using System;
using Android.Graphics;
using Android.Webkit;

namespace NorviVio.WebViewClients
{
    public class CMSWebViewClient : WebViewClient
    {
        #region Properties & Delegates
        public delegate void ItemSelected(String url);
        public delegate void FinishLoadingPage();
        public delegate void Errored();

        public Errored HasErrored { get; set; }
        public ItemSelected CMSLinkSelected { get; set; }
        public FinishLoadingPage FinishedLoadingCMS { get; set; }
        
        #endregion

        #region Overrides
        public override void OnPageStarted(WebView view, String url, Bitmap favicon)
        {
            base.OnPageStarted(view, url, favicon);
            // Sets this cookie for each page URL as loading starts.
            CookieManager.Instance.SetCookie(url, "UKAppMode=true");
        }

        [Obsolete]
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            ShouldOverriderUrl(url);
            // Returning true stops the WebView from loading the URL itself, even when no handler
            // is set.
            return true;
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            ShouldOverriderUrl(request.Url.ToString());
            return true;
        }

        private void ShouldOverriderUrl(String url)
        {
            CMSLinkSelected?.Invoke(url);
        }

        public override void OnPageFinished(WebView view, String url)
        {
            base.OnPageFinished(view, url);
            FinishedLoadingCMS?.Invoke();
        }

        public override void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
            base.OnReceivedHttpError(view, request, errorResponse);
            // Only status 500 raises the error delegate; other error codes, such as 404, go only
            // to the base handler.
            if (errorResponse.StatusCode == 500)
            {
                HasErrored?.Invoke();
            }
        }
        #endregion
    }
}
