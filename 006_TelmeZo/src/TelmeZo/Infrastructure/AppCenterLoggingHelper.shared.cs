/*
 * Sends App Center analytics events and handled-error reports, but only when a flag set once in
 * the constructor allows it and the matching App Center module reports itself enabled. Every event
 * path ends in TrackEventLocal. That method uses the caller's member name as the event name and
 * attaches properties read from the client session and the device details. ContentIssue and Error
 * return at once. Their continuations then call TrackEventAsync, which checks enablement again.
 */
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TelmeZo.Models;
using Xamarin.Essentials;

namespace TelmeZo.Infrastructure
{
    public class AppCenterLoggingHelper : IAppCenterLoggingProvider
    {
        /// <summary>
        /// Created on first access to Instance. The public constructor can still create other
        /// instances, and each one computes its own flag.
        /// </summary>
        static AppCenterLoggingHelper _instance;
        bool isAppCenterEnabled;
        public static AppCenterLoggingHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AppCenterLoggingHelper();
                }
                return _instance;
            }
        }
        public AppCenterLoggingHelper()
        {
            // On Android, tracking is always allowed. On other platforms it depends on the
            // session's "VisualStudioAppCenter" feature, so IoCContainer.Current must already
            // resolve IClientSession before the first instance is created.
            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                isAppCenterEnabled = true;
                return;
            }
            isAppCenterEnabled = IoCContainer.Current.Resolve<IClientSession>().FeatureIncluded("VisualStudioAppCenter");
        }

        /// <summary>
        /// Awaits the enabled check without blocking. methodName defaults to the calling member's
        /// name and becomes the event name.
        /// </summary>
        public async Task TrackEventAsync(string screenName = null, string errorMessage = null, string itemNumber = null, [CallerMemberName] string methodName = "")
        {
            if (isAppCenterEnabled)
            {
                if (await Microsoft.AppCenter.Analytics.Analytics.IsEnabledAsync())
                {
                    TrackEventLocal(screenName, errorMessage, itemNumber, methodName);
                }
            }
        }
        /// <summary>
        /// Blocks the calling thread until the enabled check completes. Unlike the async variant,
        /// it also forwards one custom key/value pair.
        /// </summary>
        public void TrackEvent(string screenName = null, string errorMessage = null, string itemNumber = null, [CallerMemberName] string methodName = "", string key = "", string value = "")
        {
            if (isAppCenterEnabled)
            {
                var enabled = Microsoft.AppCenter.Analytics.Analytics.IsEnabledAsync();
                if (enabled.GetAwaiter().GetResult())
                {
                    TrackEventLocal(screenName, errorMessage, itemNumber, methodName, key, value);
                }
            }
        }

        /// <summary>
        /// Requires the registered IClientSession to be the concrete ClientSession, because the
        /// cast throws otherwise.
        /// </summary>
        void TrackEventLocal(string screenName, string errorMessage, string itemNumber, string methodName, string customKey = "", string customValue = "")
        {
            var clientSession = (ClientSession)IoCContainer.Current.Resolve<IClientSession>();
            // The collection initializer calls Add, so a customKey equal to one of the fixed
            // labels throws ArgumentException. The xdpi and ydpi casts need Screen to be present
            // and truncate the value, so an Xdpi of 403.7 is sent as "403".
            Microsoft.AppCenter.Analytics.Analytics.TrackEvent(methodName, new Dictionary<string, string> {
                                { "Screen Name : " , screenName ?? string.Empty },
                                { "Country Code : ", clientSession.Country?.CountryCode  },
                                 { "Selected Language Code: ", clientSession.Country?.SelectedLanguage?.LanguageCode  },
                               { "Country Name : ", clientSession.Country?.Name   },
                               { "RPID : ", clientSession.AppCookies?.RPId },
                               { "Client Session : ", clientSession.CurrentSession?.SessionId },
                               { "Visitor ID : ", clientSession.CurrentSession?.VisitorId },
                               { "Item Number : ", itemNumber ?? string.Empty  },
                               { "Error Message : ", errorMessage ?? string.Empty  },
                               { customKey,  customValue },
                               { "Device OS Name : ",DeviceDetail.Current?.Device?.DeviceOSName   },
                               { "Device Model : ",DeviceDetail.Current?.Device?.DeviceModel   },
                               { "Api Consumer Version : ",DeviceDetail.Current?.Client?.ApiConsumerVersion   },
                               { "Device OS Version : ",DeviceDetail.Current?.Device?.DeviceOSVersion   },
                               { "xdpi : ", ((int)DeviceDetail.Current?.Device?.Screen?.Xdpi).ToString() },
                               { "ydpi: ", ((int)DeviceDetail.Current?.Device?.Screen?.Ydpi).ToString() },
                               { "screenWidth : ", DeviceDetail.Current?.Device?.Screen?.Width },
                               { "screenHeight : ", DeviceDetail.Current?.Device?.Screen?.Height }
                            });
        }

        /// <summary>
        /// Blocks until Crashes reports its enabled state. properties may be null.
        /// </summary>
        public void TrackError(Exception ex, IDictionary<string, string> properties = null)
        {
            if (isAppCenterEnabled)
            {
                var enabled = Crashes.IsEnabledAsync();
                if (enabled.GetAwaiter().GetResult())
                {
                    Crashes.TrackError(ex, properties);
                }
            }
        }

        /// <summary>
        /// Reports under the screen "Product Page" with the event name "ContentIssue". The item
        /// number is passed in the errorMessage position, and itemNumber stays null.
        /// </summary>
        internal void ContentIssue(string itemNumber)
        {
            if (isAppCenterEnabled) 
            {
                // The continuation is not awaited, so the caller returns before the event is sent.
                // TrackEventAsync runs its own enabled check again.
                Microsoft.AppCenter.Analytics.Analytics.IsEnabledAsync().ContinueWith(task => {
                    if (task.Result)
                    {
                        TrackEventAsync("Product Page", itemNumber, null, "ContentIssue").ConfigureAwait(false);
                    }
                });
            }         
        }

        /// <summary>
        /// Logs under the screen "ImageLoadingService". v becomes the error message, and the event
        /// is named by methodName.
        /// </summary>
        public void Error(string v, string methodName)
        {
            if (isAppCenterEnabled)
            {
                Microsoft.AppCenter.Analytics.Analytics.IsEnabledAsync().ContinueWith(task => {
                    if (task.Result)
                    {
                        TrackEventAsync("ImageLoadingService", v, "", methodName).ConfigureAwait(false);
                    }
                });
            }

        }
    }
}
