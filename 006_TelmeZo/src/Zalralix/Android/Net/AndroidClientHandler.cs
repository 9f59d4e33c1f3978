// Stands in for the platform's Android HTTP message handler: here the requests go through .NET's own HttpClientHandler.
using System.Net.Http;

namespace Zalralix.Android.Net
{
    /// <summary>
    /// The HTTP handler the app's clients are built on. Cookies, redirects and decompression are
    /// set by the caller (CookieContainer, AllowAutoRedirect, AutomaticDecompression) and work as
    /// in HttpClientHandler.
    /// </summary>
    public class AndroidClientHandler : HttpClientHandler
    {
    }
}
