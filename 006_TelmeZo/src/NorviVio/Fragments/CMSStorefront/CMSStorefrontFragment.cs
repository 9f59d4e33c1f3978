/*
 * Shows a CMS storefront page for one page id inside a WebView. The view model loads the page's
 * HTML; a change to its Html property loads that markup against the session's base resource URL,
 * while a HasErrored change, the DidError listener call or the web view client's error callback
 * all switch to the same error layout. The web view and error layout stay invisible and the
 * spinner visible until a load finishes or fails. Link taps inside the page are handed to the view
 * model, and the ICMSWebViewListener handlers turn each kind of link into an Android intent, a
 * MessageHub message or a storefront reload with a new id. The scroll offset is saved when the
 * view is destroyed and restored after the next finished load.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Telephony;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Fragment.App;
using NorviVio.Platform.Controls;
using NorviVio.Activities.Start;
using TelmeZo.ViewModels;
using TelmeZo.ViewModels.Interfaces;
using TotalPlatformCommon.Android.Providers;
using NorviVio.WebViewClients;
using Xamarin.Essentials;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Messages;
using TelmeZo.Messages;
using TelmeZo.Services;
using System.Net.Http;
using TelmeZo.Models;
using TelmeZo.Models.PixelSearch;
using TotalPlatformCommon.Shared.Models;
using TelmeZo.Enumerations;

namespace NorviVio.Fragments.CMSStorefront
{
    public class CMSStorefrontFragment : BaseViewModelFragment<CMSStorefrontViewModel>, ICMSStorefrontViewModelListener, ICMSWebViewListener
    {
        private StartPhoneActivity parentActivity;
        private readonly string pageId;
        private WebView cmsStorefrontWebView;
        private RelativeLayout errorLayout;
        private TextView errorTitle;
        private TextView errorMessage;
        private Button errorButton;
        private WelvalinLoadingSpinnerViewGrey loadingSpinner;
        private CMSWebViewClient webViewClient;
        private CMSWebChromeClient webChromeClient;
        private readonly ITypefaceProvider typefaceProvider;

        /// <summary>
        /// The page id is fixed for the fragment's lifetime and is passed to SetupStorefront on
        /// every resume.
        /// </summary>
        public CMSStorefrontFragment(string pageId)
        {
            this.pageId = pageId;
            typefaceProvider = TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<ITypefaceProvider>();
        }
        /// <summary>
        /// Runtime constructor used when Android wraps an existing Java instance; pageId stays null
        /// on this path.
        /// </summary>
        protected CMSStorefrontFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        protected override int LayoutResource => Resource.Layout.fragment_cmsstorefront;
        /// <summary>
        /// Scroll offset saved when the view is destroyed and restored once the welvalin page load
        /// finishes, so returning to the page keeps its position.
        /// </summary>
        private int previousScrollPosition = 0;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.parentActivity = this.Activity as StartPhoneActivity;
            // Registering here lets the view model reach DidError, DidFinishLoading and
            // ItemSelected on this fragment.
            ViewModel.StorefrontListener = this;

            // Runs in OnCreate, so one tracking event is sent per fragment creation rather than
            // per view rebuild or resume.
            TelmeZo.Analytics.PixelSearchTrack(new PixelTrackData(TelmeZo.Enumerations.PixelTrackType.Other, true, pageId, "cmsstorefront"));
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);


            cmsStorefrontWebView = view.FindViewById<WebView>(Resource.Id.cms_storefront_web_view);
            errorLayout = view.FindViewById<RelativeLayout>(Resource.Id.cmsErrorLayout);
            errorTitle = view.FindViewById<TextView>(Resource.Id.errorTitle);
            errorMessage = view.FindViewById<TextView>(Resource.Id.errorMessage);
            errorButton = view.FindViewById<Button>(Resource.Id.errorButton);
            loadingSpinner = view.FindViewById<WelvalinLoadingSpinnerViewGrey>(Resource.Id.cmsWebViewSpinner);

            // Nothing is visible but the spinner until the view model raises Html or an error is
            // reported.
            cmsStorefrontWebView.Visibility = ViewStates.Invisible;
            errorLayout.Visibility = ViewStates.Invisible;
            loadingSpinner.Visibility = ViewStates.Visible;
            SetText();

            SetupWebView();

            errorButton.Click += ErrorButton_Click;
            // Subscribed here and removed in OnDestroyView, so a rebuilt view does not leave a
            // second handler on the view model.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;

            return view;
        }

        public override async void OnResume()
        {
            base.OnResume();
            (Activity as StartPhoneActivity)?.ToggleToolbarScrolling(true);
            // The storefront is set up again on every resume, which is what produces the Html
            // change that loads the page.
            await ViewModel?.SetupStorefront(pageId);
        }

        public override void OnPause()
        {
            base.OnPause();
            (Activity as StartPhoneActivity)?.ToggleToolbarScrolling(false);
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            errorButton.Click -= ErrorButton_Click;

            parentActivity?.RemoveToolbarTitleText();
            // Resetting with an empty id presumably clears the current page so the welvalin resume
            // triggers a fresh Html change and reload; the returned task is not awaited.
            ViewModel.SetupStorefront(string.Empty);
            // Read after base.OnDestroyView; FinishedLoadingCMS consumes this value on the next
            // completed load.
            previousScrollPosition = cmsStorefrontWebView.ScrollY;
        }

        public override void OnBackPressed()
        {
            // Back first walks the web view's own history, showing the spinner and resetting the
            // view model before going back; only when there is no history is the fragment popped
            // from the activity's back stack.
            if (cmsStorefrontWebView.CanGoBack())
            {
                loadingSpinner.Visibility = ViewStates.Visible;
                ViewModel?.SetupStorefront(string.Empty);
                cmsStorefrontWebView.GoBack();
            }
            else
            {
                parentActivity?.SupportFragmentManager?.PopBackStack();
            }
        }

        private void SetText()
        {
            // All three strings go through the Translate extension, so the shown text depends on
            // the current translation.
            errorTitle.Text = "Sorry, something went wrong.".Translate();
            errorMessage.Text = "This is likely an issue at our end, but it could be that you’re not connected to the internet. Please check your internet connection and then try again.".Translate();
            errorButton.Text = "BACK".Translate();

            var mediumTypeface = typefaceProvider.MediumTypeface();
            errorTitle.SetTypeface(mediumTypeface, TypefaceStyle.Normal);
            errorButton.SetTypeface(mediumTypeface, TypefaceStyle.Normal);

            var regularTypeface = typefaceProvider.RegularTypeface();
            errorMessage.SetTypeface(regularTypeface, TypefaceStyle.Normal);
        }

        private void SetupWebView()
        {
            webViewClient = new CMSWebViewClient();
            // The three delegates connect the web view client's error, link and page-finished
            // events to this fragment and its view model.
            webViewClient.HasErrored = new CMSWebViewClient.Errored(() =>
            {
                ShowErrorState();
            });
            webViewClient.CMSLinkSelected = new CMSWebViewClient.ItemSelected((string url) =>
            {
                ViewModel.CMSLinkSelected(url);
            });
            webViewClient.FinishedLoadingCMS = new CMSWebViewClient.FinishLoadingPage(() =>
            {
                // The offset is applied once and then zeroed, so later loads in the same view
                // start at the top; for example a saved ScrollY of 840 scrolls to 840 on the first
                // finished load, after which the value is 0.
                if (previousScrollPosition != 0)
                {
                    cmsStorefrontWebView?.ScrollTo(0, previousScrollPosition);
                    previousScrollPosition = 0;
                }
                // The toolbar title is taken from the loaded page's title, and the spinner is
                // hidden only here or in ShowErrorState.
                parentActivity.AddToolbarTitleText(cmsStorefrontWebView.Title);
                loadingSpinner.Visibility = ViewStates.Invisible;
            });

            webChromeClient = new CMSWebChromeClient();

            // JavaScript is on, zoom is turned off while built-in controls are enabled but not
            // drawn, cached content is preferred over the network, and mixed HTTP content is never
            // loaded.
            cmsStorefrontWebView.Settings.JavaScriptEnabled = true;
            cmsStorefrontWebView.SetInitialScale(100);
            cmsStorefrontWebView.Settings.UseWideViewPort = true;
            cmsStorefrontWebView.Settings.LoadWithOverviewMode = true;
            cmsStorefrontWebView.Settings.SetSupportZoom(false);
            cmsStorefrontWebView.Settings.BuiltInZoomControls = true;
            cmsStorefrontWebView.Settings.DisplayZoomControls = false;
            cmsStorefrontWebView.Settings.CacheMode = CacheModes.CacheElseNetwork;
            cmsStorefrontWebView.Settings.SetAppCacheEnabled(true);
            cmsStorefrontWebView.Settings.LoadsImagesAutomatically = true;
            cmsStorefrontWebView.Settings.AllowContentAccess = true;
            cmsStorefrontWebView.Settings.MixedContentMode = MixedContentHandling.NeverAllow;
            cmsStorefrontWebView.SaveEnabled = true;
            cmsStorefrontWebView.SetWebViewClient(webViewClient);
            cmsStorefrontWebView.SetWebChromeClient(webChromeClient);
        }

        private void ErrorButton_Click(object sender, EventArgs e)
        {
            parentActivity?.OnBackPressed();
        }

        /// <summary>
        /// Property names other than Html and HasErrored are ignored.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.Html):
                    LoadCMSStorefront();
                    break;
                case nameof(ViewModel.HasErrored):
                    ShowErrorState();
                    break;
            }
        }

        private void LoadCMSStorefront()
        {
            cmsStorefrontWebView.Visibility = ViewStates.Visible;
            errorLayout.Visibility = ViewStates.Invisible;

            // Without a base resource URL the page is not loaded and the error layout is shown
            // instead.
            if(string.IsNullOrWhiteSpace(ClientSession.Current.CMSWebViewBaseResourceURL))
            {
                ShowErrorState();
                return;
            }

            // The base URL lets relative resources in the HTML resolve; the history URL is passed
            // as null.
            cmsStorefrontWebView?.LoadDataWithBaseURL(ClientSession.Current.CMSWebViewBaseResourceURL, ViewModel.Html, "text/html", "utf-8", null);
            // The web view background takes the colour the view model reads from the HTML,
            // converted to a platform colour.
            System.Drawing.Color backgroundColour = ViewModel.GetBackgroundColourFromHTML();
            cmsStorefrontWebView?.SetBackgroundColor(backgroundColour.ToPlatformColor());
        }

        /// <summary>
        /// Hides the spinner as well, so an error never leaves it showing over the error layout.
        /// </summary>
        private void ShowErrorState()
        {
            cmsStorefrontWebView.Visibility = ViewStates.Invisible;
            errorLayout.Visibility = ViewStates.Visible;
            loadingSpinner.Visibility = ViewStates.Invisible;
        }

        #region ICMSWebViewListener

        /// <summary>
        /// The whole url is lowercased before being parsed as the intent data, and the view's
        /// context starts the send activity.
        /// </summary>
        public void HandleEmail(string url)
        {
            var sendEmailIntent = new Intent(Intent.ActionSendto);
            if (sendEmailIntent != null)
            {
                sendEmailIntent.SetData(Android.Net.Uri.Parse(url?.ToLower()));
            }
            View?.Context?.StartActivity(sendEmailIntent);
        }

        public void HandleTelephone(string url)
        {
            // The dial intent is only sent when the activity returns a TelephonyManager;
            // ActionDial opens the dialler with the number without placing the call.
            if (this.parentActivity?.GetSystemService(Context.TelephonyService) is TelephonyManager)
            {
                var dialPhoneNumberIntent = new Intent(Intent.ActionDial);
                if (dialPhoneNumberIntent != null)
                {
                    dialPhoneNumberIntent.SetData(Android.Net.Uri.Parse(url?.ToLower()));
                }
                View?.Context?.StartActivity(dialPhoneNumberIntent);
            }
        }

        /// <summary>
        /// A null url is sent as an empty string in the external-url message.
        /// </summary>
        public void HandleExternalWeb(string url)
        {
            LaunchExternalUrlMessage externalWebMessage = new LaunchExternalUrlMessage(null, url ?? "", null, null);
            MessageHub.Current.PublishAsync(externalWebMessage);
        }

        /// <summary>
        /// The spinner shows at once, and the storefront load for the linked id runs on a
        /// background task whose result is not observed.
        /// </summary>
        public void HandleStorefrontLink(string url)
        {
            loadingSpinner.Visibility = ViewStates.Visible;
            Task.Run(async () =>
            {
                await ViewModel?.SetupStorefront(url);
            });
        }

        public void HandleCategoryLink(string url)
        {
            CategorySelectedMessage message = new CategorySelectedMessage(url, null, SearchType.Navigation);
            MessageHub.Current.PublishAsync(message);
        }

        public void HandleProductDetailsPageLink(string url)
        {
            // The product id is the last six characters of the url, so a url ending in 123456
            // gives 123456; a non-null url shorter than six characters makes Substring throw.
            var productId = url?.Substring(url.Length - 6) ?? string.Empty;
            ProductSelectedMessage message = new ProductSelectedMessage(null, productId, null, null, null, null, null, null, SourceContextType.WebContent, SearchType.NamedSearch);
            MessageHub.Current.PublishAsync(message);
        }

        public void HandleKeywordSearch(string keyword)
        {
            PerformKeywordSearchMessage message = new PerformKeywordSearchMessage(keyword, null, SearchType.Keyword);
            MessageHub.Current.PublishAsync(message);
        }

        public void HandleSaleClearanceLink(string url)
        {
            CategorySelectedMessage message = new CategorySelectedMessage(url, null, SearchType.SaleClearance);
            MessageHub.Current.PublishAsync(message);
        }

        #endregion

        #region ICMSStorefrontViewModelListener

        /// <summary>
        /// Reuses the same error layout as the web view client's error callback and a HasErrored
        /// change.
        /// </summary>
        public void DidError()
        {
            ShowErrorState();
        }

        /// <summary>
        /// Left empty; the spinner is hidden by the web view client's FinishedLoadingCMS callback
        /// instead.
        /// </summary>
        public void DidFinishLoading()
        {
        }

        /// <summary>
        /// Forwards the link to the view model, the same path the web view client's CMSLinkSelected
        /// delegate takes.
        /// </summary>
        public void ItemSelected(string url)
        {
            ViewModel?.CMSLinkSelected(url);
        }

        #endregion

        /// <summary>
        /// PDF links are published as the same navigation category message that HandleCategoryLink
        /// sends.
        /// </summary>
        public void HandlePdf(string url)
        {
            CategorySelectedMessage message = new CategorySelectedMessage(url, null, SearchType.Navigation);
            MessageHub.Current.PublishAsync(message);
        }

        /// <summary>
        /// The url is not used; every my-account link opens the my-details home.
        /// </summary>
        public void HandleMyAccount(string url)
        {
            MyAccountMessage myAccountMessage = new MyAccountMessage(MyAccountMessageInstruction.MyDetailsHome);
            MessageHub.Current.PublishAsync(myAccountMessage);
        }

        /// <summary>
        /// Clearing history before back stops the back press from walking into earlier storefront
        /// pages.
        /// </summary>
        public void HandleHomePage(string url)
        {
            MessageHub.Current.PublishAsync(new HomeMessage());
            cmsStorefrontWebView?.ClearHistory();
            parentActivity?.OnBackPressed();
        }
    }
}
