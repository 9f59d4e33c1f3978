/*
 * Forwards the app's analytics calls on Android to Google Analytics through a classic Tracker, and
 * to Firebase Analytics, Branch, Localytics and mPulse, reshaping each call's arguments into the
 * form the target SDK takes. Initialise creates the static tracker and resolves the Firebase key
 * strings. Until it runs, hits sent through Tracker?. are silently dropped, and the Firebase item
 * methods have no key names to use. Custom dimensions and metrics are written onto the shared
 * tracker with Set, so they travel with every later hit until they are overwritten. JSON payloads
 * either go through ProcessJsonWebResponse, which maps ecommerce events to Firebase's standard
 * events, or through TrackBridgeEvent, which flattens them into a Firebase parameter bundle.
 */
using Android;
using Android.Gms.Analytics;
using Android.Gms.Analytics.Ecommerce;
using Android.Gms.Analytics.HitBuilders;
using Android.OS;
using BranchXamarinSDK;
using Com.Lorvetec.Mpulse.Core;
using Firebase.Analytics;
using LocalyticsXamarin.Common;
using LocalyticsXamarin.Shared;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeZo;
using TelmeZo.Extensions;
using TelmeZo.Models;
using TelmeZo.Services;
using Plugin.CurrentActivity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using TelmeZo.Models.ShoppingList;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;
using static BranchXamarinSDK.BranchEvent;
using static Firebase.Analytics.FirebaseAnalytics;
using FirebaseAnalytics = Firebase.Analytics.FirebaseAnalytics;
using Product = Android.Gms.Analytics.Ecommerce.Product;

namespace NorviVio
{
    /// <summary>
    /// Serves both IAnalyticsService and IAnalytics. GA and Tracker are static, so calling
    /// Initialise on any one instance configures Google Analytics for every instance.
    /// </summary>
    public class AnalyticsDroid : IAnalyticsService, IAnalytics
    {

        /// <summary>
        /// Set only by Initialise and kept so the tracker's owning instance stays referenced, with
        /// its local dispatch period configured.
        /// </summary>
        private static GoogleAnalytics GA;
        /// <summary>
        /// Null until Initialise runs. Most methods reach it through Tracker?., so calls made
        /// before then send nothing. GAClientId does not guard against null and throws instead.
        /// </summary>
        private static Tracker Tracker;
        /// <summary>
        /// Resolved when the object is constructed, using the current activity's application
        /// context, so an instance can only be created once that context is available.
        /// </summary>
        private FirebaseAnalytics _firebaseAnalytics = FirebaseAnalytics.GetInstance(CrossCurrentActivity.Current.AppContext);
        /// <summary>
        /// Supplies the Firebase parameter key names, such as item id, price and currency, used by
        /// every BundleItem overload. It is null until Initialise resolves it.
        /// </summary>
        private IFirebaseStrings _firebaseStrings;

        /// <summary>
        /// One Localytics SDK instance shared across the process; profile attributes are written to
        /// it at either application or organization scope.
        /// </summary>
        LocalyticsSDK localytics = LocalyticsSDK.SharedInstance;

        /// <summary>
        /// Resolved from the IoC container when the object is created, so IClientSession must
        /// already be registered at that point. SendCountryAndLanguageToLocalytics reads the
        /// selected country from it.
        /// </summary>
        private readonly IClientSession _clientSession = IoCContainer.Current.Resolve<IClientSession>();
        /// <summary>
        /// Holds the Measurement Protocol custom-dimension keys "&amp;cd0" through "&amp;cd19", so
        /// ElementAt(n) yields "&amp;cdn". An index of 20 or more throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        List<string> customDimensionCode;

        /// <summary>
        /// Sent as the currency on every Firebase item event and on Google Analytics transaction
        /// and item hits.
        /// </summary>
        private const string CurrencyCode = "GBP";
        /// <summary>
        /// Starts empty and is filled only by SendRpidToLocalytics. AddRpidToBranchEvent attaches
        /// it to Branch events only while it is non-empty.
        /// </summary>
        private string Rpid = "";

        public AnalyticsDroid()
        {
            // Builds the 20 custom-dimension keys once; the loop runs i from 0 to 19, producing
            // "&cd0" up to "&cd19".
            customDimensionCode = new List<string>();
            for (int i = 0; i < 20; i++)
            {
                customDimensionCode.Add($"&cd{i}");
            }
        }

        public string GAClientId
        {
            get
            {
                // "&cid" is the Measurement Protocol client id parameter. If Initialise has not
                // run, Tracker is null and this getter throws NullReferenceException.
                return Tracker.Get("&cid");
            }
        }

        /// <summary>
        /// Must be called before any Google Analytics or Firebase item method. It resolves the
        /// Firebase key strings, creates the tracker for gaKey, and writes the device model,
        /// platform and language dimensions that every later hit carries.
        /// </summary>
        public void Initialise(Android.Content.Context context, string gaKey)
        {
            _firebaseStrings = IoCContainer.Current.Resolve<IFirebaseStrings>();

            GA = GoogleAnalytics.GetInstance(context);
            // Hits are queued locally and dispatched on a 10-second period rather than one at a
            // time.
            GA.SetLocalDispatchPeriod(10);
            Tracker = GA.NewTracker(gaKey);

            Tracker.EnableExceptionReporting(true);
            // Automatic per-activity screen tracking is turned off, so screen views come only from
            // explicit calls such as TrackScreenName.
            Tracker.EnableAutoActivityTracking(false);
            Tracker.EnableAdvertisingIdCollection(true);

            // Brand and model are joined with two spaces, for example a brand of "Pixel" and a
            // model of "7" become "Pixel  7". The result is stored in dimension "&cd1".
            var model = $"{Android.OS.Build.Brand}  {Android.OS.Build.Model}";
            Tracker?.Set(customDimensionCode.ElementAt(1), model);
            // Dimension "&cd5" is fixed at "app" for every hit from this tracker.
            Tracker?.Set(customDimensionCode.ElementAt(5), "app");
            // Falls back to "en_gb" when BaseService.LanguageCode is null. SendLanguageCodeToGA
            // later overwrites the same dimension.
            Tracker?.Set(customDimensionCode.ElementAt((int)CustomDimension.LanguageCode), BaseService.LanguageCode ?? "en_gb");
        }

        /// <summary>
        /// Sends a named custom event to Branch, with the stored RPID attached when there is one.
        /// </summary>
        public void TagEvent(string name)
        {
            var branchEvent = new BranchEvent(name);

            try
            {
                // A BranchException is caught and ignored, so a failed Branch send never reaches
                // the caller.
                Branch.GetInstance().SendEvent(AddRpidToBranchEvent(branchEvent));
            }
            catch (BranchException)
            {
            }
        }


