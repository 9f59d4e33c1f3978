/*
 * Java object exposed to page script under the name the WebView registers it with. Each exported
 * method forwards the string it receives to the IPersonalisedItemWebListener on the UI thread. The
 * forwarding is needed because bridge calls arrive on a WebView background thread.
 */
using System;
using Android.App;
using Android.Runtime;
using Android.Webkit;
using Java.Interop;
using Java.Lang;

namespace NorviVio.Fragments.PersonalisedItem
{
    public class JavascriptInterface : Java.Lang.Object
    {
        private readonly Activity activity;

        private readonly IPersonalisedItemWebListener personalisedItemWebListener;

        public JavascriptInterface(Activity activity, IPersonalisedItemWebListener personalisedItemWebListener)
        {
            this.activity = activity;
            this.personalisedItemWebListener = personalisedItemWebListener;
        }

        /// <summary>
        /// Runtime activation constructor; an object built this way has a null activity and a null
        /// listener.
        /// </summary>
        public JavascriptInterface(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        [Export]
        [JavascriptInterface]
        public void MadeToMeasureJavascriptCallback(Java.Lang.String message)
        {
            this.activity.RunOnUiThread(async () => await this.personalisedItemWebListener.MadeToMeasureJavascriptCallback(message.ToString()));
        }

        [Export]
        [JavascriptInterface]
        public void GetHtmlContentJavascriptCallback(Java.Lang.String message)
        {
            // Receives the inner HTML of a JSON page's first pre element, which
            // PersonalisedItemWebViewClient sends, and passes it to AddItemToBag.
            this.activity.RunOnUiThread(() => this.personalisedItemWebListener.AddItemToBag(message.ToString()));
        }
    }
}
