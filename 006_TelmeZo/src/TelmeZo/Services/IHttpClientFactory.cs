/*
 * Declares one factory method that returns an IHttpClientWrapper.
 */
namespace TelmeZo.Services
{
    public interface IHttpClientFactory
    {
        IHttpClientWrapper CreateHttpClient();
    }
}