        /// <summary>
        /// Sends a Google Analytics event whose label is every attribute flattened into text. A
        /// null attributes dictionary makes the foreach throw.
        /// </summary>
        public void TagEvent(string category, string Name, IDictionary<string, string> attributes)
        {
            var eventBuilder = new EventBuilder();
            eventBuilder.SetCategory(category);
            eventBuilder.SetAction(Name);

            var sb = new StringBuilder();

            foreach (var kvp in attributes)
            {
                // Each pair is appended as "key: value, ", so {"a":"1","b":"2"} gives the label
                // "a: 1, b: 2, ", trailing separator included. An empty dictionary gives an empty
                // label.
                sb.Append($"{kvp.Key}: {kvp.Value}, ");
            }

            eventBuilder.SetLabel(sb.ToString());

            // Stores Name on the tracker under the key named by category. Because tracker fields
            // persist, this pair is also sent with every later hit.
            Tracker?.Set(category, Name);
            Tracker?.Send(eventBuilder.Build());
        }

        /// <summary>
        /// Builds and sends the same labelled event as the three-argument overload, with the label
        /// formed the same way.
        /// </summary>
        public void TagEvent(string category, string Name, IDictionary<string, string> attributes, long orderValue)
        {
            var eventBuilder = new EventBuilder();
            eventBuilder.SetCategory(category);
            eventBuilder.SetAction(Name);

            var sb = new StringBuilder();

            foreach (var kvp in attributes)
            {
                sb.Append($"{kvp.Key}: {kvp.Value}, ");
            }

            eventBuilder.SetLabel(sb.ToString());

            Tracker?.Set(category, Name);
            Tracker?.Send(eventBuilder.Build());
        }

        /// <summary>
        /// Sends a Google Analytics enhanced-ecommerce purchase hit whose revenue is orderValue,
        /// with the long widened to a double.
        /// </summary>
        public void Complete(string category, string Name, IDictionary<string, string> attributes, long orderValue)
        {
            var builder = new EventBuilder();
            builder.SetCategory(category);
            builder.SetAction(Name);
            // SetAll copies the attribute dictionary straight into the hit's parameters, so its
            // keys have to be Measurement Protocol parameter names to mean anything.
            builder.SetAll(attributes);

            var productAction = new ProductAction("purchase");
            productAction.SetTransactionRevenue(orderValue);
            builder.SetProductAction(productAction);
            Tracker?.Set(category, Name);

            // The screen name "transaction" stays set on the tracker and is carried by later hits
            // until TrackScreenName or another SetScreenName call replaces it.
            Tracker?.SetScreenName("transaction");
            Tracker?.Send(builder.Build());
        }

        /// <summary>
        /// Sends a plain Google Analytics event with category, action and label and no value.
        /// </summary>
        public void TrackEvent(string category, string action, string label)
        {
            var eventBuilder = new EventBuilder();
            eventBuilder.SetCategory(category);
            eventBuilder.SetAction(action);
            eventBuilder.SetLabel(label);

            Tracker?.Send(eventBuilder.Build());
        }


        /// <summary>
        /// Same as the three-argument overload, but also attaches the integer event value.
        /// </summary>
        public void TrackEvent(string category, string action, string label, int value)
        {
            var eventBuilder = new EventBuilder();
            eventBuilder.SetCategory(category);
            eventBuilder.SetAction(action);
            eventBuilder.SetLabel(label);
            eventBuilder.SetValue(value);

            Tracker?.Send(eventBuilder.Build());
        }


        #region Firebase

        /// <summary>
        /// Logs a Firebase event named by category that carries a single string parameter. For
        /// example ("search", "term", "shoes") logs event "search" with term = "shoes".
        /// </summary>
        public void SendEventToFirebase(string category, string action, string param)
        {
            var customEvent = new Bundle();

            customEvent.PutString(action, param);
            _firebaseAnalytics.LogEvent(category, customEvent);
        }

        /// <summary>
        /// Logs eventCategory with every non-empty attribute as a string parameter. The body is the
        /// same as SendEventToFirebase(category, eventParams); TrackBridgeEvent is its caller here.
        /// </summary>
        public void SendWebEventToFirebase(string eventCategory, IDictionary<object, object> attributes)
        {
            var customEvent = new Bundle();
            AddAttributesTo(customEvent, attributes);
            _firebaseAnalytics.LogEvent(eventCategory, customEvent);
        }

        /// <summary>
        /// AddAttributesTo stringifies each value and drops null or empty ones before the event is
        /// logged.
        /// </summary>
        public void SendEventToFirebase(string category, IDictionary<object, object> eventParams)
        {
            var customEvent = new Bundle();
            AddAttributesTo(customEvent, eventParams);
            _firebaseAnalytics.LogEvent(category, customEvent);
        }

        /// <summary>
        /// Send single item events to Firebase
        /// </summary>
        public void SendEventToFirebase(string category, IShoppingBagItemViewModel item, IDictionary<object, object> additionalAttributes = null)
        {
            // The item's own fields form the event bundle itself, instead of being nested under an
            // items list as the list overloads do.
            Bundle customEvent = BundleItem(item);
            customEvent.PutString(_firebaseStrings.Currency, CurrencyCode);
            // Additional attributes are added after the currency. A key equal to the currency key
            // string therefore replaces "GBP", because Bundle puts overwrite.
            AddAttributesTo(customEvent, additionalAttributes);

            _firebaseAnalytics.LogEvent(category, customEvent);
        }

        /// <summary>
        /// Send multiple item events to Firebase
        /// </summary>
        public void SendEventToFirebase(string eventCategory, IList<BagItem> items, IDictionary<object, object> additionalAttributes = null)
        {
            // Converts each bag item to its own bundle and sends them as Firebase's items array,
            // followed by currency and any extra attributes.
            Bundle customEvent = new Bundle();

            // When items is null, no items parameter is sent, but the event is still logged with
            // the currency.
            if (items != null)
            {
                // The array is sized from the list count and filled by a manual index; each slot
                // is written exactly once.
                var bundleItems = new Bundle[items.Count()];
                int i = 0;
                foreach (var item in items)
                {
                    bundleItems[i] = BundleItem(item);
                    i++;
                }
                customEvent.PutParcelableArrayList(_firebaseStrings.Items, bundleItems);
            }
            customEvent.PutString(_firebaseStrings.Currency, CurrencyCode);
            AddAttributesTo(customEvent, additionalAttributes);

            _firebaseAnalytics.LogEvent(eventCategory, customEvent);
        }

        /// <summary>
        /// Send multiple item events to Firebase
        /// </summary>
        public void SendEventToFirebase(string category, IList<IShoppingBagItemViewModel> items, IDictionary<object, object> additionalAttributes = null)
        {
            // Same flow as the BagItem overload, but each item is a bag view model and all of its
            // values are sent as strings.
            Bundle customEvent = new Bundle();

            if (items != null)
            {
                var bundleItems = new Bundle[items.Count()];
                int i = 0;
                foreach (var item in items)
                {
                    bundleItems[i] = BundleItem(item);
                    i++;
                }
                customEvent.PutParcelableArrayList(_firebaseStrings.Items, bundleItems);
            }
            customEvent.PutString(_firebaseStrings.Currency, CurrencyCode);
            AddAttributesTo(customEvent, additionalAttributes);

            _firebaseAnalytics.LogEvent(category, customEvent);
        }

