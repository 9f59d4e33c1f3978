using System.Net.Http;
using System.Threading.Tasks;

namespace TelmeZo
{
    public static class HttpClientExtensions
    {
        public async static Task<HttpResponseMessage> PatchAsync(this HttpClient client, string requestUri, HttpContent iContent)
        {
            var method = new HttpMethod("PATCH");

            var request = new HttpRequestMessage(method, requestUri)
            {
                Content = iContent
            };
            // If the send is cancelled or times out, the exception is passed on to the
            // caller.
            return await client.SendAsync(request);
        }

    }
}
