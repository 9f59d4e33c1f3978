using System.Threading.Tasks;
using System.Net.Http;
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Linq;
using System.Net.NetworkInformation;
using TelmeZo.Extensions;

namespace TelmeZo.Services.Interfaces
{
    /// <summary>
    /// This interface sends HTTP requests and deserialises JSON responses, optionally reduced by a
    /// JToken filter.
    /// </summary>
    public interface IApiRequestHandler
    {
        Uri BaseAddress { get; }

        /// <summary>
        /// altServiceBaseUrl is a second base URL, taken separately from serviceBaseUrl.
        /// </summary>
        void Initialize(string serviceBaseUrl, string apiKey, string altServiceBaseUrl);

        /// <summary>
        /// When no list is passed, tasks defaults to null.
        /// </summary>
        List<Task> BuildPreProcessTasks(List<Task> tasks = null);

        string AddQueryStringParameter(string requestUri, string queryParameter, string queryValue);

        /// <summary>
        /// T must be a reference type. Only GetAsync exposes followRedirect, and it defaults to
        /// false.
        /// </summary>
        Task<T> GetAsync<T>(string requestUri, Func<JToken, JToken> filter = null, Action<HttpResponseHeaders, HttpStatusCode> requireHeadersAction = null, bool followRedirect = false, List<Task> preProcessTasks = null, bool lorvetecInclude = false)
            where T : class;

        Task<T> DeleteAsync<T>(string requestUri, Func<JToken, JToken> filter = null, Action<HttpResponseHeaders, HttpStatusCode> requireHeadersAction = null, List<Task> preProcessTasks = null, bool lorvetecInclude = false);

        Task<T> PostAsync<T>(string requestUri, Func<JToken, JToken> filter = null, Action<HttpResponseHeaders, HttpStatusCode> requireHeadersAction = null, List<Task> preProcessTasks = null, bool lorvetecInclude = false);

        /// <summary>
        /// A byte[] argument binds to this overload rather than to PostAsync&lt;T, K&gt;, because
        /// overload resolution prefers the non-generic parameter.
        /// </summary>
        Task<T> PostAsync<T>(string requestUri, byte[] obj, Func<JToken, JToken> filter = null, Action<HttpResponseHeaders, HttpStatusCode> requireHeadersAction = null, List<Task> preProcessTasks = null, bool lorvetecInclude = false);

        /// <summary>
        /// K is inferred from obj; a byte[] argument goes to the byte[] overload instead.
        /// </summary>
        Task<T> PostAsync<T, K>(string requestUri, K obj, Func<JToken, JToken> filter = null, Action<HttpResponseHeaders, HttpStatusCode> requireHeadersAction = null, List<Task> preProcessTasks = null, bool lorvetecInclude = false);

        Task<T> PutAsync<T>(string requestUri, Func<JToken, JToken> filter = null, Action<HttpResponseHeaders, HttpStatusCode> requireHeadersAction = null, List<Task> preProcessTasks = null, bool lorvetecInclude = false);

        /// <summary>
        /// This is the body-carrying form of PutAsync; the other overload sends no object.
        /// </summary>
        Task<T> PutAsync<T, K>(string requestUri, K obj, Func<JToken, JToken> filter = null, Action<HttpResponseHeaders, HttpStatusCode> requireHeadersAction = null, List<Task> preProcessTasks = null, bool lorvetecInclude = false);

        /// <summary>
        /// Takes a request URI and Json encodable object and sends a corresponding HTTP request.
        /// <example>
        /// SendRequestAsync(ApiRequestHandler.RequestType.Get, "/customer")
        /// </example>
        /// </summary>
        /// <param name="requestUri">Request URI.</param>
        /// <param name="jsonRequest">Json request as a String.</param>
        /// <param name="followRedirect">If true, redirects are automatically followed (the default is false)</param>
        /// <param name="lorvetecInclude">If true, add headers to lorvetec on Monetate requests.</param>
        /// <returns>An asynchronous task containing the response as an HttpResponseMessage object.</returns>
        Task<HttpResponseMessage> SendRequestAsync(ApiRequestHandler.RequestType requestType, string requestUri, string jsonRequest = null, bool followRedirect = false, byte[] byteArray = null, bool lorvetecInclude = false, bool noCache = false, bool useAltClient = false);

        /// <summary>
        /// Deserialize a key from the JSON then map the properties. THIS IS LIMITATION ON THE API THAT DOES SUPPORT 2 LEVEL DESERIALISATION 
        /// WHICH IS REQUIRED FOR EXAMPLE FOR THE SEARCH REQUEST. ONLY ONE LEVEL IS SUPPORTED.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        T Deserialize<T>(string json, Func<JToken, JToken> filter);
    }
}
