/*
 * Shows a product's description as a styled HTML page in a WebView. The constructor resolves the
 * translation provider and description helper and stores the chosen style, sub-style and colour.
 * OnCreateView finds the WebView, turns on toolbar scrolling when the host is a
 * StartPhoneActivity, and attaches a ProductDescriptionWebViewClient. OnViewCreated then enables
 * JavaScript, builds the page through ProductDescriptionHtml and loads it. OnStop clears the
 * host's toolbar title text.
 */
using System;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Webkit;
using Android.Widget;
using NorviVio.Activities;
using NorviVio.Activities.Start;
using TelmeZo.Helpers;
using TelmeZo.Models;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;

using ActionBar = AndroidX.AppCompat.Widget.Toolbar;
using XE_Color = Xamarin.Forms.Color;
using AColor = Android.Graphics.Color;

namespace NorviVio.Fragments.ProductPage
{
    public class ProductPageDescriptionFragment : ProductPageBaseFragment
    {
        /// <summary>
        /// Holds the Base64 page most recently built in OnViewCreated, so it is rebuilt each time
        /// the view is recreated.
        /// </summary>
        private string productDescriptionHtml;
        
        private ProductDescriptionWebViewClient productDescriptionWebViewClient;
        private List<View> logoViews;

        private readonly ITranslationProvider translationProvider;
        private readonly IProductDescriptionHelper productDescriptionHelper;

        /// <summary>
        /// Translated on every read, using the key "Description".
        /// </summary>
        public override string Title => translationProvider.Translate("Description");
        /// <summary>
        /// Always false, so the helper is never asked for tablet markup from this fragment.
        /// </summary>
        public bool IsTablet => false;
        private WebView DescriptionWebView { get; set; }
        /// <summary>
        /// Null when the host activity is not a StartPhoneActivity; every use goes through ?. so
        /// toolbar calls are then skipped.
        /// </summary>
        public StartPhoneActivity ParentAc { get; set; }

        public bool LogosAdded { get; set; }

        protected override int LayoutResource => Resource.Layout.productpagedescriptionpanel;

        public Style ActiveStyle { get; set; }
        public SubStyle ActiveSubStyle { get; set; }
        public CustomColor ActiveCustomColour { get; set; }

        /// <summary>
        /// Dependencies come from IoCContainer at construction, so the container must be populated
        /// before this fragment is created; entry and exit use the fade animations.
        /// </summary>
        public ProductPageDescriptionFragment(Style style, SubStyle subStyle, CustomColor customColor)
        {
            translationProvider = IoCContainer.Current.Resolve<ITranslationProvider>();
            productDescriptionHelper = IoCContainer.Current.Resolve<IProductDescriptionHelper>();
            ActiveStyle = style;
            ActiveCustomColour = customColor;
            ActiveSubStyle = subStyle;
            logoViews = new List<View>();
            AnimationResource = Resource.Animation.fade_in;
            ExitAnimationResource = Resource.Animation.fade_out;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            // Both values are set before base.OnCreate runs, so they are already in place when the
            // base class code executes.
            ViewModel.PixelScreenName = "productdescription";
            HidePrimaryNavigation = true;
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            // The WebView field is only valid from here on; OnViewCreated relies on it having been
            // assigned in this method.
            DescriptionWebView = view.FindViewById<WebView>(Resource.Id.productDescriptionWebView);
            ParentAc = Activity as StartPhoneActivity;
            ParentAc?.ToggleToolbarScrolling(true);

            // The client is attached before any content is loaded, because the page is only loaded
            // later in OnViewCreated.
            productDescriptionWebViewClient = new ProductDescriptionWebViewClient();
            DescriptionWebView.SetWebViewClient(productDescriptionWebViewClient);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);  
            // JavaScript is enabled before LoadData so that any scripts in the helper's markup can
            // run in the loaded page.
            DescriptionWebView.Settings.JavaScriptEnabled = true;
            productDescriptionHtml = ProductDescriptionHtml(ActiveStyle, ActiveSubStyle, ActiveCustomColour);
            // The "base64" encoding argument matches ProductDescriptionHtml, which returns the
            // page Base64-encoded rather than as raw markup.
            DescriptionWebView.LoadData(productDescriptionHtml, "text/html", "base64");
        }

