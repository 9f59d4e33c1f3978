/*
 * Builds a pixel tracking URL for each page view or event the app reports and sends it as a
 * background HTTP GET, but only when the session country is GB and a pixel domain is configured.
 * Track first works out the part of the URL specific to the pixel type. It then prepends the
 * shared base of domain, account id and cookie2 value together with the current and referrer page
 * URLs, and finally stores this pixel's data for the next call. State carries across calls in
 * fields: page tracks move the current URL into the referrer, events reuse the last page's data,
 * and a search or suggest event leaves a deferred flag for the next Search pixel. The order of
 * Track calls on one instance therefore shapes every URL built.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using TelmeZo.Enumerations;
using TelmeZo.Helpers;
using TelmeZo.Models;
using TelmeZo.Models.PixelSearch;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;

namespace TelmeZo
{
    internal class PixelSearchTrackingService
    {
        private readonly ClientSession clientSession;
        private readonly IAppCenterLoggingProvider _appCenterLoggingProvider;

        private PixelTrackData previousPixelTrackData;
        private bool shouldTrackPixel;
        private string trackSpecificDataURL;

        /// <summary>
        /// Holds the last URL built; it is overwritten on each sent pixel and copied once per call
        /// for the background send.
        /// </summary>
        public string trackingURL;

        private string BloomReachPixelTrackDomain => clientSession?.AppConfig?.BloomReachPixelTrackDomain ?? string.Empty;

        private string currentURL;
        private string referrerURL;
        private string refTrackedDataURL;
        /// <summary>
        /// Set by SearchEvent and SuggestEvent pixels and cleared by the next Search pixel, which
        /// then appends the stored refDFURL after the df account id.
        /// </summary>
        private bool defferedTrack;

        private string dfURL;
        private string refDFURL;

        private char HitCount => (clientSession?.IsReturningVisitor ?? false) ? '2' : '1';
        private string UUID => clientSession?.GUID ?? string.Empty;
        /// <summary>
        /// Example: for GUID 'abc' on a returning visitor the unescaped value is
        /// 'uid=abc:v=app:ts=0:hc=2'; EscapeDataString then turns each '=' into %3D and each ':'
        /// into %3A.
        /// </summary>
        private string CookieTwo => "&cookie2=" + Uri.EscapeDataString($"uid={UUID}:v=app:ts=0:hc={HitCount}");
        private string AccountID => "?acct_id=" + (clientSession?.ContentConfig?.BloomReachAccountID ?? string.Empty);
        private string DFAccountID => "&df_acct_id=" + (clientSession?.ContentConfig?.BloomReachAccountID ?? string.Empty);

        /// <summary>
        /// AccountID opens the query string with '?' and CookieTwo follows with '&amp;', so the
        /// domain is joined exactly as configured and should not carry a query of its own.
        /// </summary>
        private string BaseURL => BloomReachPixelTrackDomain + AccountID + CookieTwo;

        /// <summary>
        /// The cast needs the registered IClientSession to be a ClientSession; any other
        /// implementation throws InvalidCastException here, while null passes through and makes
        /// every derived value empty.
        /// </summary>
        public PixelSearchTrackingService(IClientSession clientSession, IAppCenterLoggingProvider appCenterLoggingProvider)
        {
            this.clientSession = (ClientSession)clientSession;
            _appCenterLoggingProvider = appCenterLoggingProvider;
        }

        public void Track(PixelTrackData pixelTrackData)
        {
            // A failed check returns before any field changes, so skipped calls leave the current
            // and referrer URLs where they were.
            if (!DataMeetsRequirements(pixelTrackData))
            {
                return;
            }

            SetTrackSpecificDataUrl(pixelTrackData);
            BuildAndSendURL(pixelTrackData);
        }

        private void BuildAndSendURL(PixelTrackData pixelTrackData)
        {
            // The URL is built and the previous pixel stored before the send is queued. The welvalin
            // event's referrer data therefore reflects this call even if the request fails.
            if (shouldTrackPixel == true)
            {
                SetSearchPixelTrackingURL(pixelTrackData);
                StorePreviousPixel(pixelTrackData, trackSpecificDataURL);
                // Fire-and-forget. The caller is not blocked, and send errors are logged inside
                // the task. This passes the field value as read before the task is queued, so a
                // later Track call cannot replace it first.
                var urlToSend = this.trackingURL;
                Task.Run(async () => { await SendSearchPixelTrackURLAsync(urlToSend); });
            }
            else
            {
                // For a skipped Other pixel, logs the PixelTrackData property values read by
                // reflection and joined with spaces; null values become empty text in the join.
                _appCenterLoggingProvider.TrackEvent(GetType().Name, string.Join(" ", pixelTrackData.GetType().GetProperties().Select(prop => prop.GetValue(pixelTrackData))), null, nameof(BuildAndSendURL));
            }
        }

        private void SetSearchPixelTrackingURL(PixelTrackData pixelTrackData)
        {
            // Runs before GetBaseURL so the URL carries this page as current and the previous page
            // as referrer.
            SetCurrentAndRefURL(pixelTrackData);

            trackingURL = PixelSearchTrackHelper.GetBaseURL(pixelTrackData, BaseURL, currentURL, referrerURL) + trackSpecificDataURL;
        }

        private void SetCurrentAndRefURL(PixelTrackData pixelTrackData)
        {
            // Event pixels leave both URLs alone, so they report the last tracked page. Example:
            // Homepage then Product page tracks give current as the product URL and referrer as
            // the homepage URL.
            if (pixelTrackData.IsPageTrack)
            {
                referrerURL = currentURL;
                currentURL = PixelSearchTrackHelper.GetCurrentUrl(pixelTrackData, currentURL);
            }
        }

        private void SetTrackSpecificDataUrl(PixelTrackData pixelTrackData)
        {
            // Reset before the switch; the last line of the method recomputes it from the result.
            shouldTrackPixel = true;
            switch (pixelTrackData.PixelTrackType)
            {
                case PixelTrackType.Homepage:
                case PixelTrackType.Other:
                    // Homepage and Other pixels, like the add-to-cart event, leave dfURL at its
                    // value from an earlier call, and StorePreviousPixel stores that value again.
                    trackSpecificDataURL = string.Empty;
                    break;
                case PixelTrackType.Product:
                    trackSpecificDataURL = PixelSearchTrackHelper.BuildProductPageURL(pixelTrackData);
                    dfURL = PixelSearchTrackHelper.BuildProductPageURL(pixelTrackData, isDF: true);
                    break;
                case PixelTrackType.Category:
                    trackSpecificDataURL = PixelSearchTrackHelper.BuildCategoryPageURL(pixelTrackData);
                    dfURL = PixelSearchTrackHelper.BuildCategoryPageURL(pixelTrackData, true);
                    break;
                case PixelTrackType.Search:
                    // Computed before the flag is cleared. After a SearchEvent or SuggestEvent,
                    // this Search pixel appends DFAccountID plus the refDFURL stored by that
                    // event. The extra part is dropped when the search URL is empty, but the flag
                    // is still cleared.
                    string deferredDFURL = defferedTrack ? DFAccountID + this.refDFURL : string.Empty;
                    trackSpecificDataURL = PixelSearchTrackHelper.BuildSearchPageURL(pixelTrackData) ?? "";
                    if (!trackSpecificDataURL.IsNullOrEmpty())
                    {
                        trackSpecificDataURL += deferredDFURL;
                    }

                    defferedTrack = false;
                    dfURL = PixelSearchTrackHelper.BuildSearchPageURL(pixelTrackData, isDF: true);
                    break;
                case PixelTrackType.Conversion:
                    trackSpecificDataURL = PixelSearchTrackHelper.BuildConversionPageURL(pixelTrackData);
                    dfURL = PixelSearchTrackHelper.BuildConversionPageURL(pixelTrackData, true);
                    break;
                case PixelTrackType.AddToCartEvent:
                    // Event builders get refTrackedDataURL, the stored data of the last page
                    // pixel, which stays null until a page pixel has been stored.
                    trackSpecificDataURL = PixelSearchTrackHelper.BuildAddToCartEventURL(pixelTrackData, refTrackedDataURL);
                    break;
                case PixelTrackType.SearchEvent:
                    trackSpecificDataURL = PixelSearchTrackHelper.BuildSearchEventURL(pixelTrackData, refTrackedDataURL);
                    defferedTrack = true;
                    dfURL = PixelSearchTrackHelper.BuildSearchEventURL(pixelTrackData, refDFURL, isDF: true);
                    break;
                case PixelTrackType.SuggestEvent:
                    trackSpecificDataURL = PixelSearchTrackHelper.BuildSuggestEventURL(pixelTrackData, refTrackedDataURL);
                    defferedTrack = true;
                    dfURL = PixelSearchTrackHelper.BuildSuggestEventURL(pixelTrackData, refDFURL, isDF: true);
                    break;
            }

            // Homepage pixels are still sent with an empty specific part. Only Other with no data
            // is skipped.
            shouldTrackPixel = !trackSpecificDataURL.IsNullOrEmpty() || pixelTrackData.PixelTrackType != PixelTrackType.Other;
        }

        /// <summary>
        /// The country check runs first and &amp;&amp; short-circuits, so outside GB the
        /// missing-domain log is never written.
        /// </summary>
        private bool DataMeetsRequirements(PixelTrackData pixelTrackData) => CountryIsGB() && HasKeyPixelData(pixelTrackData);

        private bool HasKeyPixelData(PixelTrackData pixelTrackData)
        {
            var pixelHasKeys = !BloomReachPixelTrackDomain.IsNullOrEmpty();
            if (!pixelHasKeys)
            {
                _appCenterLoggingProvider.TrackEvent(nameof(PixelSearchTrackingService), $"Key Pixel Data Not Present: BR domain={BloomReachPixelTrackDomain ?? "No Data"}, PageType={pixelTrackData?.PageType ?? "No Data"}", null, nameof(HasKeyPixelData));
            }

            return pixelHasKeys;
        }

        /// <summary>
        /// Resolves IClientSession from the container again instead of using the field;
        /// upper-casing lets 'gb' pass, and a null anywhere in the chain gives false.
        /// </summary>
        private static bool CountryIsGB() => IoCContainer.Current.Resolve<IClientSession>()?.Country?.CountryCode?.ToUpper() == "GB";

        private void StorePreviousPixel(PixelTrackData pixelTrackData, string trackedDataURL)
        {
            if (pixelTrackData.IsPageTrack)
            {
                // Only page tracks replace refTrackedDataURL, so later events keep pointing at the
                // last page, while refDFURL below is replaced on every sent pixel, events
                // included.
                refTrackedDataURL = PixelSearchTrackHelper.GetPageOrEventType(pixelTrackData, false) + (trackedDataURL ?? string.Empty);
            }

            refDFURL = PixelSearchTrackHelper.GetPageOrEventType(pixelTrackData, true) + (dfURL ?? string.Empty);
        }

        private async Task SendSearchPixelTrackURLAsync(string trackingURL)
        {
            if (trackingURL.IsNullOrEmpty())
            {
                return;
            }

            // Only exceptions are logged; GetAsync does not throw for an HTTP error status, and
            // the response is never inspected.
            try
            {
                var client = new HttpClient();
                await client.GetAsync(trackingURL);
            }
            catch (Exception ex)
            {
                _appCenterLoggingProvider.TrackEvent(nameof(PixelSearchTrackingService), ex.Message, null, nameof(SendSearchPixelTrackURLAsync));
            }
        }
    }
}
