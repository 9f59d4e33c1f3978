/*
 * Passes each call straight to one injected HttpClient behind IHttpClientWrapper and adds no logic
 * of its own.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Threading.Tasks;
using TotalPlatformCommon.Shared.Services.Interfaces;

namespace TelmeZo.Services
{
    [ExcludeFromCodeCoverage]
    public class HttpClientWrapper : IHttpClientWrapper
    {
        /// <summary>
        /// Held for the wrapper's whole life and not disposed here.
        /// </summary>
        private readonly HttpClient httpClient;

        public HttpClientWrapper(HttpClient httpClient)
        {
            this.httpClient = httpClient;
        }

        /// <summary>
        /// Relative request URIs passed to the send methods resolve against this address;
        /// HttpClient rejects a change after its first request.
        /// </summary>
        public Uri BaseAddress { 
            get
            {
                return httpClient.BaseAddress;
            }
            set
            {
                 httpClient.BaseAddress = value;
            }
        }

        public Task<HttpResponseMessage> SendAsync(HttpRequestMessage request)
        {
            return httpClient.SendAsync(request);
        }

        public Task<HttpResponseMessage> PutAsync(string requestUri, HttpContent content)
        {
            return httpClient.PutAsync(requestUri, content);
        }

        public Task<HttpResponseMessage> PostAsync(string requestUri, HttpContent content)
        {
            return httpClient.PostAsync(requestUri, content);
        }

        public Task<HttpResponseMessage> PatchAsync(string requestUri, HttpContent content)
        {
            return httpClient.PatchAsync(requestUri, content);
        }

        /// <summary>
        /// Headers added here go with every later request; adding the same name again appends a
        /// value instead of replacing it.
        /// </summary>
        public void AddDefaultRequestHeader(string name, string value)
        {
            httpClient.DefaultRequestHeaders.Add(name, value);
        }
    }
}