        /// <summary>
        /// Goes back through the hosting activity; does nothing when Context is not an Activity.
        /// </summary>
        private void HeaderActionButton_Click(object sender, EventArgs e)
        {
            (Context as Android.App.Activity)?.OnBackPressed();
        }

        /// <summary>
        /// Wraps the helper's body markup in a complete HTML document with a fixed stylesheet and
        /// returns that document Base64-encoded.
        /// </summary>
        public string ProductDescriptionHtml(
            Style activeStyle,
            SubStyle activeSubStyle,
            CustomColor customColor)
        {
            // The right-to-left flag comes from the session's selected language, so
            // ClientSession.Current.Country must already be set when the view is created.
            string styleDescriptionHtml = productDescriptionHelper.ProductDescriptionHtml(activeStyle, activeSubStyle, customColor, IsTablet,
                ClientSession.Current.Country.SelectedLanguage.IsRightToLeft);
            
            // Only the body varies; the head is the same for every product, and elements with
            // class ipadhide are hidden and take no space.
            var html = "<!DOCTYPE html>" +
                    "<html>" +
                    "<head>" +
                    "<style>" +

                    "body" +
                        "{" +
                        "font-family: AzoSans; " +
                        "font-size: 14px;" +
                        "src: url(\"file:///Fonts/AzoSans-Light.otf\");;" +
                        "font-weight: light;" +
                        "}" +

                        ".logo_text{" +
                        "padding-left: 10px;" +
                        "}" +

                        ".StyleContent p{" +
                        "margin-top: 0;" +
                        "margin-bottom: 6px;" +
                        "}" +

                        ".StyleContent aside{" +
                        "width: 50px;" +
                        "float: right;" +
                        "border-left: 1px dotted #C7C5C5;" +
                        "padding-left: 10px;" +
                        "margin-left: 10px;" +
                        "}" +

                        ".ipadhide{" +
                        "visibility:hidden;" +
                        "display:none;" +
                        "}" +

                        ".StyleContent aside h4{" +
                        "text-transform: uppercase;" +
                        "text-align: center;" +
                        "font-size: 12px;" +
                        "margin-top: 0;" +
                        "margin-bottom: 2px;" +
                        "}" +

                        ".StyleContent aside > ul > li{" +
                        "list-style-type: none;" +
                        "margin-bottom: 2px;" +
                        "}" +

                        ".StyleContent aside > ul{" +
                        "margin: 0;" +
                        "padding: 0;" +
                        "/*padding-top:2px;*/" +
                        "}" +

                        ".StyleContent aside > ul > li img{" +
                        "display: block;" +
                        "margin: auto;" +
                        "max-width: 26px;" +
                        "}" +

                        ".StyleContent > div{" +
                        "padding-top: 2px;" +
                        "padding-bottom: 2px;" +
                        "}" +

                        ".StyleContent div.logos{" +
                        "clear:both;" +
                        "}" +

                        ".StyleContent div.logos table{" +
                        "border-collapse:collapse;" +
                        "width: 100%%;" +
                        "}" +

                        ".StyleContent div.logos table tr{" +
                        "border-top: 1px dotted #C7C5C5;" +
                        "}" +
                        "hr{" +
                        "margin-top:35px;" +
                        "margin-bottom:15px;" +
                        "border-top: 1px solid #8c8b8b;" +
                        "}" +
                    "</style>" +
                    "</head>" +
                    "<body>" +
                        styleDescriptionHtml +
                    "</body>" +
                    "</html>";
            // The page is turned into UTF-8 bytes before Base64 encoding, so non-ASCII text
            // survives. For example, "é" becomes the two bytes C3 A9, and each 3 bytes of input
            // become 4 Base64 characters.
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(html));
        }

        public override void OnStop()
        {
            // The title is cleared in OnStop, so it is removed whenever the fragment stops being
            // visible, not only when it is destroyed.
            ParentAc?.RemoveToolbarTitleText();
            base.OnStop();
        }
    }
}
