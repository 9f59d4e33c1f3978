/*
 * Decides how links inside the product description WebView are loaded. PDF paths are shown through
 * an embedded document viewer, and category-search links are announced on the message hub while
 * still loading in place. Every other link loads normally, and a request without a URL is blocked.
 */
using System;
using Android.Net;
using Android.Webkit;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;

namespace NorviVio.Fragments.ProductPage
{
    public class ProductDescriptionWebViewClient : WebViewClient
    {
        /// <summary>
        /// The full request URL is appended unencoded after url=.
        /// </summary>
        const string googleViewer = "https://docs.google.com/viewer?embedded=true&url=";

        public ProductDescriptionWebViewClient()
        {
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            var url = request.Url;
            
            if (url != null)
            {
                // PDFs are loaded through the viewer, and returning true keeps the WebView
                // from loading the original URL.
                if (url.Path?.EndsWith("pdf") == true)
                {
                    view.Settings.AllowUniversalAccessFromFileURLs = true;
                    view.LoadUrl(googleViewer + url);
                    return true;
                }

                // The message is published without awaiting, and the method then returns false, so
                // the WebView still navigates to the search URL.
                if (url.ToString().Contains("search?keyword=*&filters=") == true)
                {
                    MessageHub.Current.PublishAsync(new CategorySelectedMessage(url.ToString()));
                }

                return false;
            }

            return true;
        }
    }
}
