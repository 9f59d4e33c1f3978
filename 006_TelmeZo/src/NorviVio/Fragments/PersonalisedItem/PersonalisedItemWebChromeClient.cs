/*
 * WebChromeClient that hands the page's file chooser requests to the listener, which opens a
 * picker and later answers the callback. Returning true tells the WebView that the callback will
 * be invoked.
 */
using Android.Webkit;

namespace NorviVio.Fragments.PersonalisedItem
{
    public class PersonalisedItemWebChromeClient : WebChromeClient
    {
        private readonly IPersonalisedItemWebListener personalisedItemWebListener;

        public PersonalisedItemWebChromeClient(IPersonalisedItemWebListener personalisedItemWebListener)
        {
            this.personalisedItemWebListener = personalisedItemWebListener;
        }

        public override bool OnShowFileChooser(Android.Webkit.WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams)
        {
            base.OnShowFileChooser(webView, filePathCallback, fileChooserParams);
            personalisedItemWebListener.OnShowFileChooser(filePathCallback);
            return true;
        }
    }
}
