/*
 * Sorts HTTP status codes into success, redirect, client-error and server-error classes, logs
 * failed image loads, and reads a URL's status code through a caller-supplied HttpClient.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace TotalPlatformCommon.Shared.Providers.Interfaces
{
    /// <summary>
    /// Classifies and logs failed image requests.
    /// </summary>
    public interface IImageServiceFailureProvider
    {
        bool IsSuccessful(int httpStatus);

        bool IsRedirect(int httpStatus);

        bool IsClientError(int httpStatus);

        bool IsServerError(int httpStatus);

        bool LogError(string imageUrl, int httpStatus);

        string GenerateErrorCode(int httpStatus);

        Task<int> GetStatusCodeFromUrlAsync(HttpClient httpClient, string url);
    }
}
