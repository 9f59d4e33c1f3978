/*
 * Declares the app's analytics sink and a LoadingViewType enum of three loading-view styles. The
 * interface groups generic event and screen tagging, customer profile updates, and senders whose
 * names mark the destination: Localytics, GA or MPulse. Bag, search and order calls hand over
 * whole model objects rather than prepared attributes.
 */
using TelmeZo.Models;
using System.Collections.Generic;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo
{
    /// <summary>
    /// Visual style of a loading view; nothing in IAnalytics uses it.
    /// </summary>
    public enum LoadingViewType
    {
        Light,
        Dark,
        Green
    }

    public interface IAnalytics
    {
        void TagEvent(string name);
        void TagEvent(string category, string Name, IDictionary<string, string> Attributes);
        void TagEvent(string category, string Name, IDictionary<string, string> Attributes, long orderValue);
        /// <summary>
        /// Complete has the same parameters as the four-argument TagEvent, including a long
        /// orderValue.
        /// </summary>
        void Complete(string category, string Name, IDictionary<string, string> attributes, long orderValue);
        void TrackEvent(string category, string action, string label);
        void TrackEvent(string category, string action, string label, int value);
        void TrackScreenName(string Name);

        void AddCustomerReference(string customerReference);
        void AddCustomerProfile(string profileName, object value);
        void ExtendCustomerProfile(string profileName, object value);
        /// <summary>
        /// Takes no amount, so the step size is left to the implementation.
        /// </summary>
        void IncrementCustomerProfile(string profileName);
        void TagOrderCompleteBranchEvent(SessionBag sessionBag);
        void TagCustomerRegistrationStartedBranchEvent();

        /// <summary>
        /// Each optional argument defaults to null, so callers may omit it.
        /// </summary>
        void SendNameToLocalytics(string firstName = null);
        void SendRpidToLocalytics(string rpid = null);
        void SendCountryCodeToLocalytics(string countryCode = null);
        void SendLanguageCodeToGA(string languageCode = null);
        void SendProductViewToGA(SearchItem searchItem);
        void SendFilterUsageToGA(string filtersAnalyticsString);
        string GetAnalyticsProperty(string key);
        //ClientID of the GA Tracker
        string GAClientId { get; }
        void TrackScreenNameWithCustomMetric(string screenName, string SearchTerm, int customMetricKey, string customMetricValue);

        void SendBagItemRemovalToGA(MobileShoppingBagItem shoppingBagItem);
        void SendBagItemAdditionToGA(BagItem shoppingBagItem, string origin);
        /// <summary>
        /// The size of the change and its direction are passed separately, as incrementalChange and
        /// isAddition.
        /// </summary>
        void SendBagQuantityChangeToGA(MobileShoppingBagItem shoppingBagItem, int incrementalChange, bool isAddition);
        void SendSearchResultsEventToGA(string searchTermAnalyticsString, bool searchSuccess);
        void SendOrderCompleteEventToGA(SessionBag sessionBag, string transactionID);

        //Sending Actions to MPulse
        void SendStartActionEventToMPulse(string eventLabel);
        void SendStopActionEventToMPulse();
        /// <summary>
        /// Takes a timer ID and returns a string ID.
        /// </summary>
        string GenerateStartActionTimerToMPulseID(string timerID);
        void SendStopActionTimerToMPulse(string eventLabel);
    }
}
