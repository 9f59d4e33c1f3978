/*
 * Sends DELETE, GET, PATCH, PUT and POST requests through a primary HTTP client and an optional
 * fallback client, and turns JSON responses into typed objects. Initialize must run first: it
 * creates both clients and sets their default headers. The typed verb helpers all go through the
 * private SendAsync. SendAsync awaits any pre-process tasks, sends through SendRequestAsync, and
 * retries on the fallback client when the primary gives no response, 404, 500 or 403.
 * SendRequestAsync cleans up the URI, can switch it to HTTPS, attaches the body and headers, and
 * turns cancellation into a status 424 response, which SendAsync retries once. Success bodies are
 * parsed by Deserialize, with an optional token filter.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared;
using System.Net.Http.Headers;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Services.Interfaces;

namespace TelmeZo.Services
{
    public class ApiRequestHandler : IApiRequestHandler
    {
        #region PrivateVariables
        /// <summary>
        /// Header name used to send cyfMonitorWrapper.SensorData when a caller sets
        /// lorvetecInclude.
        /// </summary>
        private const string LorvetecSensorDataHeaderId = "X-acf-sensor-data";
        /// <summary>
        /// Stays null until Initialize runs, so BaseAddress and every send need Initialize to have
        /// been called first.
        /// </summary>
        private IHttpClientWrapper client;
        /// <summary>
        /// Created only when Initialize gets a non-empty alternative base URL; while null,
        /// SendAsync skips the fallback attempt.
        /// </summary>
        private IHttpClientWrapper altClient;
        private readonly ClientSession clientSession;
        private readonly IHttpClientFactory httpClientFactory;
        private readonly ICyfMonitorWrapper cyfMonitorWrapper;
        #endregion

        #region PublicProperties

        /// <summary>
        /// Gives the primary client's address only; SendRequestAsync may have switched it to https
        /// when ForceSecureApiCalls is set.
        /// </summary>
        public Uri BaseAddress => client.BaseAddress;

        #endregion PublicProperties

        #region Constructors

        public ApiRequestHandler()
        {
            // The cast needs the registered IClientSession to be the concrete ClientSession; any
            // other implementation throws InvalidCastException here.
            clientSession = (ClientSession) IoCContainer.Current.Resolve<IClientSession>();
            httpClientFactory = IoCContainer.Current.Resolve<IHttpClientFactory>();
            cyfMonitorWrapper = IoCContainer.Current.Resolve<ICyfMonitorWrapper>();
        }

        #endregion Constructors

        #region PublicMethods

        /// <summary>
        /// Each call builds new clients, so the default headers are added again at the end. With an
        /// empty serviceBaseUrl the primary client has no base address, so callers must pass
        /// absolute URIs.
        /// </summary>
        public void Initialize(string serviceBaseUrl, string apiKey, string altServiceBaseUrl)
        {
            client = httpClientFactory.CreateHttpClient();
            if (!string.IsNullOrEmpty(serviceBaseUrl))
            {
                client.BaseAddress = new Uri(serviceBaseUrl);
            }

            // Cleared so that a second Initialize without an alternative URL drops a fallback
            // client made by an earlier call.
            altClient = null;
            if (!string.IsNullOrEmpty(altServiceBaseUrl))
            {
                altClient = httpClientFactory.CreateHttpClient();
                altClient.BaseAddress = new Uri(altServiceBaseUrl);
            }

            // Runs after both clients are set, because it adds headers to altClient only when that
            // client is non-null.
            AddDefaultRequestHeaders(apiKey);
        }

        /// <summary>
        /// Deserialize the response - possibility of returning NULL
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <param name="filter">Function that returns the part of the json that should be used for deserialization</param>
        /// <returns></returns>
        public T Deserialize<T>(string json, Func<JToken, JToken> filter)
        {
            if (string.IsNullOrEmpty(json))
            {
                return default;
            }

            // JToken.Parse throws on malformed JSON; SendAsync catches this and returns its
            // fallback result.
            var o = JToken.Parse(json);
            // A null filter, or a filter that returns null, deserialises the whole document. For
            // example, with filter t => t["data"], the body {"data":{...}} maps only the inner
            // object, while an object without "data" gives null and falls back to the root.
            var token = filter?.Invoke(o);
            if (token == null)
            {
                token = o;
            }

            o = token;
            return o.ToObject<T>();
        }

        #region DeleteMethods

        public Task<T> DeleteAsync<T>(string requestUri, Func<JToken, JToken> filter = null, Action<HttpResponseHeaders, HttpStatusCode> requireHeadersAction = null, List<Task> preProcessTasks = null, bool lorvetecInclude = false)
        {
            // DELETE carries no body: only the URI, filter, header callback, pre-process tasks and
            // sensor flag are passed on.
            return SendAsync<T>(RequestType.Delete, requestUri, filter, requireHeadersAction, preProcessTasks: preProcessTasks, lorvetecInclude: lorvetecInclude);
        }

        #endregion DeleteMethods

        #region GetMethods

        public async Task<T> GetAsync<T>(string requestUri, Func<JToken, JToken> filter = null, Action<HttpResponseHeaders, HttpStatusCode> requireHeadersAction = null, bool followRedirect = false, List<Task> preProcessTasks = null, bool lorvetecInclude = false) where T : class
        {
            // GET is the only typed helper that exposes followRedirect; all the others pass false.
            return await SendAsync<T>(RequestType.Get, requestUri, filter, requireHeadersAction, null, followRedirect, null, preProcessTasks, lorvetecInclude).ConfigureAwait(false);
        }

        #endregion GetMethods

        #region PatchMethods

        public Task<T> PatchAsync<T>(string requestUri, Func<JToken, JToken> filter = null, Action<HttpResponseHeaders, HttpStatusCode> requireHeadersAction = null, bool lorvetecInclude = false)
        {
            // Sends PATCH with null content, so no Content-Type or sensor content header goes out.
            return SendAsync<T>(RequestType.Patch, requestUri, filter, requireHeadersAction, null, false, null, null, lorvetecInclude);
        }

        public Task<T> PatchAsync<T, K>(string requestUri, K obj, Func<JToken, JToken> filter = null, Action<HttpResponseHeaders, HttpStatusCode> requireHeadersAction = null, bool lorvetecInclude = false)
        {
            // A default-valued obj sends no body at all instead of serialising it. That means null
            // for reference types, but also 0 for an int or false for a bool, so a PATCH of 0 goes
            // out empty.
            string jsonRequest =
                EqualityComparer<K>.Default.Equals(obj, default(K)) ? null : JsonConvert.SerializeObject(obj);
            return SendAsync<T>(RequestType.Patch, requestUri, filter, requireHeadersAction, jsonRequest, false, null, null, lorvetecInclude);
        }

        #endregion PatchMethods

        #region PutMethods

        public Task<T> PutAsync<T>(string requestUri, Func<JToken, JToken> filter = null, Action<HttpResponseHeaders, HttpStatusCode> requireHeadersAction = null, List<Task> preProcessTasks = null, bool lorvetecInclude = false)
        {
            return SendAsync<T>(RequestType.Put, requestUri, filter, requireHeadersAction, null, false, null, preProcessTasks, lorvetecInclude);
        }

        public Task<T> PutAsync<T, K>(string requestUri, K obj, Func<JToken, JToken> filter = null, Action<HttpResponseHeaders, HttpStatusCode> requireHeadersAction = null, List<Task> preProcessTasks = null, bool lorvetecInclude = false)
        {
            string jsonRequest =
                EqualityComparer<K>.Default.Equals(obj, default(K)) ? null : JsonConvert.SerializeObject(obj);
            return SendAsync<T>(RequestType.Put, requestUri, filter, requireHeadersAction, jsonRequest, false, null, preProcessTasks, lorvetecInclude);
        }

        #endregion PutMethods

        #region PostMethods

        public Task<T> PostAsync<T>(string requestUri, Func<JToken, JToken> filter = null, Action<HttpResponseHeaders, HttpStatusCode> requireHeadersAction = null, List<Task> preProcessTasks = null, bool lorvetecInclude = false)
        {
            return SendAsync<T>(RequestType.Post, requestUri, filter, requireHeadersAction, null, false, null, preProcessTasks, lorvetecInclude);
        }

        /// <summary>
        /// The bytes go as ByteArrayContent, and no content type is set for them here.
        /// </summary>
        public Task<T> PostAsync<T>(string requestUri, byte[] obj, Func<JToken, JToken> filter = null, Action<HttpResponseHeaders, HttpStatusCode> requireHeadersAction = null, List<Task> preProcessTasks = null, bool lorvetecInclude = false)
        {
            return SendAsync<T>(RequestType.Post, requestUri, filter, requireHeadersAction, null, false, obj, preProcessTasks, lorvetecInclude);
        }

        public Task<T> PostAsync<T, K>(string requestUri, K obj, Func<JToken, JToken> filter = null, Action<HttpResponseHeaders, HttpStatusCode> requireHeadersAction = null, List<Task> preProcessTasks = null, bool lorvetecInclude = false)
        {
            string jsonRequest =
                EqualityComparer<K>.Default.Equals(obj, default(K)) ? null : JsonConvert.SerializeObject(obj);
            return SendAsync<T>(RequestType.Post, requestUri, filter, requireHeadersAction, jsonRequest, false, null, preProcessTasks, lorvetecInclude);
        }
        #endregion PostMethods

        /// <summary>
        /// Returns the raw response. A TaskCanceledException while awaiting gives a made-up 424
        /// response, and any other exception while awaiting gives null. Exceptions thrown before
        /// the try, such as a null requestUri, go to the caller.
        /// </summary>
        public async Task<HttpResponseMessage> SendRequestAsync(
            RequestType requestType,
            string requestUri,
            string jsonRequest = null,
            bool followRedirect = false,
            byte[] byteArray = null,
            bool lorvetecInclude = false,
            bool noCache = false,
            bool useAltClient = false)
        {
            HttpResponseMessage responseMessage;
            IHttpClientWrapper httpClientWrapper;
            if (useAltClient)
            {
                httpClientWrapper = altClient;
            }
            else
            {
                httpClientWrapper = client;
            }

            // Drops the fragment, e.g. "items/5#top" becomes "items/5".
            if (requestUri.Contains("#"))
            {
                requestUri = requestUri.Substring(0, requestUri.IndexOf('#'));
            }

            // Lowercases the whole URI, query values included, so case-sensitive parameter values
            // reach the server in lowercase.
            requestUri = requestUri.ToLower(); //re-set the request URI and lowercase it to maximise cache hits
            
            
            if (clientSession.ApplicationSettingsProvider.ForceSecureApiCalls && requestUri.Contains("http://"))
            {
                requestUri = requestUri.Replace("http://", "https://");
            }
            else if (clientSession.ApplicationSettingsProvider.ForceSecureApiCalls  && !requestUri.Contains("https://"))
            {
                //Check base address as the request url may be relative
                if (httpClientWrapper?.BaseAddress?.Scheme == "http")
                {
                    httpClientWrapper.BaseAddress =
                        new Uri(httpClientWrapper.BaseAddress.ToString().Replace("http://", "https://"));
                }
            }

            // When both jsonRequest and byteArray are given, the byte content replaces the JSON.
            // When neither is given, PATCH, PUT and POST send null content.
            HttpContent content = null;
            if (jsonRequest != null)
            {
                content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");
            }
            if(byteArray != null)
                content = new ByteArrayContent(byteArray);

            // Only awaiting the task is inside the try, so an exception thrown while starting the
            // request goes to the caller instead of becoming null or 424.
            Task<HttpResponseMessage> task;
            HttpRequestMessage requestMessage = null;
            switch (requestType)
            {
                case RequestType.Delete:
                    requestMessage = new HttpRequestMessage(HttpMethod.Delete, requestUri);
                    // DELETE and GET carry the sensor data as a request header; the body verbs put
                    // it on the content headers instead.
                    if (lorvetecInclude)
                        AddLorvetecSensorData(requestMessage);
                    task = httpClientWrapper.SendAsync(requestMessage);
                    break;

                case RequestType.Get:
                    requestMessage = new HttpRequestMessage(HttpMethod.Get, requestUri);
                    // noCache applies only to GET, and none of the typed helpers set it, so only
                    // direct callers of SendRequestAsync can use it.
                    if (noCache)
                        AddNoCacheHeader(requestMessage);
                    if (lorvetecInclude)
                        AddLorvetecSensorData(requestMessage);
                    task = httpClientWrapper.SendAsync(requestMessage);
                    break;


                case RequestType.Patch:
                    // With null content the null-conditional in AddLorvetecSensorData adds
                    // nothing, so a body-less PATCH, PUT or POST sends no sensor data.
                    if (lorvetecInclude)
                        AddLorvetecSensorData(content);
                    task = httpClientWrapper.PatchAsync(requestUri, content);
                    break;

                case RequestType.Put:
                    if (lorvetecInclude)
                        AddLorvetecSensorData(content);
                    task = httpClientWrapper.PutAsync(requestUri, content);
                    break;

                case RequestType.Post:
                    if (lorvetecInclude)
                        AddLorvetecSensorData(content);
                    task = httpClientWrapper.PostAsync(requestUri, content);
                    break;

                default:
                    // Reached only for a RequestType value outside the five named members, e.g. an
                    // integer cast.
                    throw new Exception("Not a valid request type");
            }

            try
            {
                var response = await task.ConfigureAwait(false);
                // Only 301 is followed here. The recursive call passes just the verb and the
                // Location, so the body, bytes, sensor data, noCache and useAltClient are dropped,
                // and the primary client is used.
                if ((int)response.StatusCode == 301 && followRedirect)
                {
                    string newLocation = response.Headers.Location.ToString();
                    return await SendRequestAsync(requestType, newLocation);
                }

                responseMessage = response;
            }
            catch (Exception e)
            {
                // HttpClient also raises TaskCanceledException on a timeout, so a timed-out
                // request becomes status 424 as well.
                if (e is TaskCanceledException)
                {
                    Crashes.TrackError(e);
                    return new HttpResponseMessage() {StatusCode = (HttpStatusCode) 424};
                }

                Crashes.TrackError(e);
                return null;
            }

            return responseMessage;
        }

        private void AddNoCacheHeader(HttpRequestMessage requestMessage)
        {
            requestMessage.Headers.Add("Cache-Control", "no-cache");
            requestMessage.Headers.Add("Pragma", "no-cache");
        }

        /// <summary>
        /// Returns default(T), or a failure-marked instance when T implements IRequestErrorTracker,
        /// unless a success response deserialises. Parse errors are tracked and swallowed here,
        /// never thrown to the caller.
        /// </summary>
        private async Task<T> SendAsync<T>(RequestType requestType, string requestUri, Func<JToken, JToken> filter, Action<HttpResponseHeaders, HttpStatusCode> requireHeadersAction, string jsonRequest = null, bool followRedirect = false, byte[] byteArray = null, List<Task> preProcessTasks = null, bool lorvetecInclude = false)
        {
            if (preProcessTasks != null)
            {
                // Every task finishes before the request is sent. Awaited rather than blocked on,
                // so a caller on the UI thread does not hang on a cookie update that needs it.
                await Task.WhenAll(preProcessTasks).ConfigureAwait(false);
            }

            T result = default;
           
            var httpResponseMessage = await SendRequestAsync(requestType, requestUri, jsonRequest, followRedirect, byteArray, lorvetecInclude).ConfigureAwait(false);
            HttpResponseMessage useAltClientResponseMessage = null;
            // No response, 404, 500 and 403 are the only outcomes that trigger the fallback client
            // and the failure marking.
            if (httpResponseMessage == null || httpResponseMessage.StatusCode == HttpStatusCode.NotFound || httpResponseMessage.StatusCode == HttpStatusCode.InternalServerError || httpResponseMessage.StatusCode == HttpStatusCode.Forbidden)
            {
                if (altClient != null)
                {
                    // The language code is used as plain text in the replace, so a code that also
                    // appears elsewhere in the URI is replaced there too. With no session, country
                    // or language the code is taken as "en-gb", leaving the URI as it is.
                    useAltClientResponseMessage = await SendRequestAsync(requestType,
                        requestUri.Replace(ClientSession.Current?.Country?.SelectedLanguage?.LanguageCode ?? "en-gb", "en-gb"), jsonRequest,
                        followRedirect, byteArray, lorvetecInclude, false, true);
                }

                // Needs T to have a public parameterless constructor. If the fallback then
                // succeeds, this marked instance is replaced by the deserialised one, but it is
                // kept if deserialisation throws.
                if(typeof(IRequestErrorTracker).IsAssignableFrom(typeof(T)))
                {
                    result = Activator.CreateInstance<T>();
                    (result as IRequestErrorTracker)?.SetFailedRequest();
                }
            }

            // The fallback response is used only when it exists and is itself not null, 404, 500
            // or 403; otherwise the default or marked result is returned.
            if(httpResponseMessage          == null ||
               httpResponseMessage.StatusCode == HttpStatusCode.NotFound      ||
               httpResponseMessage.StatusCode == HttpStatusCode.InternalServerError ||
               httpResponseMessage.StatusCode == HttpStatusCode.Forbidden)
            {
                if (useAltClientResponseMessage == null 
                    || useAltClientResponseMessage.StatusCode == HttpStatusCode.NotFound 
                    || useAltClientResponseMessage.StatusCode == HttpStatusCode.InternalServerError
                    || useAltClientResponseMessage.StatusCode == HttpStatusCode.Forbidden)
                {
                    return result;
                }

                httpResponseMessage = useAltClientResponseMessage;
            }


            // This runs after the fallback choice, so a 424 from the fallback is retried on the
            // primary client. The retry happens once: a second 424 is not a success status, so
            // result is returned.
            if ((int)httpResponseMessage.StatusCode == 424)
            {
                httpResponseMessage = await SendRequestAsync(requestType, requestUri, jsonRequest, followRedirect, byteArray, lorvetecInclude).ConfigureAwait(false);
                if (httpResponseMessage == null)
                {
                    return result;
                }
            }

            // HttpStatusCode.Redirect is 302 and Moved is 301, so the callback runs only for those
            // two codes. A 301 gets here only when it was not followed.
            if ((int)httpResponseMessage.StatusCode == 302 ||
                 (int)httpResponseMessage.StatusCode == (int)HttpStatusCode.Redirect ||
                 (int)httpResponseMessage.StatusCode == (int)HttpStatusCode.Moved)
            {
                requireHeadersAction?.Invoke(httpResponseMessage.Headers, httpResponseMessage.StatusCode);
            }

            // Other non-success codes, such as 400 or 401, return result without reading the body.
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                // An empty body makes Deserialize return default, which can replace a
                // failure-marked instance with null after a fallback.
                var response = await httpResponseMessage.Content.ReadAsStringAsync().ConfigureAwait(false) ??
                                string.Empty;
                try
                {
                    result = Deserialize<T>(response, filter);
                }
                catch (Exception e)
                {
                    Crashes.TrackError(e);
                }
                return result;
            }

            return result;
        }

        /// <summary>
        /// Appends the pair as given, without URL encoding, and returns requestUri unchanged if any
        /// argument is blank. For ("items", "page", "2") it gives "items?page=2", and for
        /// "items?a=1&amp;" it gives "items?a=1&amp;page=2".
        /// </summary>
        public string AddQueryStringParameter(string requestUri, string queryParameter, string queryValue)
        {
            if (!string.IsNullOrWhiteSpace(requestUri) && !string.IsNullOrWhiteSpace(queryParameter) && !string.IsNullOrWhiteSpace(queryValue))
            {
                var index = requestUri.IndexOf('?');
                var append = $"{queryParameter}={queryValue}";
                if (index >= 0)
                {
                    // The duplicate check is a case-insensitive substring search in the query
                    // part, so "items?page=20" already contains "page=2" and is returned
                    // unchanged.
                    if (requestUri.Remove(0, index + 1).IndexOf(append, StringComparison.InvariantCultureIgnoreCase) == -1)
                    {
                        requestUri = requestUri.EndsWith("&", StringComparison.InvariantCultureIgnoreCase)
                            ? requestUri + append
                            : requestUri + "&" + append;
                    }
                }
                else
                {
                    requestUri = requestUri + "?" + append;
                }
            }
            return requestUri;
        }

        /// <summary>
        /// Both clients get the same four headers. DeviceDetail.Current and its Client must be set,
        /// and the device detail is sent as a serialised JSON string.
        /// </summary>
        public void AddDefaultRequestHeaders(string apiKey)
        {
            client.AddDefaultRequestHeader("X-NXAPIKey", apiKey);
            client.AddDefaultRequestHeader("X-DeviceDetail", JsonConvert.SerializeObject(DeviceDetail.Current));
            client.AddDefaultRequestHeader("X-NXAPIConsumer", DeviceDetail.Current.Client.ApiConsumer);
            client.AddDefaultRequestHeader("X-NXAPIConsumerVersion", DeviceDetail.Current.Client.ApiConsumerVersion);
            if (altClient != null)
            {
                altClient.AddDefaultRequestHeader("X-NXAPIKey", apiKey);
                altClient.AddDefaultRequestHeader("X-DeviceDetail", JsonConvert.SerializeObject(DeviceDetail.Current));
                altClient.AddDefaultRequestHeader("X-NXAPIConsumer", DeviceDetail.Current.Client.ApiConsumer);
                altClient.AddDefaultRequestHeader("X-NXAPIConsumerVersion", DeviceDetail.Current.Client.ApiConsumerVersion);
            }
        }

        public List<Task> BuildPreProcessTasks(List<Task> tasks = null)
        {
            // Callers pass this list to the verb helpers as preProcessTasks, and SendAsync waits
            // for all of them before sending.
            List<Task> newTaskList = new List<Task>();

            //Always add the update cookies to the preprocess so we always pause until it is returned
            newTaskList.Add(Task.Factory.StartNew(async () => { await clientSession.UpdateApplicationCookies(useGeolocator: false); } ).Unwrap());
            
            // The caller's tasks are added after the cookie update, which has already started, so
            // the update runs even if those tasks fail.
            if (tasks != null)
            {
                newTaskList.AddRange(tasks);
            }

            return newTaskList;
        }
        
        /// <summary>
        /// Unlike the content overload below, this adds the value even when it is null or empty,
        /// and it does not catch exceptions.
        /// </summary>
        private void AddLorvetecSensorData(HttpRequestMessage requestMessage)
        {
            requestMessage.Headers.Add(LorvetecSensorDataHeaderId, cyfMonitorWrapper.SensorData);
        }
        
        /// <summary>
        /// Exceptions from reading the sensor data or adding the header are swallowed, so the
        /// request still goes out without the header.
        /// </summary>
        private void AddLorvetecSensorData(HttpContent content)
        {
            try
            {
                var sensorData = cyfMonitorWrapper.SensorData;
                if (!string.IsNullOrEmpty(sensorData))
                {
                    content?.Headers?.Add(LorvetecSensorDataHeaderId, sensorData);
                }
            }
            catch (Exception)
            {
                //ignore
            }
        }
        

        #endregion PublicMethods

        /// <summary>
        /// SendRequestAsync builds DELETE and GET as request messages, and sends PATCH, PUT and
        /// POST through the wrapper's content methods.
        /// </summary>
        public enum RequestType
        {
            Delete,
            Get,
            Patch,
            Post,
            Put
        }
    }
}
