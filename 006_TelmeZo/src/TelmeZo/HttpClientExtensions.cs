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
            // If the send is cancelled or times out, this default response (status 200, no
            // content) is returned instead of an exception.
            HttpResponseMessage response = new HttpResponseMessage();
            try
            {
                response = await client.SendAsync(request);
            }
            catch (TaskCanceledException e)
            {
                return response;
            }
            return response;
        }

    }
}
