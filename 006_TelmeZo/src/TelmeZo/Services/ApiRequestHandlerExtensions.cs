using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http.Headers;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using Akavache;
using Newtonsoft.Json.Linq;
using TelmeZo.Services.Interfaces;

namespace TelmeZo.Services
{
    /// <summary>
    /// The request forms the services call with named arguments: transform (the part of the JSON
    /// to read), postAction (called with the response headers of a redirect), url / requestData,
    /// cacheFor / enableCache (keep a GET answer on the device) and withSessionData (bring the
    /// session cookies up to date before the request is sent, as BuildPreProcessTasks does).
    /// </summary>
    public static class ApiRequestHandlerExtensions
    {
        public static Task<T> GetAsync<T>(this IApiRequestHandler handler, string requestUri, Func<JToken, JToken> transform = null, TimeSpan? cacheFor = null, bool enableCache = false, bool withSessionData = false)
            where T : class
        {
            var preProcessTasks = SessionDataTasks(handler, null, withSessionData);

            if (!enableCache)
            {
                return handler.GetAsync<T>(requestUri, transform, null, false, preProcessTasks);
            }

            // Kept under the request address; with no cacheFor the entry does not expire.
            DateTimeOffset? expiration = cacheFor.HasValue ? DateTimeOffset.Now + cacheFor.Value : (DateTimeOffset?)null;
            return BlobCache.LocalMachine.GetOrFetchObject(requestUri, () => handler.GetAsync<T>(requestUri, transform, null, false, preProcessTasks), expiration).ToTask();
        }

        public static Task<T> DeleteAsync<T>(this IApiRequestHandler handler, string requestUri, Func<JToken, JToken> transform = null, bool withSessionData = false)
        {
            return handler.DeleteAsync<T>(requestUri, transform, null, SessionDataTasks(handler, null, withSessionData));
        }

        public static Task<T> PutAsync<T>(this IApiRequestHandler handler, string requestUri, Func<JToken, JToken> transform = null, bool withSessionData = false)
        {
            return handler.PutAsync<T>(requestUri, transform, null, SessionDataTasks(handler, null, withSessionData));
        }

        public static Task<T> PostAsync<T, K>(this IApiRequestHandler handler, string url, K requestData, Func<JToken, JToken> transform = null, Action<HttpResponseHeaders, HttpStatusCode> postAction = null, List<Task> preProcessTasks = null, bool withSessionData = false)
        {
            return handler.PostAsync<T, K>(url, requestData, transform, postAction, SessionDataTasks(handler, preProcessTasks, withSessionData));
        }

        /// <summary>
        /// The given tasks; with withSessionData and none given, the cookie update that
        /// BuildPreProcessTasks starts.
        /// </summary>
        private static List<Task> SessionDataTasks(IApiRequestHandler handler, List<Task> preProcessTasks, bool withSessionData)
        {
            if (withSessionData && preProcessTasks == null)
            {
                return handler.BuildPreProcessTasks(null);
            }

            return preProcessTasks;
        }
    }
}
