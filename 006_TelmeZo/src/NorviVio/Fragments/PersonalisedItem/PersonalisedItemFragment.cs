/*
 * Hosts a web page for editing a personalised item and links it to the view model and the host
 * through IPersonalisedItemWebListener. OnCreateView wires a WebViewClient, a WebChromeClient and
 * a JavascriptInterface bridge, all pointing back to this fragment, and OnViewCreated loads the
 * gateway URL from the view model. Each page load shows viewHider when it starts.
 * PageFinishedLoading then closes the screen, reports an add to bag, injects a message listener
 * once, or hides the cover. Page messages come back through MadeToMeasureJavascriptCallback and
 * JSON result pages through AddItemToBag. Image picks go through OnShowFileChooser and
 * OnActivityResult, which share filePathCallback.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using TelmeZo.ViewModels.PersonalisedItems;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TelmeZo.Enumerations;
using static Android.Webkit.WebChromeClient;

namespace NorviVio.Fragments.PersonalisedItem
{
    public class PersonalisedItemFragment : BaseViewModelFragment<PersonalisedItemViewModel>,
        IPersonalisedItemWebListener, View.IOnTouchListener
    {
        /// <summary>
        /// Request code that OnActivityResult matches to route picker results to filePathCallback.
        /// </summary>
        private const int PickerIntentRequestCode = 1001;

        /// <summary>
        /// Injected once, after the first ordinary page finishes. It forwards the data of every
        /// window message event, serialised as JSON, to the bridge's
        /// MadeToMeasureJavascriptCallback.
        /// </summary>
        private const string MadeToMeasureAddToBagJavascript = "window.addEventListener('message',function(e){ JavascriptInterface.MadeToMeasureJavascriptCallback(" +
                                                   "JSON.stringify(e.data)); })()";

        /// <summary>
        /// Any finished URL containing this string closes the fragment by popping the back stack.
        /// </summary>
        private const string CloseWebPage = "https://g3d-app.com/s/app/welvalin2_mobile/en_GB/[CloseClicked]";

        /// <summary>
        /// Covers the WebView while pages load: it is shown on page start and hidden in
        /// PageFinishedLoading.
        /// </summary>
        private View viewHider;

        public PersonalisedItemFragment()
        {
        }

        private Android.Webkit.WebView personalisedItemWebView;

        private PersonalisedItemWebViewClient personalisedItemWebViewClient;

        private PersonalisedItemWebChromeClient personalisedItemWebChromeClient;

        /// <summary>
        /// Set by OnShowFileChooser and answered in OnActivityResult.
        /// </summary>
        private IValueCallback filePathCallback;

        protected override int LayoutResource => Resource.Layout.personalised_item_web_fragment;

        /// <summary>
        /// True once MadeToMeasureAddToBagJavascript has been injected. It is reset in
        /// OnCreateView, so a newly created WebView gets the listener again.
        /// </summary>
        private bool addedListener;

        private readonly IPersonalisedItemListener personalisedItemListener;

        /// <summary>
        /// Receives AddedToBag notifications. The parameterless constructor leaves it null, which
        /// is why it is always called with null-conditional access.
        /// </summary>
        public PersonalisedItemFragment(IPersonalisedItemListener personalisedItemListener)
        {
            this.personalisedItemListener = personalisedItemListener;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.HidePrimaryNavigation = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, null, savedInstanceState);
            var bannerGroup = view.FindViewById<View>(Resource.Id.infoBannerGroup);
            // The info banner is shown only for measurement edits.
            bannerGroup.Visibility = ViewModel.CustomisedItemEditType == CustomisedItemEditType.Measurement ? ViewStates.Visible : ViewStates.Gone;
            this.personalisedItemWebView = view.FindViewById<Android.Webkit.WebView>(Resource.Id.personalised_item_product_web_view);
            this.addedListener = false;
            this.viewHider = view.FindViewById<View>(Resource.Id.view_hider);

            this.personalisedItemWebViewClient = new PersonalisedItemWebViewClient(this);
            this.personalisedItemWebView.SetWebViewClient(this.personalisedItemWebViewClient);

            this.personalisedItemWebChromeClient = new PersonalisedItemWebChromeClient(this);
            this.personalisedItemWebView.SetWebChromeClient(this.personalisedItemWebChromeClient);

            // The name registered here is the global that both injected scripts call, so it must
            // match the script constants.
            this.personalisedItemWebView.AddJavascriptInterface(new JavascriptInterface(this.Activity, this), "JavascriptInterface");

            this.personalisedItemWebView.Settings.JavaScriptEnabled = true;
            // Script is enabled, but the page cannot read local files or reach other origins from
            // file URLs.
            this.personalisedItemWebView.Settings.AllowFileAccess = false;
            this.personalisedItemWebView.Settings.AllowFileAccessFromFileURLs = false;
            this.personalisedItemWebView.Settings.AllowUniversalAccessFromFileURLs = false;

            this.personalisedItemWebView.RequestFocus(FocusSearchDirection.Down);
            this.personalisedItemWebView.SetOnTouchListener(this);

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The gateway URL is loaded only after OnCreateView has attached every client, so the
            // first page's callbacks reach this fragment.
            this.personalisedItemWebView.LoadUrl(ViewModel.GetGatewayUrl());
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            Android.Net.Uri[] results = null;
            if (requestCode == PickerIntentRequestCode)
            {
                if (resultCode == (int)Android.App.Result.Ok)
                {
                    if (data != null)
                    {
                        results = FileChooserParams.ParseResult(resultCode, data);
                    }
                }
            }
            // The callback is answered on every return: with null when the pick was cancelled,
            // returned a non-Ok result or brought no data.
            this.filePathCallback.OnReceiveValue(results);
        }

        public void PageStartedLoading()
        {
            this.viewHider.Visibility = ViewStates.Visible;
        }

        public void PageFinishedLoading(string url)
        {
            // The checks run in order and only the first match applies. A close URL comes first,
            // then the view model's signal that the item was added, then the one-time listener
            // injection. After that, pages hide the cover unless they are JSON content pages,
            // which stay covered while AddItemToBag handles them.
            if (url.Contains(CloseWebPage))
            {
                Activity?.SupportFragmentManager?.PopBackStack();
            }
            else if (this.ViewModel.PageFinishedLoading(url))
            {
                this.personalisedItemListener?.AddedToBag();
            }
            else if (!this.addedListener)
            {
                this.personalisedItemWebView.EvaluateJavascript(MadeToMeasureAddToBagJavascript, new JavaScriptResult());
                this.addedListener = true;
                this.viewHider.Visibility = ViewStates.Gone;
            }
            else if (!this.ViewModel.ShouldGetJsonContent(url))
            {
                this.viewHider.Visibility = ViewStates.Gone;
            }
        }

        public async Task MadeToMeasureJavascriptCallback(string message)
        {
            // The view model parses the message into flags. Several flags can be set by one
            // message, and each block below is checked independently.
            var result = this.ViewModel.JavascriptCallback(message);

            if (result.IsAddToBagCall)
            {
                this.personalisedItemWebView.EvaluateJavascript(result.ResultMessage, new JavaScriptResult());
            }

            // A plain add to bag closes the screen at once, while fitting and measurement items
            // stay open and show the confirmation popover instead.
            if (result.IsAddToBagSuccessful && !result.IsFitting && !result.IsMeasurement)
            {
                Activity?.SupportFragmentManager?.PopBackStack();
            }

            if (result.IsAddToBagSuccessful)
            {
                if (result.IsFitting || result.IsMeasurement)
                {
                    await LaunchConfirmationPopUp(result.ItemCode);
                }
            }

            if (result.IsOpenPDF && this.ViewModel.MadeToMeasurePDFurl != null)
            {
                try
                {
                    // Opens the PDF in another app; a failure, such as no installed app being able
                    // to view PDFs, is only logged.
                    Intent intent = new Intent(Intent.ActionView);
                    intent.SetDataAndType(Android.Net.Uri.Parse(this.ViewModel.MadeToMeasurePDFurl), "application/pdf");
                    StartActivity(intent);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Error with WebView for Customised Items: " + e.Message);
                }
            }

            if (result.IsScrollToCall)
            {
                // Scrolls vertically to result.Y and keeps the horizontal offset at 0.
                personalisedItemWebView.ScrollTo(0, result.Y);
            }
        }

        public void AddItemToBag(string json)
        {
            // On success the host is told, and measurement items, plus fitting items on API 28
            // only, also close the screen. On failure the WebView steps back one page. In both
            // cases about:blank is loaded afterwards, which leaves the JSON page.
            if (ViewModel.AddItemToBag(json))
            {
                this.personalisedItemListener?.AddedToBag();
                if ((ViewModel.CustomisedItemEditType == CustomisedItemEditType.Measurement) || ((ViewModel.CustomisedItemEditType == CustomisedItemEditType.Fitting) && Android.OS.Build.VERSION.SdkInt == BuildVersionCodes.P))
                {
                    Activity?.SupportFragmentManager?.PopBackStack();
                }
            }
            else
            {
                personalisedItemWebView.GoBack();
            }
            this.personalisedItemWebView.LoadUrl("about:blank");
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            // Requests focus for the WebView on touch down and up. Returning false lets the
            // WebView still handle the event itself.
            if (v == this.personalisedItemWebView)
            {
                switch (e.Action)
                {
                    case MotionEventActions.Up:
                    case MotionEventActions.Down:
                        if (!v.HasFocus)
                        {
                            v.RequestFocus();
                        }
                        break;
                }
            }
            return false;
        }

        public void OnShowFileChooser(IValueCallback filePathCallback)
        {
            // Opens the system picker limited to JPEG and PNG images; the answer comes back in
            // OnActivityResult under PickerIntentRequestCode.
            this.filePathCallback = filePathCallback;
            Intent intent = new Intent(Intent.ActionPick);
            intent.SetType("image/*");
            String[] types = { "image/jpeg", "image/png" };
            intent.PutExtra(Intent.ExtraMimeTypes, types);
            StartActivityForResult(intent, PickerIntentRequestCode);
        }

        public bool ShouldGetJsonContent(string url)
        {
            // Lets the WebViewClient ask the view model which URLs carry JSON content to read.
            return this.ViewModel.ShouldGetJsonContent(url);
        }

        private async Task LaunchConfirmationPopUp(string itemNumber)
        {
            //sleep for 1 second so the popover displays after webview has completed processing.
            await Task.Delay(1000);

            // Activity is read after the one-second delay, since the fragment may have been
            // detached in the meantime. With no activity or an empty item number, no popover is
            // shown.
            var activity = this.Activity;
            if (!string.IsNullOrEmpty(itemNumber) && activity != null)
            {
                ((Android.App.Activity)activity).RunOnUiThread(() =>
                {
                    // The popover is built on the UI thread with the shopping bag view model from
                    // the container, and nothing is shown if that resolves to null.
                    var viewModel = IoCContainer.Current.Resolve<TelmeZo.ViewModels.ShoppingBagViewModel>();
                    if (viewModel != null)
                    {
                        new Helpers.AddToBagPopoverHelper(
                            this,
                            viewModel
                        )?.ShowPopover(itemNumber, "01");
                    }
                });
            }
        }
    }
}
