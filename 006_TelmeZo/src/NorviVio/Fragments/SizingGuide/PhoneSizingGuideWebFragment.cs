/*
 * Shows the sizing guide in a WebView with its own back and close controls. OnCreate hands
 * LoadWebViewUrl to the view model as its load callback, and OnStart asks the view model to load
 * the guide and sets the title from it. The inflated view is cached in ContainerView, so later
 * OnCreateView calls reuse the same WebView and its history. A CustomWebViewClient reports through
 * UpdateBack whether the back button should show. The close text removes this fragment from the
 * product page and re-enables that page's sizing guide button.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using TelmeZo.Services.Interfaces;
using TelmeZo.ViewModels;
using static TelmeZo.ViewModels.SizingGuideViewModel;
using NorviVio.WebViewClients;
using NorviVio.Fragments.ProductPage;
using TelmeZo.Extensions;
using TelmeZo.Enumerations;
using TotalPlatformCommon.Shared;
using NGraphics;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Enumerations;

namespace NorviVio.Fragments.SizingGuide
{
    public class PhoneSizingGuideWebFragment : BaseViewModelFragment<SizingGuideViewModel>, IWebView
    {
        public override string Title => "Sizing Guide";

        public WebView PhoneSizingGuideWebView { get; set; }
        public View ContainerView { get; set; }
        public ImageButton BackBtn { get; set; }
        protected override int LayoutResource => Resource.Layout.sizing_guide_web_view;

        private readonly Action closeAction;
        public TextView SizingGuideTextView { get; set; }

        public PhoneSizingGuideWebFragment()
        {

        }

        public PhoneSizingGuideWebFragment(Action closeAction):this()
        {
            this.closeAction = closeAction;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.ModalHeaderImageType = PopUpHeaderImageType.None;
            // The view model calls back into LoadWebViewUrl; this assignment must happen before
            // OnStart triggers LoadSizingGuide.
            ViewModel.LoadCallback = LoadWebViewUrl;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
           Bundle savedInstanceState)
        {
            // Views are built and wired only once; when ContainerView is already set, it is
            // returned as is and this setup is skipped.
            if(ContainerView == null)
            {
                ContainerView = inflater.Inflate(LayoutResource, container, false);
                PhoneSizingGuideWebView = ContainerView.FindViewById<WebView>(Resource.Id.PhoneSizingGuideWebView);
                SizingGuideTextView = ContainerView.FindViewById<TextView>(Resource.Id.SizingGuideTitleText);
                BackBtn = ContainerView.FindViewById<ImageButton>(Resource.Id.backActionImageView);

                var backBtnProvider = IoCContainer.Current.Resolve<ISvgProvider>();
                // The icon is rendered at 50 by 50 pixels; if the provider's result is not a
                // BitmapImage, a null bitmap is set.
                var backBtnBrush = backBtnProvider.GetSvgImage("BackIconWhite", 50, 50, UnitType.Pixel);
                BackBtn?.SetImageBitmap((backBtnBrush as BitmapImage)?.Bitmap);
                BackBtn?.BringToFront();

                TextView closetxt = ContainerView.FindViewById<TextView>(Resource.Id.CloseText);
                closetxt.Text = closetxt.Text.Translate();

                // Removes the fragment tagged SizingGuideWebview from the ProductPage fragment's
                // children and pops the activity back stack. It then re-enables the details
                // fragment's sizing guide button if that fragment is found.
                closetxt.Click += delegate {
                    var sizingGuideWebView = Activity.SupportFragmentManager.FindFragmentByTag("ProductPage")?.ChildFragmentManager.FindFragmentByTag("SizingGuideWebview");
                    Activity.SupportFragmentManager.BeginTransaction().Remove(sizingGuideWebView).Commit();
                    Activity.SupportFragmentManager.PopBackStack();
                    if (Activity.SupportFragmentManager.FindFragmentByTag("ProductPage")?.ChildFragmentManager.FindFragmentByTag("ProductDetails") is ProductPageDetailsFragment prdDetailsFragment)
                    {
                        prdDetailsFragment.SizingGuideBtn.Enabled = true;
                    }
                };
                var webViewClient = new CustomWebViewClient();
                // The client gets the WebView and UpdateBack so it can show or hide the back
                // button as navigation changes.
                webViewClient.parentWebView = PhoneSizingGuideWebView;
                webViewClient.UpdateBtnState = UpdateBack;
                PhoneSizingGuideWebView.SetWebViewClient(webViewClient);
            }
            return ContainerView;
        }

        void BackBtn_Click(object sender, EventArgs e)
        {
            // Goes back one page only when history exists; otherwise it does nothing.
            if (PhoneSizingGuideWebView.CanGoBack())
                PhoneSizingGuideWebView.GoBack();
        }

        /// <summary>
        /// Handlers are added and removed in pairs; the same state sent twice still leaves
        /// BackBtn_Click subscribed only once.
        /// </summary>
        public void UpdateBack(bool state)
        {
            if (state)
            {
                BackBtn.Visibility = ViewStates.Visible;
                BackBtn.Click -= BackBtn_Click;
                BackBtn.Click += BackBtn_Click;
            }
            else
            {
                BackBtn.Visibility = ViewStates.Gone;
                BackBtn.Click -= BackBtn_Click;
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            // Runs on every start, so the guide is reloaded each time the fragment starts.
            ViewModel.LoadSizingGuide();
            SizingGuideTextView.Text = ViewModel.ViewTitle;
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        public delegate void CloseFunction();

        public CloseFunction CloseCallback { get; set; }

        public void LoadWebViewUrl(string url)
        {
            PhoneSizingGuideWebView.Settings.JavaScriptEnabled = true;
            PhoneSizingGuideWebView.LoadUrl(url);
            // An initial scale of 200 means 200 percent zoom. Wide viewport with overview mode
            // lays the page out to its own width, and pinch zoom is enabled while the on-screen
            // zoom buttons stay hidden.
            PhoneSizingGuideWebView.SetInitialScale(200);
            PhoneSizingGuideWebView.Settings.UseWideViewPort = true;
            PhoneSizingGuideWebView.Settings.LoadWithOverviewMode = true;
            PhoneSizingGuideWebView.Settings.SetSupportZoom(true);
            PhoneSizingGuideWebView.Settings.BuiltInZoomControls = true;
            PhoneSizingGuideWebView.Settings.DisplayZoomControls = false;
        }

        public void NavigateBack()
        {
            // NavigateBack and HasHistoricNav let outside callers drive and query the WebView's
            // back history.
            BackBtn_Click(null,null); 
        }

        public bool HasHistoricNav()
        {
            return PhoneSizingGuideWebView.CanGoBack();
        }

        public override void OnDestroy()
        {
            // Child views are removed before Destroy releases the WebView, and the WebView must
            // not be used after this.
            this.PhoneSizingGuideWebView.RemoveAllViews();
            this.PhoneSizingGuideWebView.Destroy();
            base.OnDestroy();
        }

    }
}
