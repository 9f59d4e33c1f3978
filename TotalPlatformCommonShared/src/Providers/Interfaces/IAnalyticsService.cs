/*
 * Contract for the app's analytics. Initialise takes an Android Context and a GA key. Overloaded
 * calls then send tagged and tracked events, Firebase events, screen names and customer profile
 * values. They also send bag, search and order events to GA, mPulse action timers and bridge
 * events built from JSON.
 */
using System.Collections.Generic;
using TelmeZo.Models.ShoppingList;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;

namespace TotalPlatformCommon.Shared.Providers.Interfaces
{
    /// <summary>
    /// Sends the app's analytics events and customer properties to the analytics back ends.
    /// </summary>
    public interface IAnalyticsService
    {
        string GAClientId { get; }

        /// <summary>
        /// The Android Context parameter ties this shared contract to Android's types.
        /// </summary>
        void Initialise(global::Android.Content.Context context, string gaKey);

        void TagEvent(string name);

        void TagEvent(string category, string Name, IDictionary<string, string> attributes);

        /// <summary>
        /// This overload differs from the one above only by the long order value. Complete below
        /// has the same parameters under another name.
        /// </summary>
        void TagEvent(string category, string Name, IDictionary<string, string> attributes, long orderValue);

        void Complete(string category, string Name, IDictionary<string, string> attributes, long orderValue);

        void TrackEvent(string category, string action, string label);

        /// <summary>
        /// This form adds an int value to the category, action and label form above.
        /// </summary>
        void TrackEvent(string category, string action, string label, int value);

        void SendEventToFirebase(string category, string action, string param);

        void SendWebEventToFirebase(string eventCategory, IDictionary<object, object> attributes);

        void SendEventToFirebase(string category, IDictionary<object, object> eventParams);

        /// <summary>
        /// The overload is chosen by the static type of the second argument. A bare null in that
        /// place would match several of these overloads and not compile, so cast it.
        /// additionalAttributes may be left out, in which case it is null.
        /// </summary>
        void SendEventToFirebase(string category, IShoppingBagItemViewModel item, IDictionary<object, object> additionalAttributes = null);

        void SendEventToFirebase(string eventCategory, IList<BagItem> items, IDictionary<object, object> additionalAttributes = null);

        void SendEventToFirebase(string category, IList<IShoppingBagItemViewModel> items, IDictionary<object, object> additionalAttributes = null);

        void SendEventToFirebase(string category, IList<RecommendedItem> items, IDictionary<object, object> additionalAttributes = null);

        void SendEventToFirebase(string eventCategory, IList<SearchItem> items, IDictionary<object, object> additionalAttributes = null);

        void SendEventToFirebase(string eventCategory, IList<ShoppingListItem> items, IDictionary<object, object> additionalAttributes = null);

        void TrackScreenName(string name);

        /// <summary>
        /// This and the next three calls set, increment or extend customer profile values by
        /// profile name.
        /// </summary>
        void AddCustomerReference(string customerReference);

        void AddCustomerProfile(string profileName, object value);

        void IncrementCustomerProfile(string profileName);

        void ExtendCustomerProfile(string profileName, object value);

        void TagOrderCompleteBranchEvent(SessionBag sessionBag);

        void TagCustomerRegistrationStartedBranchEvent();

        /// <summary>
        /// These optional arguments default to null when omitted.
        /// </summary>
        void SendNameToLocalytics(string firstName = null);

        void SendRpidToLocalytics(string rpid = null);

        void SendCountryAndLanguageToLocalytics();

        void SendLanguageCodeToGA(string languageCode = null);

        void TrackScreenNameWithCustomMetric(string screenName, string SearchTerm, int customMetricKey, string customMetricValue);

        void SendFilterUsageToGA(string filtersAnalyticsString);

        void SendBagItemRemovalToGA(MobileShoppingBagItem shoppingBagItem);

        /// <summary>
        /// Additions take a BagItem, the same type the MobileShoppingBagItem constructor copies
        /// from. Removals and quantity changes take the bag line itself.
        /// </summary>
        void SendBagItemAdditionToGA(BagItem shoppingBagItem, string origin);

        /// <summary>
        /// incrementalChange is the size of the change, and isAddition tells its direction.
        /// </summary>
        void SendBagQuantityChangeToGA(MobileShoppingBagItem shoppingBagItem, int incrementalChange, bool isAddition);

        void SendSearchResultsEventToGA(string searchResultsTerm, bool isSuccess);

        /// <summary>
        /// Unlike the Branch order event above, this call also needs the transaction ID.
        /// </summary>
        void SendOrderCompleteEventToGA(SessionBag sessionBag, string transactionID);

        void SendProductViewToGA(SearchItem searchItem);

        void SendStartActionEventToMPulse(string eventLabel);

        void SendStopActionEventToMPulse();

        /// <summary>
        /// Pass the ID returned here to SendStopActionTimerToMPulse to end that timer. The plain
        /// start and stop calls above take no ID.
        /// </summary>
        string GenerateStartActionTimerToMPulseID(string eventLabel);

        void SendStopActionTimerToMPulse(string timerID);

        string GetAnalyticsProperty(string key);

        void SetFirebaseUserProperty(string propertyName, string propertyValue);

        void TrackApplicationBuildType(string appVersion, string appBuildType);

        /// <summary>
        /// Returns a bool for the given JSON text.
        /// </summary>
        bool ProcessJsonWebResponse(string json);

        void TrackBridgeEvent(string name, string json, Dictionary<object, object> additionalParams);

        /// <summary>
        /// Returns Dictionary&lt;object, object&gt;, the same type the three-argument
        /// TrackBridgeEvent takes as additionalParams.
        /// </summary>
        Dictionary<object, object> ValidateAnalyticsModel(string name, string json);

        void TrackBridgeEvent(string name, string json);
    }
}
