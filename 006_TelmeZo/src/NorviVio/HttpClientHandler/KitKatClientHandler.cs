/*
 * Wraps the base handler's send in a task that blocks a pool thread until the response arrives.
 * When cookies are enabled, it stores each Set-Cookie header in the CookieContainer. It then
 * publishes two named cookies and the request URI through static BaseServiceCookieHelper
 * properties. Those properties are shared by every request, so the latest response carrying one of
 * these cookies wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Webkit;
using TelmeZo.Services;

namespace NorviVio.HttpClientHandler
{
    /// <summary>
    /// Sends each request through the base handler, then copies the "nextvisitor" and "welvalin"
    /// cookies into BaseServiceCookieHelper.
    /// </summary>
    public class KitKatClientHandler : System.Net.Http.HttpClientHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, System.Threading.CancellationToken cancellationToken)
        {
            // StartNew is given no token; the cancellation token reaches only the base send.
            var task = Task.Factory.StartNew(() =>
            {
                var newCookies = new List<Cookie>();

                // send the original request for a response
                var sendTask = base.SendAsync(request, cancellationToken);
                var response = sendTask.GetAwaiter().GetResult();

                if (sendTask.Result != null)
                {
                    // The response is returned unchanged when cookies are off, there is no
                    // container, or there is no Set-Cookie header.
                    if (!this.UseCookies || this.CookieContainer == null || !response.Headers.TryGetValues("Set-Cookie", out var cookies) || cookies == null)
                    {
                        return response;
                    }

                    try
                    {
                        foreach (var cookie in cookies)
                        {
                            // A malformed header throws CookieException, which the empty catch
                            // below swallows. Cookie handling stops there, but the response is
                            // still returned.
                            CookieContainer.SetCookies(request.RequestUri, cookie);
                        }

                        // capture cookies
                        foreach (Cookie cookie in CookieContainer.GetCookies(request.RequestUri).Cast<Cookie>())
                        {
                            if (!string.IsNullOrEmpty(cookie.Domain))
                            {
                                // Names match case-insensitively; a null name becomes empty and
                                // falls to the default case.
                                switch ((cookie.Name ?? "").ToLower())
                                {
                                    case "nextvisitor":
                                        BaseServiceCookieHelper.VisitorCookie = cookie;
                                        BaseServiceCookieHelper.CookieUri = request.RequestUri;
                                        break;
                                    case "welvalin":
                                        BaseServiceCookieHelper.WelvalinCookie = cookie;
                                        BaseServiceCookieHelper.CookieUri = request.RequestUri;
                                        break;

                                    default: break;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }

                return response;
            });

            return task;
        }
    }
}