        /// <summary>
        /// Send multiple item events to Firebase
        /// </summary>
        public void SendEventToFirebase(string category, IList<RecommendedItem> items, IDictionary<object, object> additionalAttributes = null)
        {
            // Same flow, using the RecommendedItem mapping, which has name, id and a numeric
            // price.
            Bundle customEvent = new Bundle();

            if (items != null)
            {
                var bundleItems = new Bundle[items.Count()];
                int i = 0;
                foreach (var item in items)
                {
                    bundleItems[i] = BundleItem(item);
                    i++;
                }
                customEvent.PutParcelableArrayList(_firebaseStrings.Items, bundleItems);
            }
            customEvent.PutString(_firebaseStrings.Currency, CurrencyCode);
            AddAttributesTo(customEvent, additionalAttributes);

            _firebaseAnalytics.LogEvent(category, customEvent);
        }

        /// <summary>
        /// Send multiple search item events to Firebase
        /// </summary>
        public void SendEventToFirebase(string eventCategory, IList<SearchItem> items, IDictionary<object, object> additionalAttributes = null)
        {
            // Search items are mapped with Select. A null element in the list still produces a
            // bundle, with empty strings and a price of 0.
            Bundle customEvent = new Bundle();

            if (items != null)
            {
                var bundleItems = items.Select(x => BundleItem(x)).ToArray();
                customEvent.PutParcelableArrayList(_firebaseStrings.Items, bundleItems);
            }

            customEvent.PutString(_firebaseStrings.Currency, CurrencyCode);
            AddAttributesTo(customEvent, additionalAttributes);

            _firebaseAnalytics.LogEvent(eventCategory, customEvent);
        }

        /// <summary>
        /// Send multiple shopping list item events to Firebase
        /// </summary>
        public void SendEventToFirebase(string eventCategory, IList<ShoppingListItem> items, IDictionary<object, object> additionalAttributes = null)
        {
            // Same flow for shopping list items, whose price comes from GetRawPrice.
            Bundle customEvent = new Bundle();

            if (items != null)
            {
                var bundleItems = items.Select(x => BundleItem(x)).ToArray();
                customEvent.PutParcelableArrayList(_firebaseStrings.Items, bundleItems);
            }

            customEvent.PutString(_firebaseStrings.Currency, CurrencyCode);
            AddAttributesTo(customEvent, additionalAttributes);

            _firebaseAnalytics.LogEvent(eventCategory, customEvent);
        }

        /// <summary>
        /// Price is written under both the Price and Value keys, so value is the unit price and is
        /// not multiplied by any quantity.
        /// </summary>
        private Bundle BundleItem(RecommendedItem item)
        {
            var bundleData = new Bundle();
            bundleData.PutString(_firebaseStrings.ItemName, item.ProductTitle);
            bundleData.PutString(_firebaseStrings.ItemId, item.ItemNumber);
            bundleData.PutDouble(_firebaseStrings.Price, item.Price);
            bundleData.PutDouble(_firebaseStrings.Value, item.Price);
            return bundleData;
        }

        /// <summary>
        /// Every field, price and quantity included, is written with PutString, so these items
        /// carry text rather than numbers. Department goes into the ItemCategory4 key.
        /// </summary>
        private Bundle BundleItem(IShoppingBagItemViewModel item)
        {
            var bundleData = new Bundle();
            bundleData.PutString(_firebaseStrings.ItemName, item.BagItem.Description);
            bundleData.PutString(_firebaseStrings.ItemId, item.BagItem.ItemNumber);
            // The price is stored as the BagItem's value, written as a string under both Price and
            // Value.
            bundleData.PutString(_firebaseStrings.Price, item.BagItem.Price);
            bundleData.PutString(_firebaseStrings.Value, item.BagItem.Price);
            bundleData.PutString(_firebaseStrings.ItemCategory, item.BagItem.ItemCategory);
            bundleData.PutString(_firebaseStrings.ItemCategory4, item.BagItem.Department);
            bundleData.PutString(_firebaseStrings.Quantity, item.BagItem.Quantity.ToString());
            return bundleData;
        }

        /// <summary>
        /// Sends no item name. The option number becomes the variant and the quantity is sent as
        /// text, while price is numeric.
        /// </summary>
        private Bundle BundleItem(BagItem item)
        {
            var bundleData = new Bundle();
            bundleData.PutString(_firebaseStrings.ItemId, item.ItemNumber);
            bundleData.PutString(_firebaseStrings.ItemVariant, item.OptionNumber.ToString());
            bundleData.PutString(_firebaseStrings.Quantity, item.Quantity.ToString());
            bundleData.PutDouble(_firebaseStrings.Price, item.Price);
            bundleData.PutDouble(_firebaseStrings.Value, item.Price);
            return bundleData;
        }

        /// <summary>
        /// Builds a bundle from a possibly null search item, giving empty strings for missing text
        /// fields and a parsed price.
        /// </summary>
        private Bundle BundleItem(SearchItem item)
        {
            // A null Price becomes "0", which parses successfully, so MinPrice is only tried when
            // Price is present but unparseable. For example Price "abc" with MinPrice "12.5" gives
            // 12.5, while Price null with MinPrice "12.5" gives 0. If both fail, the price is 0.0.
            if (!Double.TryParse(item?.Price ?? "0", out double price))
            {
                if (!Double.TryParse(item?.MinPrice ?? "0", out price))
                {
                    price = 0.0;
                }
            }

            var bundleData = new Bundle();
            bundleData.PutString(_firebaseStrings.ItemName, item?.Name ?? String.Empty);
            bundleData.PutString(_firebaseStrings.ItemId, item?.ItemNumber ?? String.Empty);
            bundleData.PutDouble(_firebaseStrings.Price, price);
            bundleData.PutDouble(_firebaseStrings.Value, price);
            bundleData.PutString(_firebaseStrings.ItemVariant, item?.Colour ?? String.Empty);
            bundleData.PutString(_firebaseStrings.ItemBrand, item?.Brand ?? String.Empty);

            return bundleData;
        }

        /// <summary>
        /// GetRawPrice is called twice, once for Value and once for Price, and both keys get the
        /// same figure.
        /// </summary>
        private Bundle BundleItem(ShoppingListItem item)
        {
            var bundleData = new Bundle();
            bundleData.PutString(_firebaseStrings.ItemName, item.ItemDescription);
            bundleData.PutString(_firebaseStrings.ItemId, item.ItemNumber);
            bundleData.PutDouble(_firebaseStrings.Value, item.GetRawPrice());
            bundleData.PutDouble(_firebaseStrings.Price, item.GetRawPrice());
            return bundleData;
        }

