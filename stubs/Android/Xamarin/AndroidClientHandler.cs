// Stand-in for Mono.Android's Xamarin.Android.Net.AndroidClientHandler: here the requests go through .NET's own HttpClientHandler.
using System.Net.Http;

namespace Xamarin.Android.Net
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
