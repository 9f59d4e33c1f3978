/*
 * Adds two tracking query parameters, ngaid and rpid, to an absolute URL, and reports whether a
 * URL still lacks both of them. The ngaid value comes from Analytics.GAClientId and the rpid value
 * from the cookies of the client session resolved from the IoC container. Both methods catch every
 * exception, log it together with the URL, and then return their fallback: the unchanged URL or
 * false.
 */
using TelmeZo.Infrastructure;
using System;
using System.Collections.Generic;
using System.Web;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;

namespace TelmeZo
{
    public class AnalyticsUrlAppender : IAnalyticsUrlAppender
    {
        public string AppendAnalyticsInformationToQueryString(string url)
        {
            // Starts as the input, so a null, blank or relative URL, or any failure, returns the
            // input unchanged.
            var urlWithUpdatedParameters = url;

            try
            {
                if (!string.IsNullOrWhiteSpace(url) && Uri.TryCreate(url, UriKind.Absolute, out Uri newUri))
                {
                    var parameters = HttpUtility.ParseQueryString(newUri.Query ?? string.Empty);

                    // Setting through the indexer replaces an existing value rather than adding a
                    // second key with the same name.
                    parameters["ngaid"] = Analytics.GAClientId;
                    // When there are no cookies the value is empty, but the key is still written.
                    parameters["rpid"] = IoCContainer.Current.Resolve<IClientSession>().AppCookies?.RPId ?? string.Empty;

                    var uriBuilder = new UriBuilder(newUri)
                    {
                        Query = parameters.ToString(),
                    };

                    // The rebuilt string is parsed again, and if that parse fails the original URL
                    // is kept.
                    if (Uri.TryCreate(uriBuilder.ToString(), UriKind.Absolute, out Uri updatedUri))
                    {
                        urlWithUpdatedParameters = updatedUri.AbsoluteUri;
                    }
                }

            }
            catch (Exception ex)
            {
                AppCenterLoggingHelper.Instance.TrackError(ex, new Dictionary<string, string>() { { nameof(url), url } });
            }

            return urlWithUpdatedParameters;
        }
        public bool ShouldAppendAnalyticsInformationToQueryString(string url)
        {
            var result = false;

            try
            {
                if (!string.IsNullOrWhiteSpace(url) && Uri.TryCreate(url, UriKind.Absolute, out Uri newUri))
                {
                    var parameters = HttpUtility.ParseQueryString(newUri.Query ?? string.Empty);

                    // True only when both keys are blank, so a query such as "?ngaid=1" gives
                    // false.
                    result = string.IsNullOrWhiteSpace(parameters["ngaid"]) && string.IsNullOrWhiteSpace(parameters["rpid"]);
                }
            }
            catch (Exception ex)
            {
                AppCenterLoggingHelper.Instance.TrackError(ex, new Dictionary<string, string>() { { nameof(url), url } });
            }

            return result;
        }
    }
}