        /// <summary>
        /// Copies a loosely typed dictionary into a bundle as string parameters. A null dictionary
        /// adds nothing.
        /// </summary>
        private void AddAttributesTo(Bundle bundle, IDictionary<object, object> dictionary)
        {
            if (dictionary != null)
            {
                foreach (KeyValuePair<object, object> pair in dictionary)
                {
                    // Values are stringified and skipped when null or empty, so a key is never
                    // sent with an empty value.
                    var extra = pair.Value?.ToString();
                    if (!string.IsNullOrEmpty(extra))
                    {
                        // Keys are stringified as well. Two keys whose ToString results match
                        // overwrite each other, and the later one in enumeration order wins.
                        bundle.PutString(pair.Key.ToString(), extra);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Sets the current screen on the tracker and then sends a screen view. The screen name
        /// persists for later event hits too.
        /// </summary>
        public void TrackScreenName(string name)
        {
            var eventBuilder = new ScreenViewBuilder();

            Tracker?.SetScreenName(name);
            Tracker?.Send(eventBuilder.Build());
        }

        public void AddCustomerReference(string customerReference)
        {
            return;
        }

        public void AddCustomerProfile(string profileName, object value)
        {
            if (value is DateTime)
            {
                var dateTime = (DateTime)value;
                dateTime = dateTime.ToUniversalTime();
                var span = dateTime.Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
                var time = span.TotalMilliseconds;
            }
        }

        /// <summary>
        /// Increments two separate profile counters by one, one at application scope and one at
        /// organization scope, under the same name.
        /// </summary>
        public void IncrementCustomerProfile(string profileName)
        {
            localytics.IncrementProfileAttribute(1, profileName, XFLLProfileScope.Application);
            localytics.IncrementProfileAttribute(1, profileName, XFLLProfileScope.Organization);
        }

        public void ExtendCustomerProfile(string profileName, object value)
        {
            if (value is DateTime)
            {
                var dateTime = (DateTime)value;
                dateTime = dateTime.ToUniversalTime();
                var span = dateTime.Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
                var time = span.TotalMilliseconds;
            }
        }

        /// <summary>
        /// Sends a Branch PURCHASE event describing the completed order. It then tags a Google
        /// Analytics event and a customer profile value holding the last item number in the bag.
        /// </summary>
        public void TagOrderCompleteBranchEvent(SessionBag sessionBag)
        {
            var branchEvent = new BranchEvent(BranchEventType.PURCHASE);
            // Revenue is the final order value narrowed to float, or 0 when sessionBag is null.
            branchEvent.SetRevenue((float)(sessionBag?.FinalOrderValue ?? 0));
            branchEvent.AddCustomData("ItemCount", sessionBag.ItemCount.ToString() ?? "Null");
            branchEvent.AddCustomData("Net Order Value", sessionBag.FinalOrderValue.ToString() ?? "Null");
            branchEvent.AddCustomData("Delivery Charge", sessionBag.DeliveryCharge.ToString() ?? "Null");
            branchEvent.AddCustomData("Multibuy Discount", sessionBag.MultiBuyDiscount.ToString() ?? "Null");
            branchEvent.AddCustomData("Amount Of Discounts Applied", sessionBag.MultiBuyDiscountedPromotionTypes.Count.ToString() ?? "Null");

            // Each bag item is serialised to JSON and added as its own custom-data entry, keyed by
            // text built from the item number.
            foreach (var item in sessionBag.Items)
            {
                branchEvent.AddCustomData($"Item [{item.ItemNumber}", JsonConvert.SerializeObject(item));
            }

            try
            {
                // BranchException is swallowed, so the follow-up Google Analytics tagging below
                // still runs if the Branch send fails.
                Branch.GetInstance().SendEvent(AddRpidToBranchEvent(branchEvent));
            }
            catch (BranchException)
            {
            }

            // The label sent becomes "Item Number: <number>, " through TagEvent's formatting. The
            // service is resolved from the container, not called on this instance directly.
            IDictionary<string, string> attributes = new Dictionary<string, string>();
            attributes.Add("Item Number", GetLastItemPurchasedFromList(sessionBag));
            IoCContainer.Current.Resolve<IAnalyticsService>().TagEvent("CheckoutCategory", "LastItemPurchasedEvent", attributes);
            Analytics.AddCustomerProfile("LastItemPurchasedEvent", GetLastItemPurchasedFromList(sessionBag) ?? "Blank");
        }

        /// <summary>
        /// Returns the item number of the bag's last item as text, or "Blank".
        /// </summary>
        private string GetLastItemPurchasedFromList(SessionBag sessionBag)
        {
            // A null bag, a null Items list, an empty list or a null last item all end the chain
            // with null, which becomes "Blank".
            var itemPurchased = sessionBag?.Items?.LastOrDefault()?.ItemNumber.ToString();
            if (itemPurchased is null)
            {
                itemPurchased = "Blank";
            }

            return itemPurchased;
        }

        /// <summary>
        /// Sends a Branch COMPLETE_REGISTRATION event whose description marks it as the start of
        /// registration.
        /// </summary>
        public void TagCustomerRegistrationStartedBranchEvent()
        {
            var branchEvent = new BranchEvent(BranchEventType.COMPLETE_REGISTRATION);
            branchEvent.SetDescription("Registration Started");

            try
            {
                Branch.GetInstance().SendEvent(AddRpidToBranchEvent(branchEvent));
            }
            catch (BranchException)
            {
            }
        }


        /// <summary>
        /// Mutates and returns the same event. Branch events sent before SendRpidToLocalytics has
        /// stored an RPID go out without the RPIDForBranch entry.
        /// </summary>
        BranchEvent AddRpidToBranchEvent(BranchEvent branchEvent)
        {
            if (!Rpid.IsNullOrEmpty())
                branchEvent.AddCustomData("RPIDForBranch", Rpid);

            return branchEvent;
        }

        public void SendNameToLocalytics(string firstName = null)
        {
        }

        /// <summary>
        /// For a non-empty rpid, sets the RPID custom dimension on the tracker and stores rpid for
        /// Branch events. It makes no Localytics call.
        /// </summary>
        public void SendRpidToLocalytics(string rpid = null)
        {
            if (!rpid.IsNullOrEmpty())
            {
                // The dimension value is read from ClientSession.Current.AppCookies.RPId, not from
                // the rpid argument; the argument only gates the update and fills the Rpid field.
                Tracker?.Set(customDimensionCode.ElementAt((int)CustomDimension.RPId), ClientSession.Current?.AppCookies?.RPId);
                Rpid = rpid;
            }
        }

        /// <summary>
        /// Writes country and language to Localytics at organization scope, but only when both are
        /// known.
        /// </summary>
        public void SendCountryAndLanguageToLocalytics()
        {
            var countryCode = _clientSession.Country?.CountryCode;

            // If the country code is missing, the method returns before the language is checked,
            // so neither attribute is written.
            if (countryCode is null)
                return;

            var languageCode = _clientSession.Country?.SelectedLanguage?.LanguageCode;
            if (languageCode is null)
                return;

            // Both attributes are set together, after both null checks have passed.
            localytics.SetProfileAttribute("site_country", XFLLProfileScope.Organization, countryCode);
            localytics.SetProfileAttribute("site_country_language", XFLLProfileScope.Organization, languageCode);
        }

        /// <summary>
        /// An empty or null country code leaves the existing Localytics attribute unchanged.
        /// </summary>
        public void SendCountryCodeToLocalytics(string countryCode = null)
        {
            if (!countryCode.IsNullOrEmpty())
                localytics.SetProfileAttribute("site_country", XFLLProfileScope.Organization, countryCode);
        }

        /// <summary>
        /// Overwrites the language dimension set in Initialise, using "en-gb" when languageCode is
        /// null or empty.
        /// </summary>
        public void SendLanguageCodeToGA(string languageCode = null)
        {
            var DimensionLanguage = customDimensionCode.ElementAt((int)CustomDimension.LanguageCode);
            Tracker?.Set(DimensionLanguage, !languageCode.IsNullOrEmpty() ? languageCode : "en-gb");
        }

        /// <summary>
        /// Builds an enhanced-ecommerce product from a bag item, with the brand fixed at "Blank"
        /// and null text fields replaced by "".
        /// </summary>
        private Product CreateProductWithCustomMetric(MobileShoppingBagItem bagItem, int customMetricKey = 0, int customMetricValue = 0)
        {

            var product = new Product();
            product.SetBrand("Blank");
            product.SetCategory(bagItem.ItemCategory ?? "");
            product.SetName(bagItem.Description ?? "");
            product.SetId(bagItem.ItemNumber ?? "");
            product.SetVariant(bagItem.OptionNo ?? "");

            // The key and value swap positions here and again inside AddCustomMetric, so
            // SetCustomMetric ends up with the metric key as its index and the count as its value.
            AddCustomMetric(product, customMetricValue, customMetricKey);

            return product;
        }

        /// <summary>
        /// Search items have no category here, so both brand and category are "Blank". The colour
        /// becomes the variant.
        /// </summary>
        private Product CreateProductWithCustomMetric(SearchItem searchItem, int customMetricKey = 0, int customMetricValue = 0)
        {

            var product = new Product();
            product.SetBrand("Blank");
            product.SetCategory("Blank");
            product.SetName(searchItem.Name ?? "");
            product.SetId(searchItem.ItemNumber ?? "");
            product.SetVariant(searchItem.Colour ?? "");

            AddCustomMetric(product, customMetricValue, customMetricKey);

            return product;
        }

        /// <summary>
        /// Hyphens are stripped from the item number, which is used as both name and id. For
        /// example "123-456" becomes "123456"; a null number gives "".
        /// </summary>
        private Product CreateProductWithCustomMetric(BagItem searchItem, int customMetricKey = 0, int customMetricValue = 0)
        {

            var product = new Product();
            product.SetBrand("Blank");
            product.SetCategory("Blank");
            product.SetName(searchItem.ItemNumber != null ? searchItem.ItemNumber.Replace("-", "") : "");
            product.SetId(searchItem.ItemNumber != null ? searchItem.ItemNumber.Replace("-", "") : "");
            product.SetVariant(searchItem.OptionNumber);

            AddCustomMetric(product, customMetricValue, customMetricKey);

            return product;
        }

        /// <summary>
        /// Attaches a product-level custom metric only when both numbers are non-zero.
        /// </summary>
        private void AddCustomMetric(Product product, int customMetricKey = 0, int customMetricValue = 0)
        {
            // A zero metric key or a zero count skips the metric entirely. SendProductViewToGA's
            // 0, 0 and a bag quantity of 0 therefore add none.
            if (customMetricValue != 0 && customMetricKey != 0)
                product.SetCustomMetric(customMetricValue, customMetricKey);
        }

        /// <summary>
        /// Sends an event hit, not a screen view, with the screen name as its category and
        /// "ScreenView" as the action, after putting a custom metric on the tracker.
        /// </summary>
        public void TrackScreenNameWithCustomMetric(string screenName, string SearchTerm, int customMetricKey, string customMetricValue)
        {
            var eventBuilder = new EventBuilder();

            eventBuilder.SetCategory(screenName);
            eventBuilder.SetAction("ScreenView");
            eventBuilder.SetLabel(SearchTerm ?? "");

            // The metric key is built as "&cm" plus the number, so key 3 becomes "&cm3". Because
            // it is set on the tracker, it also rides on later hits.
            Tracker?.Set($"&cm{customMetricKey}", customMetricValue);

            Tracker?.Send(eventBuilder.Build());
        }

        /// <summary>
        /// Reports a filter selection as an event and stores the filters description in the
        /// FiltersSelected dimension.
        /// </summary>
        public void SendFilterUsageToGA(string filtersAnalyticsString)
        {
            var eventBuilder = new EventBuilder();

            eventBuilder.SetCategory("Filters");
            eventBuilder.SetAction("Selected");
            eventBuilder.SetLabel("Added");
            // This dimension key is built directly from the enum value rather than from
            // customDimensionCode, so it is not limited to the first 20 entries. It persists on
            // the tracker after this hit.
            Tracker?.Set($"&cd{((int)CustomDimension.FiltersSelected)}", filtersAnalyticsString);

            Tracker?.Send(eventBuilder.Build());
        }

        /// <summary>
        /// Sends a "remove" product action for a bag item, with the BagRemove metric equal to the
        /// item's quantity.
        /// </summary>
        public void SendBagItemRemovalToGA(MobileShoppingBagItem shoppingBagItem)
        {
            var eventBuilder = new EventBuilder();
            var productAction = new ProductAction("remove");

            eventBuilder.SetCategory("Bag View");
            eventBuilder.SetAction("Removed");
            eventBuilder.SetLabel(shoppingBagItem.ItemNumber ?? "");
            // The quantity becomes the metric value. A quantity of 0 means no metric is attached.
            eventBuilder.AddProduct(CreateProductWithCustomMetric(shoppingBagItem, (int)CustomMetric.BagRemove, shoppingBagItem.Quantity));
            eventBuilder.SetProductAction(productAction);

            Tracker?.Send(eventBuilder?.Build());
        }

        /// <summary>
        /// Sends an "add" product action with the BagAdd metric equal to the quantity, and records
        /// where the addition came from in a dimension.
        /// </summary>
        public void SendBagItemAdditionToGA(BagItem shoppingBagItem, string origin)
        {
            var eventBuilder = new EventBuilder();
            var productAction = new ProductAction("add");

            eventBuilder.SetCategory("Bag View");
            eventBuilder.SetAction("Added");
            eventBuilder.SetLabel(shoppingBagItem.ItemNumber ?? "");
            eventBuilder.AddProduct(CreateProductWithCustomMetric(shoppingBagItem, (int)CustomMetric.BagAdd, shoppingBagItem.Quantity));
            eventBuilder.SetProductAction(productAction);

            // The origin dimension is set before Send, so it is part of this hit and of every
            // later hit until it is changed.
            Tracker?.Set($"&cd{((int)CustomDimension.BagItemAddOrigin)}", origin);

            Tracker?.Send(eventBuilder?.Build());
        }

        /// <summary>
        /// Reports a quantity change as an add or remove action. For example isAddition true with
        /// incrementalChange 2 sends action "add", event action "BagQuantityIncrease" and BagAdd
        /// metric 2.
        /// </summary>
        public void SendBagQuantityChangeToGA(MobileShoppingBagItem shoppingBagItem, int incrementalChange, bool isAddition)
        {
            var eventBuilder = new EventBuilder();
            var productAction = new ProductAction(isAddition ? "add" : "remove");
            eventBuilder.SetCategory("Bag View");
            eventBuilder.SetAction(isAddition ? "BagQuantityIncrease" : "BagQuantityDecrease");
            eventBuilder.SetLabel(shoppingBagItem.ItemNumber ?? "");

            // The metric index follows the direction of the change, while the metric value is the
            // size of the change.
            var customMetricType = isAddition ? (int)CustomMetric.BagAdd : (int)CustomMetric.BagRemove;
            eventBuilder.AddProduct(CreateProductWithCustomMetric(shoppingBagItem, customMetricType, incrementalChange));
            eventBuilder.SetProductAction(productAction);

            Tracker?.Send(eventBuilder?.Build());
        }

        /// <summary>
        /// Sends a search results event and sets two dimensions: the term, and "Successful" or
        /// "Failed".
        /// </summary>
        public void SendSearchResultsEventToGA(string searchResultsTerm, bool isSuccess)
        {
            var eventBuilder = new EventBuilder();

            eventBuilder.SetCategory("Search Results");
            eventBuilder.SetAction("ScreenView");
            eventBuilder.SetLabel(searchResultsTerm ?? "");

            // Both dimensions stay on the tracker and are carried by later hits until they are
            // reset.
            Tracker?.Set($"&cd{(int)CustomDimension.SearchResultsTerm}", searchResultsTerm);
            Tracker?.Set($"&cd{(int)CustomDimension.SearchResultsSuccessful}", isSuccess ? "Successful" : "Failed");

            Tracker?.Send(eventBuilder?.Build());
        }

        /// <summary>
        /// Sends classic ecommerce hits for a completed order, one transaction hit and then one
        /// item hit per bag item. All of them share transactionID.
        /// </summary>
        public void SendOrderCompleteEventToGA(SessionBag sessionBag, string transactionID)
        {
            // Nothing at all is sent when transactionID is null or empty.
            if (!transactionID.IsNullOrEmpty())
            {
                var eventBuilder = new TransactionBuilder();

                eventBuilder.SetTransactionId(transactionID);
                // Revenue uses the goods value and shipping uses the delivery charge, both in GBP.
                eventBuilder.SetRevenue(sessionBag.OrderGoodsValue);
                eventBuilder.SetShipping(sessionBag.DeliveryCharge);
                eventBuilder.SetCurrencyCode(CurrencyCode);

                Tracker?.Send(eventBuilder?.Build());

                // The foreach casts each bag entry to MobileShoppingBagItem. Each item hit is
                // linked to the transaction through the same id.
                foreach (MobileShoppingBagItem mobileShoppingBagItem in sessionBag.Items)
                {
                    var itemBuilder = new ItemBuilder();
                    itemBuilder.SetTransactionId(transactionID);
                    itemBuilder.SetName(mobileShoppingBagItem?.Description ?? "");
                    itemBuilder.SetSku(mobileShoppingBagItem?.ItemNumber ?? "");
                    itemBuilder.SetCategory(mobileShoppingBagItem?.ItemCategory ?? "");
                    // A null item or a null price converts to 0.
                    itemBuilder.SetPrice(Convert.ToDouble(mobileShoppingBagItem?.Price));
                    itemBuilder.SetQuantity(mobileShoppingBagItem?.Quantity ?? 0);
                    itemBuilder.SetCurrencyCode(CurrencyCode);

                    Tracker?.Send(itemBuilder?.Build());
                }
            }
        }

        /// <summary>
        /// Sends an enhanced-ecommerce "detail" action for a product. A null search item sends
        /// nothing.
        /// </summary>
        public void SendProductViewToGA(SearchItem searchItem)
        {
            if (searchItem != null)
            {
                var eventBuilder = new EventBuilder();
                // Passing 0 for both metric arguments means no custom metric is attached.
                eventBuilder.AddProduct(CreateProductWithCustomMetric(searchItem, 0, 0));
                eventBuilder.SetProductAction(new ProductAction(ProductAction.ActionDetail));
                Tracker?.Send(eventBuilder.Build());
            }
        }

        /// <summary>
        /// Sets mPulse's view group to the label and then starts an action with the same label.
        /// SendStopActionEventToMPulse ends the action.
        /// </summary>
        public void SendStartActionEventToMPulse(string eventLabel)
        {
            MPulseBase.SharedInstance().ViewGroup = eventLabel;
            MPulseBase.SharedInstance().StartAction(eventLabel);
        }

        public void SendStopActionEventToMPulse()
        {
            MPulseBase.SharedInstance().StopAction();
        }

        /// <summary>
        /// Starts an mPulse timer named with a fixed prefix, so "Login" becomes "WIFI - Pre -
        /// Android-Login". The returned id has to be passed to SendStopActionTimerToMPulse.
        /// </summary>
        public string GenerateStartActionTimerToMPulseID(string eventLabel)
        {
            return MPulseBase.SharedInstance().StartTimer($"WIFI - Pre - Android-{eventLabel}");
        }

        /// <summary>
        /// Stops the timer whose id came from GenerateStartActionTimerToMPulseID.
        /// </summary>
        public void SendStopActionTimerToMPulse(string timerID)
        {
            MPulseBase.SharedInstance().StopTimer(timerID);
        }

        /// <summary>
        /// Reads a tracker field by its parameter key, or returns an empty string when Initialise
        /// has not created the tracker yet.
        /// </summary>
        public string GetAnalyticsProperty(string key)
        {
            var retString = string.Empty;

            if (Tracker != null)
                retString = Tracker.Get(key);

            return retString;
        }

        /// <summary>
        /// Sets a Firebase user property. ProcessUserPropertiesIfPresent feeds values into it from
        /// JSON payloads.
        /// </summary>
        public void SetFirebaseUserProperty(string propertyName, string propertyValue)
        {
            _firebaseAnalytics.SetUserProperty(propertyName, propertyValue);
        }

        /// <summary>
        /// Sends event category "App_Build", with the build type as the action and the app version
        /// as the label.
        /// </summary>
        public void TrackApplicationBuildType(string appVersion, string appBuildType)
        {
            TrackEvent("App_Build", appBuildType, appVersion);
        }

        /// <summary>
        /// Parses a JSON payload and logs the matching Firebase ecommerce event. It returns true
        /// for the four recognised event names, even when their step check logs nothing.
        /// Unrecognised events are logged generically and return false. Any exception, such as
        /// invalid JSON or a missing required token, also returns false.
        /// </summary>
        public bool ProcessJsonWebResponse(string json)
        {
            //Check if it json is valid for tracking
            bool isSuccessful = true;
            var bundle = new Bundle();

            try
            {
                JToken eventType, eventCommand;
                JToken ecommerce = null, checkout = null, purchase = null, actionField = null, products = null;
                string option = null;

                JObject result = JObject.Parse(json);

                result.TryGetValue("event", out eventType);
                result.TryGetValue("command", out eventCommand);

                var eventValue = eventType?.ToString();
                var commandValue = eventCommand?.ToString();

                // The ecommerce object is looked up only when an event name exists. The recognised
                // cases below dereference it directly, so a payload without it throws and returns
                // false.
                if (!eventValue.IsNullOrEmpty())
                    result.TryGetValue("ecommerce", out ecommerce);

                switch (eventValue)
                {
                    // Handles a checkout option. Only step "2" is treated as the shipping step and
                    // produces add_shipping_info.
                    case "checkoutOption":
                        if (ecommerce.HasValues)
                        {
                            //Process checkout_option string
                            checkout = ecommerce.SelectToken("checkout_option");

                            if (checkout != null)
                            {
                                actionField = checkout.SelectToken("actionField");
                                var step = actionField?.SelectToken("step")?.ToString();
                                option = actionField?.SelectToken("option")?.ToString();

                                if (step == "2")
                                {
                                    // The delivery fields come from the top level of the payload,
                                    // not from ecommerce. A missing field is put into the bundle
                                    // as a null string.
                                    result.TryGetValue("delivery_method_selected", out eventType);
                                    bundle.PutString("delivery_method_selected", eventType?.ToString());
                                    result.TryGetValue("delivery_method", out eventType);
                                    bundle.PutString("delivery_method", eventType?.ToString());
                                    result.TryGetValue("delivery_date", out eventType);
                                    bundle.PutString("delivery_date", eventType?.ToString());
                                    result.TryGetValue("delivery_date_slot", out eventType);
                                    bundle.PutString("delivery_date_slot", eventType?.ToString());
                                    result.TryGetValue("delivery_welvalin_day", out eventType);
                                    bundle.PutString("delivery_welvalin_day", eventType?.ToString());
                                    // The checkout option's "option" value becomes Firebase's
                                    // shipping_tier.
                                    bundle.PutString("shipping_tier", option);

                                    _firebaseAnalytics.LogEvent("add_shipping_info", bundle);
                                }
                            }
                        }
                        break;
                    // An enhanced-ecommerce checkout whose actionField step is "2" logs
                    // begin_checkout. Products are read from ecommerce.products, alongside the
                    // checkout object.
                    case "ee-checkout":
                        checkout = ecommerce.SelectToken("checkout");
                        purchase = ecommerce.SelectToken("purchase");
                        var currencyCode = ecommerce.SelectToken("currencyCode");

                        if (checkout != null)
                        {
                            actionField = checkout.SelectToken("actionField");
                            // A missing products token makes CreateItemsBundle throw, which ends
                            // this call with false and no event.
                            products = ecommerce.SelectToken("products");
                            var step = actionField.SelectToken("step")?.ToString();

                            if (step == "2")
                            {
                                var itemsBundle = CreateItemsBundle(products);
                                bundle.PutParcelableArrayList("items", itemsBundle);
                                if (!currencyCode.IsNullOrEmpty())
                                    bundle.PutString("currency", currencyCode?.ToString());
                                _firebaseAnalytics.LogEvent("begin_checkout", bundle);
                                // Localytics receives a matching "Begin Checkout" tag with no
                                // attributes.
                                localytics.TagEvent("Begin Checkout");
                            }
                        }
                        break;

                    // Handles a completed purchase. It builds the Firebase purchase bundle and a
                    // parallel dictionary that feeds the Localytics "Ended Checkout" event.
                    case "ee-transaction":
                        purchase = ecommerce.SelectToken("purchase");
                        currencyCode = ecommerce.SelectToken("currencyCode");

                        if (purchase != null)
                        {
                            products = purchase.SelectToken("products");

                            if (products != null)
                            {
                                Dictionary<object, object> purchaseObject = new Dictionary<object, object>();
                                actionField = purchase.SelectToken("actionField");

                                // Inside actionField, id, affiliation, revenue, shipping, coupon
                                // and the currencyCode token must all be present. A missing one
                                // makes Value throw, and the outer catch returns false before any
                                // purchase event is logged.
                                if (actionField != null)
                                {
                                    var transactionId = actionField.SelectToken("id");
                                    bundle.PutString("transaction_id", transactionId.Value<string>());
                                    purchaseObject.Add("transaction_id", transactionId.Value<string>());

                                    var transactionAffiliation = actionField.SelectToken("affiliation");
                                    bundle.PutString("affiliation", transactionAffiliation.Value<string>());
                                    purchaseObject.Add("affiliation", transactionAffiliation.Value<string>());

                                    var transactionValue = actionField.SelectToken("revenue");
                                    // Revenue is read as a double and sent as Firebase's value, so
                                    // "49.99" or 49.99 in the JSON both become 49.99.
                                    bundle.PutDouble("value", transactionValue.Value<double>());
                                    purchaseObject.Add("value", transactionValue.Value<double>());

                                    var transactionShipping = actionField.SelectToken("shipping");
                                    bundle.PutDouble("shipping", transactionShipping.Value<double>());
                                    purchaseObject.Add("shipping", transactionShipping.Value<double>());

                                    var transactionCoupon = actionField.SelectToken("coupon");
                                    bundle.PutString("coupon", transactionCoupon.Value<string>());
                                    purchaseObject.Add("coupon", transactionCoupon.Value<string>());

                                    bundle.PutString("currency", currencyCode.Value<string>());
                                    purchaseObject.Add("currency", currencyCode.Value<string>());
                                }

                                // Items are added whether or not actionField was present. The same
                                // Bundle array goes to Firebase and to the Localytics item count.
                                var itemsBundle = CreateItemsBundle(products);
                                bundle.PutParcelableArrayList("items", itemsBundle);
                                purchaseObject.Add("items", itemsBundle);

                                // Localytics is tagged before Firebase, so an exception inside it
                                // prevents the Firebase purchase event.
                                TrackLocalyticsPurchaseEvent(purchaseObject);
                                _firebaseAnalytics.LogEvent("purchase", bundle);
                            }
                        }
                        break;

                    // Handles the payment step. Unlike ee-checkout, products are read from inside
                    // the checkout object, and only step "3" logs add_payment_info.
                    case "checkout":
                        checkout = ecommerce.SelectToken("checkout");

                        if (checkout != null)
                        {
                            actionField = checkout.SelectToken("actionField");
                            products = checkout.SelectToken("products");

                            var step = actionField.SelectToken("step")?.ToString();

                            if (step == "3")
                            {
                                var itemsBundle = CreateItemsBundle(products);
                                bundle.PutParcelableArrayList("items", itemsBundle);
                                _firebaseAnalytics.LogEvent("add_payment_info", bundle);
                            }
                        }
                        break;

                    // Any other event name, including a missing one, is logged as a generic
                    // Firebase event built from the payload's top-level fields.
                    default:

                        // The name falls back from "event" to "command" to "log_event". For
                        // example {"command":"open"} logs "open", and {} logs "log_event".
                        if (string.IsNullOrEmpty(eventValue))
                            eventValue = commandValue.IsNullOrEmpty() ? "log_event" : commandValue;

                        // Building the bundle also sets any recognised user properties as a side
                        // effect, before the event is logged.
                        _firebaseAnalytics.LogEvent(eventValue, CreateBundleFromJObject(result));
                        isSuccessful = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Every failure path returns false, so callers cannot tell a parse error apart
                // from an unrecognised event.
                isSuccessful = false;
            }

            return isSuccessful;
        }

        /// <summary>
        /// Turns the purchase dictionary into Localytics "Ended Checkout" attributes, with zero or
        /// empty defaults for any missing entry.
        /// </summary>
        private void TrackLocalyticsPurchaseEvent(Dictionary<object, object> purchaseObject)
        {
            Dictionary<string, string> attributes = new Dictionary<string, string>();
            double transactionValue = 0;
            double transactionShipping = 0;
            string transactionId = string.Empty;
            var items = new List<Bundle>().ToArray();

            // Each entry is read only when present. A key that is absent, such as when actionField
            // is missing, leaves the default in place.
            if (purchaseObject.ContainsKey("transaction_id"))
                transactionId = (string)purchaseObject.GetValueOrDefault("transaction_id");

            if (purchaseObject.ContainsKey("value"))
                transactionValue = (double)purchaseObject.GetValueOrDefault("value");

            if (purchaseObject.ContainsKey("shipping"))
                transactionShipping = (double)purchaseObject.GetValueOrDefault("shipping");

            if (purchaseObject.ContainsKey("items"))
                items = (Bundle[])purchaseObject.GetValueOrDefault("items");

            // The total adds shipping to revenue, so a value of 40 and shipping of 4.99 give
            // "44.99", and the delivery charge is sent as "4.99".
            attributes.Add("Order Total Incl. Delivery", (transactionValue + transactionShipping).ToString());
            attributes.Add("Order Delivery Charge", transactionShipping.ToString());
            attributes.Add("No. Items in Bag", items.Length.ToString());

            localytics.TagEvent("Ended Checkout", attributes);
            ExtendCustomerProfile("Order References", transactionId);
        }

        /// <summary>
        /// Flattens the top-level properties of a JSON object into a Firebase bundle, keeping each
        /// scalar's type.
        /// </summary>
        private Bundle CreateBundleFromJObject(JObject jObject)
        {
            Bundle eventBundle = new Bundle();

            foreach (JProperty property in jObject.Properties())
            {
                String key = property.Name;
                JToken value = property.Value;

                // Runs for every top-level property, including nested ones, so user properties are
                // set even for values that are left out of the bundle.
                ProcessUserPropertiesIfPresent(key, value.ToString());

                // value.HasValues is true only for tokens with children, so only plain string,
                // number and boolean values (and empty containers) reach the cases below.
                if (!value.HasValues)
                {
                    switch (value.Type)
                    {
                        case JTokenType.Array:
                            break;

                        case JTokenType.Object:
                            break;

                        case JTokenType.Constructor:
                            break;

                        case JTokenType.Property:
                            break;

                        case JTokenType.Comment:
                            break;

                        case JTokenType.String:
                            eventBundle.PutString(key, (String)value);
                            break;

                        case JTokenType.Float:
                            // Floating values are narrowed to float before they are stored.
                            eventBundle.PutFloat(key, (float)value);
                            break;

                        case JTokenType.Integer:
                            // Integers are cast to int. A value outside the int range throws
                            // OverflowException, which ProcessJsonWebResponse turns into a false
                            // result with no event.
                            eventBundle.PutInt(key, (int)value);
                            break;

                        case JTokenType.Boolean:
                            eventBundle.PutBoolean(key, (bool)value);
                            break;

                        default:
                            break;
                    }
                }
            }

            return eventBundle;
        }

        /// <summary>
        /// Converts a JSON array of product objects into Firebase item bundles, renaming the keys
        /// Google Analytics uses to Firebase's item keys.
        /// </summary>
        private Bundle[] CreateItemsBundle(JToken items)
        {
            List<Bundle> itemsBundle = new List<Bundle>();

            // A null items token makes this loop throw. Each element must be an object, because
            // its children are treated as JProperty.
            foreach (JToken jsonItem in items)
            {
                Bundle item = new Bundle();

                foreach (JToken prop in jsonItem)
                {
                    JProperty property = prop as JProperty;
                    var key = property.Name;

                    // Renames known keys and passes all others through unchanged. For example
                    // {"id":"123","dimension28":"Red"} becomes item_id "123" and item_colour
                    // "Red".
                    switch (key)
                    {
                        case "id":
                            key = "item_id";
                            break;
                        case "name":
                            key = "item_name";
                            break;
                        case "variant":
                            key = "item_variant";
                            break;
                        case "category":
                            key = "item_category2";
                            break;
                        case "brand":
                            key = "item_brand";
                            break;
                        case "dimension28":
                            key = "item_colour";
                            break;
                        case "dimension23":
                            key = "item_category1";
                            break;
                        case "dimension21":
                            key = "stockStatus";
                            break;
                    }

                    // Price is parsed as a double and quantity as a long. An unparseable value
                    // becomes 0, because TryParse sets its output to 0 on failure. For example
                    // "9.99" becomes 9.99 and "two" becomes 0.
                    if (key == "price")
                    {
                        Double.TryParse(property.Value.ToString(), out double value);
                        item.PutDouble(key, value);
                    }
                    else if (key == "quantity")
                    {
                        long.TryParse(property.Value.ToString(), out long value);
                        item.PutLong(key, value);
                    }
                    else
                    {
                        // Every other property, including renamed ones and nested values, is
                        // stored as its JSON text.
                        item.PutString(key, property.Value.ToString());
                    }
                }

                itemsBundle.Add(item);
            }

            return itemsBundle.ToArray();
        }

        /// <summary>
        /// Sends a bridge event only when the JSON gives a valid model and additionalParams is not
        /// null; otherwise nothing is logged.
        /// </summary>
        public void TrackBridgeEvent(string name, string json, Dictionary<object, object> additionalParams)
        {
            Dictionary<object, object> sanitisedModel = ValidateAnalyticsModel(name, json);

            if (sanitisedModel != null && additionalParams != null)
            {
                // The extra parameters are merged with Add, so a key already present in the parsed
                // JSON throws ArgumentException out of this method.
                foreach (var pair in additionalParams)
                    sanitisedModel.Add(pair.Key, pair.Value);
                SendWebEventToFirebase(name, sanitisedModel);
            }
        }

        /// <summary>
        /// Returns the payload as a dictionary, or null when the name or JSON is empty, when
        /// parsing fails, or when the result has no entries.
        /// </summary>
        public Dictionary<object, object> ValidateAnalyticsModel(string name, string json)
        {
            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(json))
            {
                try
                {
                    // The deserialised dictionary passes through the Convert extension before its
                    // count is checked.
                    var analyticsModel = JsonConvert.DeserializeObject<Dictionary<object, object>>(json).Convert();
                    return analyticsModel.Count > 0 ? analyticsModel : null;
                }
                catch (Exception ex)
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Copies selected payload fields into Firebase user properties under the same names, and
        /// records a login when the event field equals "userloggedin".
        /// </summary>
        private void ProcessUserPropertiesIfPresent(string key, string value)
        {
            switch (key)
            {
                case "siteCountry":
                case "siteLanguage":
                case "userId":
                case "accountType":
                case "newCustomer":
                case "unlimitedCustomer":
                case "currencyCode":
                    // The value is the token's text, so a nested object under one of these keys is
                    // stored as its JSON text.
                    SetFirebaseUserProperty(key.ToString(), value.ToString());
                    break;

                case "event":
                    // The match is exact and case-sensitive. Only "userloggedin" sets
                    // loggedInStatus to "true", and nothing here ever sets it back.
                    if (value.ToString() == "userloggedin")
                        SetFirebaseUserProperty("loggedInStatus", "true");
                    break;
            }
        }

        /// <summary>
        /// Sends the parsed JSON as a Firebase event named name, with no extra parameters. It skips
        /// silently when ValidateAnalyticsModel returns null.
        /// </summary>
        public void TrackBridgeEvent(string name, string json)
        {
            Dictionary<object, object> sanitisedModel = ValidateAnalyticsModel(name, json);

            if (sanitisedModel != null)
                SendWebEventToFirebase(name, sanitisedModel);
        }
    }
}
