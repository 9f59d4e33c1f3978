/*
 * Loads CMS storefront HTML for a page id and turns links tapped in that HTML into calls on a
 * listener. SetupStorefront cleans the id and asks the catalogue service for the HTML when the
 * session includes the "CMSStorefronts" feature. It then sets either Html and Title or HasErrored
 * on the UI thread. CMSLinkSelected decodes a link, has the parser classify it and hands it, often
 * reshaped by the CMS URL provider, to the matching StorefrontListener method.
 * GetBackgroundColourFromHTML reads a colour out of whatever html holds.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using TelmeZo.Services.CmsUrl;
using TelmeZo.Services.Interfaces;
using TelmeZo.Services.NavigationUrlParser;
using TelmeZo.ViewModels.Interfaces;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TelmeZo.Enumerations;
using Xamarin.Essentials;

namespace TelmeZo.ViewModels
{
    public class CMSStorefrontViewModel : BaseViewModel
    {
        /// <summary>
        /// Id of the last requested page. SetupStorefront stores it before any loading, so it is
        /// kept even when that load fails or the id is empty.
        /// </summary>
        public string currentPageId;

        private string html = string.Empty;
        private string title = string.Empty;
        private bool hasErrored = false;

        public IAnalyticsService _analytics;

        public const string ErrorTitleText = "Sorry, something went wrong.";
        public const string ErrorMessageText = "This is likely an issue at our end, but it could be that you’re not connected to the internet. Please check your internet connection and then try again.";
        public const string ErrorBackText = "BACK";
        public const string CancelText = "Cancel";
        public const string EmailTitleText = "Email";
        public const string CallTitleText = "Call";
        public const string EmailKey = "mailto:";
        public const string TelephoneKey = "tel:";
        public const string BrowserKey = "#browser";

        private readonly ICatalogueService _catalogueService;
        private readonly INavigationUrlParserService _navigationUrlParserService;
        private readonly ICmsUrlProvider _cmsUrlProvider;
        private readonly IClientSession _clientSession;

        public ICMSStorefrontViewModelListener StorefrontListener { get; set; }
        public string Html
        {
            get { return html; }
            private set { RaiseAndUpdate(ref html, value); }
        }
        public string Title
        {
            get { return title; }
            private set { RaiseAndUpdate(ref title, value); }
        }
        public bool HasErrored
        {
            get { return hasErrored; }
            private set { RaiseAndUpdate(ref hasErrored, value); }
        }

        /// <summary>
        /// Every service comes from the IoC container, so all five must be registered before this
        /// view model is created.
        /// </summary>
        public CMSStorefrontViewModel()
        {
            _catalogueService = IoCContainer.Current.Resolve<ICatalogueService>();
            _navigationUrlParserService = IoCContainer.Current.Resolve<INavigationUrlParserService>();
            _cmsUrlProvider = IoCContainer.Current.Resolve<ICmsUrlProvider>();
            _analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
            _clientSession = IoCContainer.Current.Resolve<IClientSession>();
        }
        public async Task SetupStorefront(string pageId)
        {
            // A repeat call with the id already held returns at once. The initial null also
            // matches a null id.
            if (pageId == currentPageId)
            {

                return;

            }
            // The id is recorded before the empty check and before loading, so a later call with
            // the same id returns above even if this call loaded nothing.
            currentPageId = pageId;

            // An empty id is only recorded: there is no request, no busy state and no change to
            // Html or HasErrored.
            if (pageId == string.Empty)
            {
                return;
            }
            IsBusy = true;

            string htmlResult = string.Empty;
            try
            {
                // With the feature off, htmlResult stays empty and the page is shown as errored,
                // the same outcome as a thrown exception or a blank response.
                if (_clientSession.FeatureIncluded("CMSStorefronts"))
                {
                    // CleanCMSPageId turns the route into the form the service takes, e.g.
                    // "/women/dresses" becomes "women--dresses".
                    htmlResult = await _catalogueService.GetCMSHtml(CleanCMSPageId(pageId));
                }
            }
            catch (Exception)
            {
                // ignoring message as this may be http request or code error
            }

            if (string.IsNullOrWhiteSpace(htmlResult))
            {
                RunOnUIThread(() =>
                {
                    HasErrored = true;
                });

            }
            else
            {
                RunOnUIThread(() =>
                {
                    // Title is parsed from Html in the same UI-thread step, so it matches the HTML
                    // just set.
                    Html = htmlResult;
                    Title = GetTitleFromHTML(Html);
                });
            }
            IsBusy = false;

        }
        /// <summary>
        /// Link types not listed in the switch are ignored. StorefrontListener must be set before
        /// any listed type arrives.
        /// </summary>
        public void CMSLinkSelected(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return;
            }

            url = _cmsUrlProvider.DecodeDragAndDropLink(url);
            NavigationUrlType urlType = _navigationUrlParserService.GetNavigationUrlType(url);
            switch (urlType)
            {
                // Category, keyword, sale and clearance links differ only in the SearchType passed
                // to GetCMSCategoryUrl. Sale and clearance each cover their category and keyword
                // forms and share HandleSaleClearanceLink.
                case NavigationUrlType.ProductListPageCategory:
                    var productCategory = _cmsUrlProvider.GetCMSCategoryUrl(url, SearchType.Category);
                    StorefrontListener.HandleCategoryLink(productCategory);
                    break;
                case NavigationUrlType.CMSStorefront:
                    var storefront = _cmsUrlProvider.GetCMSStorefront(url);
                    StorefrontListener.HandleStorefrontLink(storefront);
                    // Only storefront links send an analytics event, tagged with the extracted
                    // storefront value.
                    _analytics.SendEventToFirebase("webview", "storefront", storefront);
                    break;
                case NavigationUrlType.Email:
                    StorefrontListener.HandleEmail(url);
                    break;
                case NavigationUrlType.ExternalWeb:
                    StorefrontListener.HandleExternalWeb(url);
                    break;
                case NavigationUrlType.HomePage:
                    StorefrontListener.HandleHomePage(url);
                    break;
                case NavigationUrlType.MyAccount:
                    StorefrontListener.HandleMyAccount(url);
                    break;
                case NavigationUrlType.PDF:
                    StorefrontListener.HandlePdf(url);
                    break;
                case NavigationUrlType.ProductDetailsPage:
                    StorefrontListener.HandleProductDetailsPageLink(url);
                    break;
                case NavigationUrlType.ProductListPageKeyword:
                    var productKeyword = _cmsUrlProvider.GetCMSCategoryUrl(url, SearchType.Keyword);
                    StorefrontListener.HandleKeywordSearch(productKeyword);
                    break;
                case NavigationUrlType.Telephone:
                    StorefrontListener.HandleTelephone(url);
                    break;
                case NavigationUrlType.ProductListPageSaleCategory:
                case NavigationUrlType.ProductListPageSaleKeyword:
                    StorefrontListener.HandleSaleClearanceLink(_cmsUrlProvider.GetCMSCategoryUrl(url, SearchType.Sale));
                    break;
                case NavigationUrlType.ProductListPageClearanceCategory:
                case NavigationUrlType.ProductListPageClearanceKeyword:
                    StorefrontListener.HandleSaleClearanceLink(_cmsUrlProvider.GetCMSCategoryUrl(url, SearchType.Clearance));
                    break;
            }
        }
        private string GetTitleFromHTML(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return string.Empty;
            }
            // Takes the first title element, case-insensitive and trimmed, then decodes entities,
            // so "<title> A &amp; B </title>" gives "A & B". With no title the group is empty and
            // the result is an empty string.
            return System.Web.HttpUtility.HtmlDecode(Regex.Match(html, "<title\\b[^>]*\\>\\s*(.*?)\\s*\\<\\/title\\>", RegexOptions.IgnoreCase).Groups[1].Value);
        }
        /// <summary>
        /// Reads the field html, not a parameter. It falls back to white when there is no HTML, no
        /// match, or a value that is not a seven-character string containing '#'.
        /// </summary>
        public Color GetBackgroundColourFromHTML()
        {
            Color bgColour = Color.White;
            if (string.IsNullOrEmpty(html))
            {
                return bgColour;
            }
            // The greedy capture stays on one line and runs to the last quote that is followed by
            // a '>'. So data-background-color="#1a2b3c"> yields "#1a2b3c", but with id="x" after
            // it the capture becomes #1a2b3c" id="x and fails the length check.
            Match match = Regex.Match(html, @"<.*class=""cm_bootstrap_data"".*data-background-color=""(.*)"".*/?>", RegexOptions.IgnoreCase);

            string backgroundColor = match.Groups[1].Value;
            if (backgroundColor.Contains('#') && backgroundColor.Length == 7)
            {
                Color color = ColorConverters.FromHex(backgroundColor);
                // An opaque-black result from any text other than "#000000" is not taken as a real
                // colour and gives white.
                if (color.Name.Equals("ff000000"))
                {
                    if (!backgroundColor.Equals("#000000") && !backgroundColor.Equals("#ff000000", StringComparison.OrdinalIgnoreCase))
                    {
                        return bgColour;
                    }
                }

                return color;

            }
            return bgColour;
        }
        /// <summary>
        /// TrimStart strips every leading slash and each remaining slash becomes "--", so "/a/b/"
        /// gives "a--b--". A null id stays null.
        /// </summary>
        private string CleanCMSPageId(string pageId)
        {
            return pageId?.TrimStart('/')?.Replace("/", "--");
        }
    }
}
