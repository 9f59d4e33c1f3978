/*
 * Builds HTTP clients that share one global cookie container and never follow redirects, choosing
 * the handler by Android API level.
 */
using System.Net.Http;
using Xamarin.Android.Net;
using NorviVio.HttpClientHandler;
using TelmeZo.Services;
using TotalPlatformCommon.Shared;
using Android.OS;

namespace NorviVio.Platform.Services
{
    public class HttpClientFactory : IHttpClientFactory
    {
        public IHttpClientWrapper CreateHttpClient()
        {
            if ((int)Build.VERSION.SdkInt > 19) // 19 == Kitkat.
            {
                // Above API 19 the handler comes from the IoC container and adds gzip and deflate
                // decompression.
                var androidClientHandler = IoCContainer.Current.Construct<AndroidClientHandler>();

                androidClientHandler.AutomaticDecompression = System.Net.DecompressionMethods.Deflate | System.Net.DecompressionMethods.GZip;
                androidClientHandler.AllowAutoRedirect = false;
                // Sharing BaseServiceCookieHelper.GlobalCookies lets every client send cookies
                // that any other client received.
                androidClientHandler.CookieContainer = BaseServiceCookieHelper.GlobalCookies;

                return new HttpClientWrapper(new HttpClient(androidClientHandler));
            }


            // Workaround for HTTPS certificate on Kitkat 
            return new HttpClientWrapper(new HttpClient(handler: new KitKatClientHandler()
            {
                AllowAutoRedirect = false,
                CookieContainer = BaseServiceCookieHelper.GlobalCookies
            }));
        }
    }
}
