/*
 * Gives the app one static entry point for analytics. Nearly every method resolves
 * IAnalyticsService from IoCContainer.Current at call time and forwards its arguments unchanged,
 * so whichever implementation is registered when the call runs receives it, and one must be
 * registered before the first call. Two wrappers adjust input first: TrackApplicationBuildType
 * drops calls with a missing version or build type, and SendStartActionEventToMPulse turns a null
 * label into an empty string. TrackOSAEvent follows an ad click URL itself and reports ids found
 * in the address it ends at through TagEvent, using patterns from FirebaseAnalytics.
 * PixelSearchTrack instead hands its data to the container's PixelSearchTrackingService.
 */
using System;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared;
using System.Collections.Generic;
using TotalPlatformCommon.Shared.Providers;
using TelmeZo.Services;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TelmeZo.Services.Interfaces;
using System.Threading.Tasks;
using System.Net;
using TelmeZo.Models.PixelSearch;

namespace TelmeZo
{
    public class Analytics
    {
        /// <summary>
        /// Resolves the configuration provider on every access rather than caching the value in
        /// this class.
        /// </summary>
        public static string GAClientId => IoCContainer.Current.Resolve<IConfigurationProvider>().GAClientId;

        public void Initialise()
        {

        }

        /// <summary>
        /// Returns whatever the service returns for the key; no default is supplied here for an
        /// unknown or null key.
        /// </summary>
        public static string GetAnalyticsProperty(string key)
        {
            return IoCContainer.Current.Resolve<IAnalyticsService>().GetAnalyticsProperty(key);
        }

        public static void TagEvent(string name)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().TagEvent(name);
        }

