/*
 * Keeps three values needed for API cookies in static fields backed by the Akavache local-machine
 * cache: the cookie URI and two cookies. It builds one shared CookieContainer from them. Each
 * getter returns the in-memory value, or blocks on a cache read when that value is null. Setters
 * update memory at once and write to the cache on a background task that is not awaited.
 * GlobalCookies builds the container under a lock on first read, and ClearGlobalCookies discards
 * it so the next read rebuilds it from the stored values.
 */
using System;
using System.Net;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Microsoft.AppCenter.Crashes;
using TelmeZo.Exceptions;

namespace TelmeZo.Services
{
    public class BaseServiceCookieHelper
    {
        static Uri cookieUri;
        static Cookie visitorCookie;
        static Cookie welvalinCookie;

        public static Uri CookieUri
        {
            get
            {
                // A null result is not kept, so every read while nothing is stored goes back to
                // the blob cache.
                if (cookieUri != null) {
                    return cookieUri;
                }

                try
                {
                    // Wait blocks the caller until the observable completes; a missing key or a
                    // read error throws and becomes null here.
                    cookieUri = BlobCache.LocalMachine
                        .GetObject<Uri>("CookieUri")
                        .Wait();
                }
                catch (Exception)
                {
                    cookieUri = null;
                }
               
                return cookieUri;
            }
            set
            {
                cookieUri = value;
                // The lambda reads the field when it runs, so after two quick sets both background
                // writes may store the later value.
                var tf = new TaskFactory();
                tf.StartNew(() =>
                {
                    BlobCache.LocalMachine.InsertObject("CookieUri", cookieUri);
                });                
            }
        }

        public static Cookie VisitorCookie
        {
            get
            {
                if (visitorCookie != null)
                {
                    return visitorCookie;
                }

                try
                {
                    visitorCookie = BlobCache.LocalMachine
                        .GetObject<Cookie>("VisitorCookie")
                        .Wait();
                }
                catch (Exception)
                {
                    visitorCookie = null;
                }

                return visitorCookie;
            }
            set
            {
                visitorCookie = value;
                var tf = new TaskFactory();
                tf.StartNew(() =>
                {
                    BlobCache.LocalMachine.InsertObject("VisitorCookie", visitorCookie);
                });
            }
        }

        public static Cookie WelvalinCookie
        {
            get
            {
                if (welvalinCookie != null)
                {
                    return welvalinCookie;
                }
                try
                {
                    welvalinCookie = BlobCache.LocalMachine.GetObject<Cookie>("WelvalinCookie").Wait();
                }
                catch (Exception)
                {
                    welvalinCookie = null;
                }

                return welvalinCookie;
            }
            // The value must not be null, since its expiry is overwritten before storing; example:
            // set at 10:00 local time, it expires at 09:00 the next day.
            set
            {
                // it seems cookies are expiring after 24 hrs so adding a safeguard
                value.Expires = DateTime.Now.AddHours(23);
                welvalinCookie = value;
                var tf = new TaskFactory();
                tf.StartNew(() =>
                {
                    BlobCache.LocalMachine.InsertObject("WelvalinCookie", welvalinCookie);
                });
            }
        }

        /// <summary>
        /// Null until the first read of GlobalCookies and again after ClearGlobalCookies.
        /// </summary>
        static CookieContainer cookies = null;
        /// <summary>
        /// Public lock object guarding the build of the container.
        /// </summary>
        static public object semaphore = new object();

        // This property will ensure that there is always a cookie container with the cookies present
        public static CookieContainer GlobalCookies
        {
            get
            {
                lock(semaphore)
                {
                    if (cookies == null)
                    {
                        cookies = new CookieContainer();

                        // Nothing is added unless a CookieUri is stored; then each non-null cookie
                        // is added in turn.
                        if (CookieUri != null)
                        {
                            if (VisitorCookie != null)
                            {
                                try
                                {
                                    // Only name, value and path are copied, so the stored expiry
                                    // is not carried over and the domain comes from CookieUri.
                                    var rawCookie = new Cookie(VisitorCookie.Name, VisitorCookie.Value, VisitorCookie.Path);
                                    cookies.Add(CookieUri, rawCookie);
                                }
                                catch (Exception postException)
                                {
                                    // The error is reported to App Center, then rethrown wrapped
                                    // with the cookie, the URI and the counts of cookies already
                                    // in the container.
                                    Crashes.TrackError(postException);
                                    var previousCookies = cookies.GetCookies(CookieUri);

                                    throw new AddCookieToContainerException(
                                        $"App crash when adding Visitor Cookie: {VisitorCookie} with URI: {CookieUri} to cookie container." + $"{Environment.NewLine} " +
                                        $"Cookies already stored: {cookies.Count}. {Environment.NewLine} " +
                                        $"Cookies stored for this domain: {previousCookies.Count}",
                                        postException);
                                }
                            }

                            if (WelvalinCookie != null)
                            {
                                try
                                {
                                    var rawCookie = new Cookie(WelvalinCookie.Name, WelvalinCookie.Value, WelvalinCookie.Path);
                                    cookies.Add(CookieUri, rawCookie);
                                }
                                catch (Exception postException)
                                {
                                    Crashes.TrackError(postException);
                                    var previousCookies = cookies.GetCookies(CookieUri);

                                    throw new AddCookieToContainerException(
                                        $"App crash when adding Welvalin Cookie: {WelvalinCookie} with URI: {CookieUri} to cookie container." + $"{Environment.NewLine} " +
                                        $"Cookies already stored: {cookies.Count}. {Environment.NewLine} " +
                                        $"Cookies stored for this domain: {previousCookies.Count}",
                                        postException);
                                }
                            }
                        }
                    }

                    return cookies;
                }
            }
        }

        /// <summary>
        /// The welvalin GlobalCookies read rebuilds the container from the stored cookies.
        /// </summary>
        public static void ClearGlobalCookies()
        {
            // This runs without taking the lock, and the three stored values stay untouched, so
            // anything added to the old container in other ways is lost at the rebuild.
            cookies = null;
        }
    }
}
