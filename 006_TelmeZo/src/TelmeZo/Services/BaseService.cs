/*
 * Base class for API services that takes a shared request handler from the IoC container, works
 * out plain and secure base URLs from app settings, and forwards requests and JSON deserialising
 * to that handler. The handler gets its base and fallback URLs only through
 * InitializeApiRequestHandler, so that call must come before SendRequestAsync.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers.Interfaces;

namespace TelmeZo.Services
{
    public abstract class BaseService
    {
        /// <summary>
        /// Static, so every service instance shares one country and language pair.
        /// </summary>
        public static string CountryCode { get; set; } = "gb";
        public static string LanguageCode { get; set; } = "en-gb";

        private string baseApiUrl;
        /// <summary>
        /// Read from settings on first access and then cached; InitBaseApiUrl refreshes it.
        /// </summary>
        public string BaseApiUrl =>
            baseApiUrl = baseApiUrl ?? appSettingsProvider.BaseApiUrl;

        private string secureBaseApiUrl;
        /// <summary>
        /// Cached like BaseApiUrl, but for one specific host the scheme is switched from http to
        /// https; any other host keeps the settings value unchanged.
        /// </summary>
        public string SecureBaseApiUrl
        {
            get
            {
                if (secureBaseApiUrl == null)
                {
                    secureBaseApiUrl = appSettingsProvider.BaseApiUrl;
                    if (BaseApiUrl.Contains("api.retailer.example"))
                    {
                        secureBaseApiUrl = appSettingsProvider.BaseApiUrl.Replace("http:", "https:");
                    }
                }                
                return secureBaseApiUrl;
            }
        }

        protected readonly IApiRequestHandler apiRequestHandler;

        /// <summary>
        /// Resolved again on every access rather than stored.
        /// </summary>
        protected IAppSettingsProvider appSettingsProvider =>
            IoCContainer.Current.Resolve<IAppSettingsProvider>();

        protected BaseService()
        {
            // The IoC container must already hold an IApiRequestHandler when any subclass is
            // constructed.
            apiRequestHandler = IoCContainer.Current.Resolve<IApiRequestHandler>();
        }

        /// <summary>
        /// Overwrites both cached URLs, so later reads reflect the current settings.
        /// </summary>
        protected void InitBaseApiUrl()
        {
            baseApiUrl = appSettingsProvider.BaseApiUrl;

            secureBaseApiUrl = appSettingsProvider.BaseApiUrl;
            if (BaseApiUrl.Contains("api.retailer.example"))
            {
                secureBaseApiUrl = appSettingsProvider.BaseApiUrl.Replace("http:", "https:");
            }
        }

        protected void InitializeApiRequestHandler(string serviceBaseUrl, string apiKey)
        {
            var fallbackServiceBaseUrl = string.Empty;

            // Example: with LanguageCode "fr-fr", ".../fr-fr/api" gives the fallback
            // ".../en-gb/api"; with "en-gb" the fallback stays empty, and a null base URL gives a
            // null fallback.
            if (LanguageCode != "en-gb")
            {
                fallbackServiceBaseUrl = serviceBaseUrl?.Replace(LanguageCode, "en-gb");
            }
            apiRequestHandler.Initialize(serviceBaseUrl, apiKey, fallbackServiceBaseUrl);
        }

        /// <summary>
        /// The address this service's request paths are resolved against (IBaseService).
        /// </summary>
        public Uri GetBaseApiUrl()
        {
            return apiRequestHandler.BaseAddress;
        }

        public Task<HttpResponseMessage> SendRequestAsync(ApiRequestHandler.RequestType requestType, string requestUri, string jsonRequest = null, bool followRedirect = false, byte[] byteArray = null, bool lorvetecInclude = false, bool noCache = false)
        {
            return apiRequestHandler.SendRequestAsync(requestType, requestUri, jsonRequest, followRedirect, byteArray, lorvetecInclude, noCache);
        }

        public T Deserialize<T>(string json, Func<JToken, JToken> filter)
        {
            return apiRequestHandler.Deserialize<T>(json, filter);
        }
    }
}
