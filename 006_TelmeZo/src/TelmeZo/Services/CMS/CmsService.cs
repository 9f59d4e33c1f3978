/*
 * Downloads a CMS HTML page and reports the outcome as a locally built HttpResponseMessage: 200
 * when the page body has content, 404 when no text came back, 500 when the body is missing or
 * empty or an unexpected error occurs, and 424 on cancellation. GetCmsHtmlContentAsync builds the
 * URL from the session and AppConfig, then GetCmsHtmlAsync sets an audience segment cookie,
 * downloads the page and validates it. A single HttpClient and handler per instance serve every
 * call.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using HtmlAgilityPack;
using Microsoft.AppCenter.Crashes;
using TelmeZo.Infrastructure;
using TelmeZo.Services.CMS;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Services.Interfaces;

namespace TelmeZo.Services.CMS
{
    public class CmsService : ICmsService
    {
        private readonly IClientSession _clientSession;
        private readonly IAppSettingsProvider _appSettingsProvider;
        private readonly IKeyValueStorageService _keyValueStorageService;
        private readonly HttpClient _httpClient;
        /// <summary>
        /// Kept so the cookie step can reach its CookieContainer, which works only when the handler
        /// is an HttpClientHandler.
        /// </summary>
        private readonly HttpMessageHandler _httpMessageHandler;

        public CmsService(IClientSession clientSession,
                          IAppSettingsProvider appSettingProvider,
                          IKeyValueStorageService keyValueStorageService,
                          HttpMessageHandler httpMessageHandler = default)
        {
            _clientSession         = clientSession;
            _appSettingsProvider   = appSettingProvider;
            _keyValueStorageService = keyValueStorageService;
            // An injected handler of another type still sends requests but receives no MASId
            // cookie.
            _httpMessageHandler    = httpMessageHandler ?? new HttpClientHandler();
            _httpClient            = new HttpClient(_httpMessageHandler);

            _httpClient.DefaultRequestHeaders.Accept.Clear();
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("text/html"));
        }

        /// <summary>
        /// The URL must be non-empty and absolute; otherwise the result is a new default
        /// HttpResponseMessage with status 200, so status alone does not prove a page was fetched.
        /// </summary>
        public async Task<HttpResponseMessage> GetCmsHtmlContentAsync()
        {
            string manualAudienceSegmentIdentifierHomepageCmsPersonalisation =
                _clientSession.GetManualAudienceSegmentIdentifierHomepageCmsPersonalisation();

            string cmsHtmlUrl = CmsHtmlUrl();

            if (!string.IsNullOrEmpty(cmsHtmlUrl) &&
                Uri.TryCreate(cmsHtmlUrl, UriKind.Absolute, out var cmsHtmlValidUrl))
            {
                return await GetCmsHtmlAsync(cmsHtmlValidUrl.AbsoluteUri, manualAudienceSegmentIdentifierHomepageCmsPersonalisation);
            }

            return new HttpResponseMessage();
        }

        /// <summary>
        /// Joins domain, path, language and page suffix, each falling back to a built-in default
        /// when the session or AppConfig lacks it. Example with no AppConfig, country ie, language
        /// en-gb and no show date: the language becomes en-ie and the suffix gets pageId=root.
        /// </summary>
        private string CmsHtmlUrl()
        {
            string countryCode      = _clientSession.Country?.CountryCode ?? "gb";
            string languageCode     = _clientSession.Country?.SelectedLanguage?.LanguageCode ?? "en-gb";

            string showDate         = !string.IsNullOrEmpty(_appSettingsProvider.ShowDate) ? 
                                           _appSettingsProvider.ShowDate : string.Empty;
            
            string domainName       = "http://app.shop.example/cms";
            string path             = _clientSession.AppConfig?.CmsUrlRelativePath ?? "/service/fragment/welvalin/";
            string pageSuffix       = _clientSession.AppConfig?.CmsHtmlUrlRelativePathSuffix ?? "/params;view=webview;pageId={0};parameter=%7B%22displayMode%22%3A%22mobile%22%7d;";
            string cmsPageId        = _clientSession.AppConfig?.CmsPageId ?? "root";

            // The suffix must carry {0} for the page id; any other literal brace in a configured
            // suffix makes string.Format throw, and nothing here catches it.
            pageSuffix              = string.Format(pageSuffix, cmsPageId);
            // Only a non-gb country paired with en-gb is rewritten: ie/en-gb becomes en-ie, while
            // gb/en-gb and fr/fr-fr stay as they are.
            languageCode            = countryCode == "gb" || languageCode != "en-gb" ? languageCode : $"en-{countryCode}";

            string url              = $"{domainName}{path}{languageCode}{pageSuffix}";

            if (!string.IsNullOrEmpty(showDate))
            {
                url = AppendCmsShowDate(url, showDate);
            }

            return url;
        }

        private async Task<HttpResponseMessage> GetCmsHtmlAsync(string cmsEndpoint, string manualAudienceSegmentID)
        {
            var response = new HttpResponseMessage();

            try
            {
                var cmsResponse = new HttpResponseMessage();

                string cmsHtml = string.Empty;
                
                // Semicolons are sent percent-encoded as %3B; an unusable endpoint skips the
                // request and ends in the 404 path.
                if (!string.IsNullOrEmpty(cmsEndpoint) &&
                    Uri.TryCreate(cmsEndpoint.Replace(";","%3B"), UriKind.Absolute, out var cmsHtmlValidUrl))
                {
                    await SetManualAudienceSegmentCookieAsync(cmsHtmlValidUrl, manualAudienceSegmentID);

                    cmsResponse = await _httpClient.GetAsync(cmsHtmlValidUrl)
                                                   .ConfigureAwait(false);
                    
                    // A non-success status leaves cmsHtml empty, so the server's own status is
                    // replaced by 404 below.
                    if (cmsResponse.IsSuccessStatusCode)
                    {
                        cmsHtml = await cmsResponse.Content
                                                       .ReadAsStringAsync()
                                                       .ConfigureAwait(false);
                    }
                }
                
                // Content is attached before the checks, so the 404 and 500 results still carry a
                // text body, which is empty for 404.
                response.Content = new StringContent(cmsHtml);
                
                if (cmsHtml.Length == 0)
                {
                    response.StatusCode = System.Net.HttpStatusCode.NotFound;
                    return response;
                }
                    
                // The stripped copy serves only validation; the returned content keeps the
                // original whitespace.
                var htmlWithoutTabNewLine = Regex.Replace(
                    cmsHtml,
                    "\\t|\\n|\\r",
                    string.Empty
                );

                if (!ValidateCmsHtmlResponse(htmlWithoutTabNewLine))
                {
                    response.StatusCode = System.Net.HttpStatusCode.InternalServerError;
                    return response;
                }

                response.StatusCode = System.Net.HttpStatusCode.OK;
            }
            catch (Exception e)
            {
                // Every exception is logged; a TaskCanceledException, which HttpClient also throws
                // on timeout, is additionally sent to Crashes and returns 424 at once, without the
                // text/html header.
                AppCenterLoggingHelper.Instance.TrackError(e);

                if (e is TaskCanceledException)
                {
                    Crashes.TrackError(e);
                    return new HttpResponseMessage
                    {
                        StatusCode = (HttpStatusCode)424
                    };
                }
                
                // Any other failure, including one in the cookie step or the download, becomes an
                // empty 500 response.
                response.Content = new StringContent(string.Empty);
                response.StatusCode = HttpStatusCode.InternalServerError;
            }
            
            response.Content.Headers.ContentType = new MediaTypeHeaderValue("text/html");

            return response;
        }

        /// <summary>
        /// A null id falls back to the value stored under MASId, or empty if none is stored. Any
        /// non-null id, even an empty one, overwrites the stored value. The cookie holds the
        /// upper-cased id only when both the id and AppCookies.FirstName are non-empty; otherwise
        /// its value is empty.
        /// </summary>
        private async Task SetManualAudienceSegmentCookieAsync(Uri cmsEndpoint, string manualAudienceSegmentID)
        {
            if (manualAudienceSegmentID == default)
            {
                manualAudienceSegmentID = await _keyValueStorageService.LocalGetAsync("MASId", string.Empty);
            }
            else
            {
                await _keyValueStorageService.LocalInsertAsync("MASId", manualAudienceSegmentID);
            }
            
            string cookieData = !string.IsNullOrEmpty(manualAudienceSegmentID) && !string.IsNullOrEmpty(_clientSession.AppCookies.FirstName) 
                ? manualAudienceSegmentID.ToUpper() 
                : string.Empty;

            (_httpMessageHandler as HttpClientHandler)?.CookieContainer?.Add(cmsEndpoint, new Cookie("MASId", cookieData));
        }
        
        /// <summary>
        /// Drops any query string and the trailing %7d; that closes the JSON parameter, then
        /// appends a showDate member and closes the parameter again. Example: an ending of
        /// mobile%22%7d; with show date D becomes mobile%22,%22showDate%22:%22D%22%7D;.
        /// </summary>
        private string AppendCmsShowDate(string url, string showDate)
        {
            string baseUrl = string.Empty;

            SplitCmsUrl(url, ref baseUrl);

            if (!string.IsNullOrEmpty(showDate))
            {
                baseUrl = baseUrl + ",%22showDate%22:%22" + showDate + "%22%7D;";
            }

            return baseUrl;
        }

        /// <summary>
        /// Accepts only when a body element exists and has at least one child node; text nodes
        /// count as children.
        /// </summary>
        private bool ValidateCmsHtmlResponse(string responseContent)
        {
            var doc = new HtmlDocument();
            doc.LoadHtml(responseContent);

            HtmlNode docNode = doc.DocumentNode.SelectSingleNode("//body");
            return docNode is { ChildNodes: { Count: > 0 } };
        }

        /// <summary>
        /// Writes its result through the ref parameter; the ToLower check trims both %7d; and %7D;
        /// endings.
        /// </summary>
        private void SplitCmsUrl(string url, ref string baseUrl)
        {
            const string mediumBracket = "%7d;";

            baseUrl                     = url.Contains("?") ? url.Substring(0, url.IndexOf("?")) : url;

            if (baseUrl.ToLower().EndsWith(mediumBracket))
            {
                baseUrl = baseUrl.Substring(0, baseUrl.Length - mediumBracket.Length);
            }
        }
    }
}
