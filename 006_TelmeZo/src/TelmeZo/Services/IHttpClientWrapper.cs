/*
 * Wraps an HTTP client behind a settable base address and default request headers. PUT, POST and
 * PATCH take a request URI string plus HttpContent, while SendAsync takes a fully built
 * HttpRequestMessage; each returns a task of HttpResponseMessage.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace TelmeZo.Services
{
    public interface IHttpClientWrapper
    {
        Uri BaseAddress { get; set; }  
        void AddDefaultRequestHeader(string name, string value);

        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request);

        Task<HttpResponseMessage> PutAsync(string requestUri, HttpContent content);

        Task<HttpResponseMessage> PostAsync(string requestUri, HttpContent content);

        Task<HttpResponseMessage> PatchAsync(string requestUri, HttpContent content);
    }    
}
