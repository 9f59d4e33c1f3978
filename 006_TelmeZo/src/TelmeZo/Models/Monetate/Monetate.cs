/*
 * Defines the request, event and response shapes sent to and received from the Monetate API, plus
 * the product feed items used as recommendations. Each event subclass takes its eventType from a
 * shared string table, picked by index in its constructor. MonetateRequest looks up the client
 * session in the IoC container to fill customerId and channel. The constructor that takes events
 * also reads a cached monetateId and puts a decision request in front of the given events.
 * Decision responses carry actions, and the items of an action become MonetateProductFeed objects,
 * which format their price through the session's currency.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Akavache;
using Newtonsoft.Json;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;

namespace TelmeZo.Models.Monetate
{
    public class MonetateBannerContentData
    {
        public string imageURL { get; set; }
        public string variable { get; set; }
        public string messageType { get; set; }
        public string CountdownEndTime { get; set; }
    }

    public class MonetateAction
    {
        /// <summary>
        /// Holds the content fields for the action, such as image, variable, message type and
        /// countdown. Items is filled from the JSON "items" property.
        /// </summary>
        public MonetateJSON json { get; set; }
        public string actionType { get; set; }
        public int actionId { get; set; }

        [JsonProperty("items")]
        public List<MonetateProductFeed> Items { get; set; }
    }
    public class MonetateActionResponse
    {
        public string requestId { get; set; }
        public MonetateAction[] actions { get; set; }
    }
    public class MonetateCartEvent : MonetateEvent
    {
        public MonetateCartLine[] cartLines { get; set; }

        public MonetateCartEvent()
        {
            // Index 1 of EventTypes, the cart context event.
            eventType = EventTypes[1];
        }

    }
    public class MonetateCartLine
    {
        public string sku { get; set; }
        public string pid { get; set; }
        public int quantity { get; set; }
        public string currency { get; set; }
        public string value { get; set; }
    }
    public class MonetateDecisionEvent : MonetateEvent
    {
        public string account { get; set; }
        public string domain { get; set; }
        public string instance { get; set; }
        public string requestId { get; set; }
        public string[] actionTypes { get; set; }

        public MonetateDecisionEvent()
        {
            // Index 4 of EventTypes, the decision request. MonetateRequest(events) puts one of
            // these at the front of its event list.
            eventType = EventTypes[4];
        }
    }

    public class MonetateDecisionResponse
    {
        public MonetateActionResponse[] responses { get; set; }
    }
    /// <summary>
    /// The base of every event. EventTypes is a per-instance field marked JsonIgnore, so it is
    /// never sent. Subclasses choose their type by index, so reordering this array changes the
    /// eventType of every subclass. A plain MonetateEvent keeps eventType null.
    /// </summary>
    public class MonetateEvent
    {
        [JsonIgnore]
        public string[] EventTypes = { "monetate:context:PageView", "monetate:context:Cart", "monetate:context:Purchase", "monetate:context:ProductView", "monetate:decision:DecisionRequest", "monetate:context:ProductDetailView", "monetate:context:CustomVariables" };

        public string eventType { get; set; }
    }
    public class MonetateJSON
    {
        public string feed_id { get; set; }
        public string variable { get; set; }
        public string imageURL { get; set; }
        public string messageType { get; set; }
        public string controlGroupType { get; set; }
        public string countDownEndTime { get; set; }
        public string[] features { get; set; }
    }
    public class MonetatePageViewEvent : MonetateEvent
    {
        public string pageType { get; set; }
        public string path { get; set; }
        public string url { get; set; }

        public MonetatePageViewEvent()
        {
            // Index 0 of EventTypes, the page view event.
            eventType = EventTypes[0];
        }
    }

    public class MonetateProductViewEvent : MonetateEvent
    {
        public string[] products { get; set; }

        public MonetateProductViewEvent()
        {
            // Index 3 of EventTypes, the product view event. It carries product ids as plain
            // strings, unlike MonetateProductDetailEvent.
            eventType = EventTypes[3];
        }
    }
    public class MonetatePurchaseEvent : MonetateEvent
    {
        public string purchaseId { get; set; }
        public MonetatePurchaseLine[] purchaseLines { get; set; }

        public MonetatePurchaseEvent()
        {
            // Index 2 of EventTypes, the purchase event.
            eventType = EventTypes[2];
        }
    }
    public class MonetatePurchaseLine
    {
        public string sku { get; set; }
        public string pid { get; set; }
        public int quantity { get; set; }
        public string currency { get; set; }
        public string value { get; set; }
    }
    public class MonetateRequest
    {
        /// <summary>
        /// The setter is private, so customerId is set only by the constructors below.
        /// </summary>
        public string customerId { get; private set; }

        /// <summary>
        /// When monetateId is null it is left out of the JSON entirely, not sent as null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string monetateId { get; set; }

        public MonetateEvent[] events { get; set; }
        public string channel { get; set; }


        /// <summary>
        /// Runs the parameterless constructor first, which fills customerId and channel from the
        /// session. It then overwrites customerId with rpid, even when rpid is null or empty.
        /// </summary>
        public MonetateRequest(string rpid)
            : this()
        {
            this.customerId = rpid;
        }

        /// <summary>
        /// Uses the RPId cookie when it is non-empty, otherwise the session's VisitorId, and ""
        /// when the session or those parts are null. On a new object customerId is still null here,
        /// so this branch runs on every call. channel joins account, instance and domain with
        /// slashes, for example "acc/inst/dom". That line needs a resolved session whose AppConfig
        /// is set.
        /// </summary>
        public MonetateRequest()
        {
            var clientSession = (ClientSession)IoCContainer.Current.Resolve<IClientSession>();
            if (customerId.IsNullOrEmpty())
            {
                customerId = !string.IsNullOrEmpty(clientSession?.AppCookies?.RPId) ? clientSession?.AppCookies?.RPId ?? "" : clientSession?.CurrentSession?.VisitorId ?? "";
            }
            channel = clientSession.AppConfig.IntelRecAccount + "/" + clientSession.AppConfig.IntelRecInstance + "/" + clientSession.AppConfig.IntelRecDomain;
        }

        /// <summary>
        /// This constructor leaves channel unset. customerId comes from the RPId cookie or else
        /// VisitorId. The given events are copied into a new list, so the caller's array is left as
        /// it was, and a null array throws from the List constructor.
        /// </summary>
        public MonetateRequest(MonetateEvent[] events)
        {
            var clientSession = (ClientSession)IoCContainer.Current.Resolve<IClientSession>();
            customerId = string.IsNullOrEmpty(clientSession?.AppCookies?.RPId) ? clientSession.CurrentSession.VisitorId : clientSession.AppCookies.RPId;

            // Reads the cached monetateId. A missing key or a read error becomes "", which leaves
            // monetateId null. The read completes before the constructor returns.
            var cachedMonetateId = BlobCache.LocalMachine.GetObject<string>("monetateId")
                                    .Catch(Observable.Return(""))
                                    .Wait();
            if (!cachedMonetateId.IsNullOrEmpty())
            {
                this.monetateId = cachedMonetateId;
            }


            var eventsList = new List<MonetateEvent>(events);
            // The decision event goes in at index 0, so the events sent always begin with the
            // decision request and then list the caller's events in their order. Its account,
            // domain and instance come from the same AppConfig values that the other constructor
            // joins into channel.
            eventsList.Insert(0, new MonetateDecisionEvent
            {
                account = clientSession.AppConfig.IntelRecAccount,
                domain = clientSession.AppConfig.IntelRecDomain,
                instance = clientSession.AppConfig.IntelRecInstance,
                requestId = "ABC123"
            });
            this.events = eventsList.ToArray();
        }
    }
    public class MonetateProductModel
    {
        public string productId { get; set; }
    }

    /// <summary>
    /// The client session is looked up once for each item, including when Json.NET builds items
    /// while reading a response. So the IoC container must be ready before responses are parsed.
    /// </summary>
    public class MonetateProductFeed : IRecommendedItem
    {
        private readonly ClientSession clientSession;

        public MonetateProductFeed()
        {
            clientSession = (ClientSession)IoCContainer.Current.Resolve<IClientSession>();
        }

        [JsonProperty("title")]
        public string ProductTitle { get; set; }

        /// <summary>
        /// Only reachable through IRecommendedItem. It formats SalePrice when set, otherwise Price,
        /// otherwise 0. For example, Price 20 with SalePrice 15 formats 15, and both null formats
        /// 0.
        /// </summary>
        string IRecommendedItem.FormattedPrice => clientSession.ContentConfig.Currency.FormattedPrice(SalePrice ?? Price.GetValueOrDefault());

        [JsonProperty("price")]
        public double? Price { get; set; }

        [JsonProperty("itemGroupId")]
        public string ItemNumber { get; set; }

        [JsonProperty("imageLink")]
        public string ProductImage { get; set; }

        [JsonProperty("link")]
        public string Link { get; set; }

        [JsonProperty("salePrice")]
        public double? SalePrice { get; set; }

        [JsonProperty("productType")]
        public string ProductType { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Url has no JsonProperty, so Json.NET binds it by its own name. It is not filled from
        /// "link", which goes to Link.
        /// </summary>
        public string Url { get; set; }
    }
    public class MonetateProductDetailEvent : MonetateEvent
    {
        public MonetateProductModel[] products { get; set; }

        public MonetateProductDetailEvent()
        {
            // Index 5 of EventTypes, the product detail view. It sends product ids wrapped in
            // objects.
            eventType = EventTypes[5]; 
        }
    }

    /// <summary>
    /// The outer response envelope. meta carries a status code and a monetateId, and data holds the
    /// decision responses.
    /// </summary>
    public class MonetateDecisionResponseUnfiltered
    {
        public MonetateMetaResponse meta { get; set; }
        public MonetateDecisionResponse data { get; set; }
    }

    public class MonetateMetaResponse
    {
        public int code { get; set; }
        public string monetateId { get; set; }
    }

    public class MonetateCustomVariablesEvent : MonetateEvent
    {
        public MonetateCustomVariables[] customVariables { get; set; }

        public MonetateCustomVariablesEvent()
        {
            // Index 6 of EventTypes, the custom variables event. It carries variable and value
            // pairs as strings.
            eventType = EventTypes[6];
        }
    }
    public class MonetateCustomVariables
    {
        public string variable { get; set; }
        public string value { get; set; }
    }
}