        /// <summary>
        /// The category, name and attributes dictionary are passed on as given, with no null checks
        /// in this class.
        /// </summary>
        public static void TagEvent(string category, string Name, IDictionary<string, string> attributes)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().TagEvent(category, Name, attributes);
        }

        public static void TagOrderCompleteBranchEvent(SessionBag sessionBag)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().TagOrderCompleteBranchEvent(sessionBag);
        }

        public static void TagCustomerRegistrationStartedBranchEvent()
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().TagCustomerRegistrationStartedBranchEvent();
        }

        /// <summary>
        /// Adds an orderValue to the category, name and attributes overload; Complete below takes
        /// the same four arguments but calls the service's Complete instead of TagEvent.
        /// </summary>
        public static void TagEvent(string category, string Name, IDictionary<string, string> attributes, long orderValue)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().TagEvent(category, Name, attributes, orderValue);
        }

        public static void Complete(string category, string Name, IDictionary<string, string> attributes, long orderValue)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().Complete(category, Name, attributes, orderValue);
        }

        /// <summary>
        /// The label defaults to null, and that null is forwarded unchanged; the next overload adds
        /// an integer value.
        /// </summary>
        public static void TrackEvent(string category, string action, string label = null)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().TrackEvent(category, action, label);
        }

        public static void TrackEvent(string category, string action, string label, int value)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().TrackEvent(category, action, label, value);
        }

        public static void TrackApplicationBuildType(string appVersion, string appBuildType)
        {
            // When IsNullOrEmpty holds for either string the call is dropped, so a build type is
            // never tracked without its version or the other way round.
            if (!appVersion.IsNullOrEmpty() && !appBuildType.IsNullOrEmpty())
            {
                IoCContainer.Current.Resolve<IAnalyticsService>().TrackApplicationBuildType(appVersion, appBuildType);
            }
        }

        public static void TrackScreenName(string name)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().TrackScreenName(name);
        }

        public static void TrackScreenNameWithCustomMetric(string screenName, string searchTerm, int customMetricKey, string customMetricValue)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().TrackScreenNameWithCustomMetric(screenName, searchTerm, customMetricKey, customMetricValue);
        }

        public static void AddCustomerReference(string reference)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().AddCustomerReference(reference);
        }

        public static void AddCustomerProfile(string profileName, object value)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().AddCustomerProfile(profileName, value);
        }

        public static void ExtendCustomerProfile(string profileName, object value)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().ExtendCustomerProfile(profileName, value);
        }

        public static void IncrementCustomerProfile(string profileName)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().IncrementCustomerProfile(profileName);
        }

        /// <summary>
        /// firstName here and rpid below default to null and are forwarded as null; any default
        /// value is left to the service.
        /// </summary>
        public static void SendNameToLocalytics(string firstName = null)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().SendNameToLocalytics(firstName);
        }

        public static void SendRpidToLocalytics(string rpid = null)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().SendRpidToLocalytics(rpid);
        }

        public static void SendCountryAndLanguageToLocalytics()
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().SendCountryAndLanguageToLocalytics();
        }

        public static void SendLanguageCodeToGA(string languageCode = null)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().SendLanguageCodeToGA(languageCode);
        }

        public static void SendProductViewToGA(TotalPlatformCommon.Shared.Models.SearchItem searchItem)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().SendProductViewToGA(searchItem);
        }

        public static void SendFilterUsageToGA(string filtersAnalyticsString)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().SendFilterUsageToGA(filtersAnalyticsString);
        }

        public static void SendBagItemRemovalToGA(TotalPlatformCommon.Shared.Models.MobileShoppingBagItem shoppingBagItem)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().SendBagItemRemovalToGA(shoppingBagItem);
        }

        public static void SendBagItemAdditionToGA(TotalPlatformCommon.Shared.Models.BagItem shoppingBagItem, string origin)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().SendBagItemAdditionToGA(shoppingBagItem, origin);
        }

        public static void SendBagQuantityChangeToGA(TotalPlatformCommon.Shared.Models.MobileShoppingBagItem shoppingBagItem, int incrementalChange, bool isAddition)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().SendBagQuantityChangeToGA(shoppingBagItem, incrementalChange, isAddition);
        }

        public static void SendSearchResultsEventToGA(string searchResultsTerm, bool isSuccess)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().SendSearchResultsEventToGA(searchResultsTerm, isSuccess);
        }

        public static void SendOrderCompleteEventToGA(SessionBag sessionBag, string transactionID)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().SendOrderCompleteEventToGA(sessionBag, transactionID);
        }

        public static void SendStartActionEventToMPulse(string eventLabel)
        {
            // A null label becomes an empty string here, while the other wrappers pass null
            // straight through.
            IoCContainer.Current.Resolve<IAnalyticsService>().SendStartActionEventToMPulse(eventLabel ?? "");
        }

        public static void SendStopActionEventToMPulse()
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().SendStopActionEventToMPulse();
        }

        public static void SendStopActionTimerToMPulse(string timerID)
        {
            IoCContainer.Current.Resolve<IAnalyticsService>().SendStopActionTimerToMPulse(timerID);
        }

        /// <summary>
        /// Along with GAClientId and GetAnalyticsProperty, only this member returns a value; it
        /// returns the service's result as is.
        /// </summary>
        public static string GenerateStartActionTimerToMPulseID(string eventLabel)
        {
            return IoCContainer.Current.Resolve<IAnalyticsService>().GenerateStartActionTimerToMPulseID(eventLabel);
        }

        #region On Screen Advertisement Request

        /// <summary>
        /// Requests clickUrl with GET and reads ResponseUri, the address the response finally came
        /// from, which after redirects can differ from clickUrl. Any exception, including a
        /// malformed clickUrl rejected by the Uri constructor or a failed request, is caught and
        /// ignored, so the returned task completes without fault and nothing is tagged.
        /// </summary>
        public static async Task TrackOSAEvent(string clickUrl)
        {
            try
            {
                WebRequest request = WebRequest.Create(new Uri(clickUrl));
                request.Timeout = 8000;
                request.Method = "GET";
                string responseFromServer;
                // The response is disposed as soon as its final address is read; its body is never
                // read.
                using (WebResponse response = await request.GetResponseAsync())
                {
                    responseFromServer = response.ResponseUri.ToString();
                }

                // Tags the event only if the final URL contains "ord=". The values sent are the
                // ids captured from the final URL.
                if (System.Text.RegularExpressions.Regex.IsMatch(responseFromServer, FirebaseAnalytics.OnScreenAdertisement.OSAOrdRegex))
                {
                    // Example: for a final address containing '/4567/' and later 'ord=89',
                    // OSAAdvertID is '89' and OSACreative is '4567', the first digits standing
                    // between two slashes. A bare 'ord=' still matches and gives an empty
                    // OSAAdvertID.
                    Analytics.TagEvent(FirebaseAnalytics.OnScreenAdertisement.OSAEventName,
                                         FirebaseAnalytics.OnScreenAdertisement.OSAParameterName,
                                         new Dictionary<string, string> {
                                           {"OSAAdvertID", CaptureOSAValue(responseFromServer, FirebaseAnalytics.OnScreenAdertisement.OSAOrdRegex)},
                                           {"OSACreative", CaptureOSAValue(responseFromServer, FirebaseAnalytics.OnScreenAdertisement.OSACreativeIdRegex)}
                                            });
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the value of the last group in the match, which for both OSA patterns is their
        /// single capture group; when the pattern does not match, that value is empty, so an empty
        /// string comes back.
        /// </summary>
        private static string CaptureOSAValue(string input, string pattern)
        {
            var groups = System.Text.RegularExpressions.Regex.Match(input, pattern).Groups;
            return groups[groups.Count - 1].Value;
        }
        #endregion

        #region Pixel Track

        public static void PixelSearchTrack(PixelTrackData pixelTrackData)
        {
            // Resolves the concrete PixelSearchTrackingService rather than an interface; the
            // referrer and deferred-search state that service keeps between calls carries over
            // only if the container hands back the same instance each time.
            IoCContainer.Current.Resolve<PixelSearchTrackingService>().Track(pixelTrackData);
        }

        #endregion
    }
}
