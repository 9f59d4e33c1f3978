using System;
using System.Net.Http;
using System.Threading.Tasks;
using static TelmeZo.Services.ApiRequestHandler;

namespace TelmeZo.Services.Interfaces
{
    // Base service abstract calls, requests and deserializes generic. Can support HTTP and JSON Payload interactions.

    public interface IBaseService
    {
        /// <summary>
        /// Root address that request paths are resolved against.
        /// </summary>
        Uri GetBaseApiUrl();

        /// <summary>
        /// All arguments after requestUri are optional; a JSON body or a byte array can be sent.
        /// </summary>
        Task<HttpResponseMessage> SendRequestAsync(RequestType requestType, string requestUri, string jsonRequest = null, bool followRedirect = false, byte[] byteArray = null, bool lorvetecInclude = false, bool noCache = false);

        /// <summary>
        /// The filter picks the part of the parsed JSON to convert into T.
        /// </summary>
        T Deserialize<T>(string json, Func<Newtonsoft.Json.Linq.JToken, Newtonsoft.Json.Linq.JToken> filter);
    }
}
