/*
 * Sorts HTTP status codes for image requests into success, redirect, client-error and server-error
 * bands, and reports failed image loads. LogError uses GenerateErrorCode to build a message, then
 * records it three ways: through a new logging helper, through the injected logging provider and
 * as an analytics event. GetStatusCodeFromUrlAsync can supply the status passed to LogError.
 */
using System.Net.Http;
using System.Threading.Tasks;
using TelmeZo.Infrastructure;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;

namespace TelmeZo.Helpers
{
    public class ImageServiceFailureHelper : IImageServiceFailureProvider
    {
        private readonly IAppCenterLoggingProvider _appCenterLoggingProvider;

        public ImageServiceFailureHelper(IAppCenterLoggingProvider appCenterLoggingProvider)
        {
            _appCenterLoggingProvider = appCenterLoggingProvider;
        }

        public bool IsSuccessful(int httpStatus)
        {
            return httpStatus >= 200 && httpStatus < 300;
        }

        public bool IsRedirect(int httpStatus)
        {
            return httpStatus >= 300 && httpStatus < 400;
        }

        public bool IsClientError(int httpStatus)
        {
            return httpStatus >= 400 && httpStatus < 500;
        }

        public bool IsServerError(int httpStatus)
        {
            return httpStatus >= 500 && httpStatus < 600;
        }

        public bool LogError(string imageUrl, int httpStatus)
        {
            // Any status outside 200–299 counts as a failure, including the 0 returned for an
            // empty URL. An empty imageUrl skips logging and returns false.
            if (!IsSuccessful(httpStatus) && !imageUrl.IsNullOrEmpty())
            {
                string errorMessage = GenerateErrorCode(httpStatus);
                IAnalyticsService analytics = IoCContainer.Current.Resolve<IAnalyticsService>();

                AppCenterLoggingHelper appCenterLoggingHelper = new AppCenterLoggingHelper();
                appCenterLoggingHelper?.Error(errorMessage, imageUrl);
                _appCenterLoggingProvider.TrackEvent("Image Service", imageUrl, null, errorMessage, "Error Message : ", imageUrl);
                analytics.SendEventToFirebase("app_error", "error_image_type", imageUrl);

                return true;
            }

            return false;
        }

        public string GenerateErrorCode(int httpStatus)
        {
            // The arms are tested in order. Values below 200, or 600 and above, match no band: 0
            // gives "Image Service Unknown Error (0)", while 404 gives "Image Service Client
            // Error".
            var message = httpStatus switch
            {
                _ when IsSuccessful(httpStatus) => "Image Service Success",
                _ when IsRedirect(httpStatus) => "Image Service Redirect",
                _ when IsClientError(httpStatus) => "Image Service Client Error",
                _ when IsServerError(httpStatus) => "Image Service Server Error",
                _ => $"Image Service Unknown Error ({httpStatus})"
            };

            return message;
        }

        public async Task<int> GetStatusCodeFromUrlAsync(HttpClient httpClient, string url)
        {
            var statusCode = 0;

            // Returns 0 when the URL is empty or no response comes back. Exceptions from GetAsync
            // are not caught here.
            if (!url.IsNullOrEmpty())
            {
                HttpResponseMessage imageResponse = await httpClient.GetAsync(url);

                if (imageResponse != null)
                {
                    statusCode = (int) imageResponse.StatusCode;
                }
            }

            return statusCode;
        }
    }
}
