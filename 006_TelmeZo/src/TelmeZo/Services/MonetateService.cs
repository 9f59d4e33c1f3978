/*
 * Builds and posts Monetate decision-engine requests for feature flags, banner content, product
 * recommendations, and tracking of page views, bag contents, viewed products and purchases. Each
 * request-making public call creates a MonetateRequest and fills its monetateId from the local
 * Akavache cache. It then adds events built by the private factory methods and posts the request
 * to the DecisionEngineUrl in the shared ClientSession's AppConfig. GetEnabledFeatures saves the
 * monetateId the engine returns, which later calls read back, and keeps the last enabled feature
 * list in memory so it can be merged without a new request. The banner, recommendation and
 * tracking calls do nothing, or return empty data, when no decision engine URL is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Akavache;
using HtmlAgilityPack;
using TelmeZo.Configuration;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Messages.Braritra;
using TelmeZo.Messages.Monetate;
using TelmeZo.Models;
using TelmeZo.Models.Monetate;
using TelmeZo.Services.Interfaces;
using Newtonsoft.Json.Linq;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Configuration;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using MonetateAction = TelmeZo.Models.Monetate.MonetateAction;
using Newtonsoft.Json;
using System.Reactive.Linq;

namespace TelmeZo.Services
{
    public class MonetateService : BaseService, IMonetateService
    {
        #region Fields

        /// <summary>
        /// Shared session that supplies the engine URL and account settings, feature checks and the
        /// current bag; it is read by nearly every method here.
        /// </summary>
        private readonly ClientSession clientSession;

        #endregion

        #region Variables

        /// <summary>
        /// Enabled features from the last successful feature request. GetEnabledFeatures merges
        /// them into the content configuration when it makes no request; it is emptied before each
        /// new request, so it stays empty if that request fails.
        /// </summary>
        private List<string> CachedMonetateFeatures = new List<string>();

        #endregion

        #region Constructor

        public MonetateService()
        {
            // The cast needs the registered IClientSession to be a ClientSession; any other
            // implementation throws InvalidCastException here.
            clientSession = (ClientSession)IoCContainer.Current.Resolve<IClientSession>();
            // Prepares the base class's request handler before any post is made.
            ResetService();
        }

        #endregion

        #region Enums

        /// <summary>
        /// Picks which action type a decision event asks for: JSON drives banners and features,
        /// IntelRecs drives product recommendations.
        /// </summary>
        public enum MonetateDecisionType
        {
            JSON,
            IntelRecs
        }

        #endregion

        #region Public Methods

        public void ResetService()
        {
            // Re-creates the request handler used by every PostAsync call below, passing the
            // configured API key.
            InitializeApiRequestHandler(null, BuildConfiguration.ConfigAPIKey);
        }

        private MonetateEvent CustomVariablesEvent(Dictionary<string, string> variableValuePairs)
        {
            // Keys and Values of one Dictionary enumerate in matching order, so index i in both
            // arrays belongs to the same pair.
            var variables = variableValuePairs.Keys.ToArray();
            var values = variableValuePairs.Values.ToArray();

            var customVariablesEvent = new MonetateCustomVariablesEvent
            {
                customVariables = Array.Empty<MonetateCustomVariables>()
            };

            var cvList = new List<MonetateCustomVariables>();
            // Turns each pair into one custom variable. For example, {"segment":"new"} gives one
            // entry with variable "segment" and value "new"; an empty dictionary gives an empty
            // array.
            for (int i = 0; i < variables.Count(); i++)
            {
                cvList.Add(new MonetateCustomVariables
                {
                    variable = variables[i],
                    value = values[i]
                });
            }

            customVariablesEvent.customVariables = cvList.ToArray();

            return customVariablesEvent;
        }

        public void ExecuteBannerAction(MonetateBannerActionType actionType, string productCode, string url)
        {
            // Action types not listed below publish nothing.
            switch (actionType)
            {
                case MonetateBannerActionType.ProductPage:
                    var productSelectedMessage = new ProductSelectedMessage(productCode: productCode, searchType: SearchType.Options,
                                                                             sourceContextViewType: SourceContextType.Monetate);
                    // The publish task is not awaited, so the method returns before subscribers
                    // handle the message.
                    MessageHub.Current.PublishAsync(productSelectedMessage);
                    break;
                case MonetateBannerActionType.Web:
                    // A null url is sent as an empty string rather than null.
                    MessageHub.Current.PublishAsync(new LaunchExternalUrlMessage(url: url ?? ""));
                    break;
                case MonetateBannerActionType.Braritra:
                    // A BrariTra banner always starts the flow at the "credit" target as a
                    // non-existing customer, whatever productCode or url were passed.
                    var initiateBrariTraMessage = new InitiateBrariTraMessage
                    {
                        TargetURL = "credit",
                        ExistingNPCustomer = false,
                    };
                    MessageHub.Current.PublishAsync(initiateBrariTraMessage);
                    break;
            }
        }

        #endregion

        #region Methods

        private MonetateEvent DecisionEvent(MonetateDecisionType decisionType)
        {
            // Account, domain and instance come from AppConfig. GetEnabledFeatures fills them with
            // defaults when no engine URL is configured.
            return new MonetateDecisionEvent
            {
                account = clientSession.AppConfig.IntelRecAccount,
                domain = clientSession.AppConfig.IntelRecDomain,
                instance = clientSession.AppConfig.IntelRecInstance,
                requestId = "ABC123",
                actionTypes =
                    new string[]
                    {
                            decisionType == MonetateDecisionType.JSON
                                ? "monetate:action:OmnichannelJson"
                                : "monetate:action:OmnichannelRecommendation"
                    }
            };
        }

        private MonetateEvent PageViewedEvent(MonetatePageType pageType)
        {
            return new MonetatePageViewEvent
            {
                url = "test.com",
                path = string.Empty,
                pageType = pageType.ToString()
            };
        }

        private MonetateEvent ProductViewedEvent(List<string> productCodes)
        {
            var products = productCodes.Select(x => x.AddDashesInItemCode()).ToArray();

            return new MonetateProductViewEvent
            {
                products = productCodes.Select(x => x.AddDashesInItemCode()).ToArray()
            };
        }

        private MonetateEvent CartLinesEvent()
        {
            // Null-conditional access means a missing session, bag or item list yields a cart
            // event with null cartLines instead of throwing.
            var sessionBag = clientSession?.CurrentSession?.Bag;

            var cartLines = sessionBag?.Items?.Select(
                bi => new MonetateCartLine
                {
                    pid = bi?.ItemNumber?.AddDashesInItemCode(),
                    quantity = bi.Quantity,
                    value = bi.Price,
                    sku = bi.ItemNumber,
                    currency = "GBP"
                });

            return new MonetateCartEvent
            {
                cartLines = cartLines is not null ? cartLines.ToArray() : null
            };
        }

        private MonetateEvent ProductDetailsEvent(string productCode)
        {
            return new MonetateProductDetailEvent
            {
                products = new[]
                {
                        new MonetateProductModel
                        {
                            // Product detail events carry a single product, its code converted to
                            // dashed form.
                            productId = productCode.AddDashesInItemCode()
                        }
                    }
            };
        }

        public virtual async Task<MonetateDecisionResponseUnfiltered> RequestMonetateFeatures(MonetateRequest monetateRequest)
        {
            // The whole reply is deserialised, including meta, because GetEnabledFeatures reads
            // meta.monetateId from it.
            var response = await apiRequestHandler.PostAsync<MonetateDecisionResponseUnfiltered, MonetateRequest>(clientSession.AppConfig.DecisionEngineUrl, monetateRequest);

            return response;
        }

        public virtual async Task<MonetateDecisionResponse> RequestMonetateBanners(MonetateRequest monetateRequest)
        {
            // The filter lambda selects the reply's data member, so the MonetateDecisionResponse
            // is built from that part only.
            var response = await apiRequestHandler.PostAsync<MonetateDecisionResponse, MonetateRequest>(clientSession.AppConfig.DecisionEngineUrl, monetateRequest, (filter) => { return filter["data"]; });

            return response;
        }

        private async Task AssignMonetateID(MonetateRequest request)
        {
            // Reads the id saved by GetEnabledFeatures. Catch turns a missing key or failed read
            // into an empty string, so the request's monetateId is left unset rather than the call
            // failing.
            string monetateIdCacheCheck = await BlobCache.LocalMachine.GetObject<string>("monetateId").Catch(Observable.Return(""));

            if (!monetateIdCacheCheck.IsNullOrEmpty())
            {
                request.monetateId = monetateIdCacheCheck;
            }
        }

        public async Task GetEnabledFeatures(IContentConfiguration contentConfiguration, Dictionary<string, string> customVariables, bool requestMonetateFeatures = false, string rpid = "")
        {
            // With no engine URL configured, default engine and account settings are written into
            // the shared AppConfig. They then apply to every later call on this session.
            if (clientSession.AppConfig.DecisionEngineUrl.IsNullOrEmpty())
            {
                clientSession.AppConfig.DecisionEngineUrl = "https://engine.monetate.net/api/engine/v1/decide/shop";
                clientSession.AppConfig.IntelRecDomain = "app.shop.example";
                clientSession.AppConfig.IntelRecAccount = "YOUR_MONETATE_ACCOUNT";
                clientSession.AppConfig.IntelRecInstance = "p";
            }

            // Nothing happens when the content configuration or its FeatureInclusions is null,
            // because the merges below need an existing array.
            if ((!string.IsNullOrEmpty(clientSession.AppConfig.DecisionEngineUrl) || requestMonetateFeatures) && contentConfiguration?.FeatureInclusions != null)
            {
                MonetateRequest monetateRequest = new MonetateRequest(rpid);
                await AssignMonetateID(monetateRequest);

                // Without a customerId on the new request, no request is made and only the cached
                // features are merged.
                if (!monetateRequest.customerId.IsNullOrEmpty())
                {
                    List<MonetateEvent> events = new List<MonetateEvent>
                    {
                        DecisionEvent(MonetateDecisionType.JSON),
                        CustomVariablesEvent(customVariables)
                    };
                    monetateRequest.events = events.ToArray();

                    if (requestMonetateFeatures)
                    {
                        // Clearing first means a failed or faulted request leaves no stale
                        // features to merge later.
                        CachedMonetateFeatures?.Clear();

                        var res = RequestMonetateFeatures(monetateRequest);
                        await TaskRunner.RunSafe(res);

                        // The result is read only when the task finished without a fault, so a
                        // failed request changes neither the configuration nor the cache.
                        if (res.IsCompleted && !res.IsFaulted && res.Result != null)
                        {
                            string monetateId = res.Result.meta?.monetateId;

                            if (!monetateId.IsNullOrEmpty())
                            {
                                // Stored so AssignMonetateID can attach the same id to every later
                                // request.
                                await BlobCache.LocalMachine.InsertObject("monetateId", monetateId);
                            }

                            // Collects features from every action whose controlGroupType is
                            // "enabled", across all responses, with duplicates removed.
                            IEnumerable<string> features = res.Result.data?.responses?.SelectMany(r => r.actions.Where(a => a.json.controlGroupType == "enabled")).SelectMany(a => a.json.features).Distinct();


                            if (features != null)
                            {
                                // Merges without duplicates; for example, inclusions ["A","B"] and
                                // features ["B","C"] give ["A","B","C"].
                                contentConfiguration.FeatureInclusions = (contentConfiguration.FeatureInclusions.Concat(features)).Distinct().ToArray();
                            }

                            // A reply with no data clears the cache to an empty list.
                            CachedMonetateFeatures = features?.ToList() ?? new List<string>();
                        }
                    }
                    else
                    {
                        // When no request is asked for, the features cached by the last request
                        // are merged into the configuration instead.
                        contentConfiguration.FeatureInclusions = (contentConfiguration.FeatureInclusions.Concat(CachedMonetateFeatures)).Distinct().ToArray();
                    }
                }
                else
                {
                    contentConfiguration.FeatureInclusions = (contentConfiguration.FeatureInclusions.Concat(CachedMonetateFeatures)).Distinct().ToArray();
                }
            }
        }

        public async Task<MonetateBannerContentData> GetBannerContent(MonetatePageType pageType, List<string> productCodesViewed = null)
        {
            // Returns an empty result without calling the engine when no URL is set, or when
            // neither banners nor countdown timers are enabled.
            if (string.IsNullOrEmpty(clientSession.AppConfig.DecisionEngineUrl))
            {
                return new MonetateBannerContentData();
            }

            if (!clientSession.FeatureIncluded("MonetateBanners") && !clientSession.FeatureIncluded("CountDownTimers"))
            {
                return new MonetateBannerContentData();
            }

            var monetateRequest = new MonetateRequest();

            await AssignMonetateID(monetateRequest);

            var events = new List<MonetateEvent>
            {
                DecisionEvent(MonetateDecisionType.JSON),
                PageViewedEvent(pageType),
            };

            // Viewed products are sent only when the caller passes a list; that list also controls
            // the countdown message below.
            if (productCodesViewed != null)
            {
                events.Add(ProductViewedEvent(productCodesViewed));
            }

            // The cart event is added only when the bag has at least one line.
            MonetateCartEvent cartEvent = (MonetateCartEvent)CartLinesEvent();
            if (cartEvent?.cartLines?.IsNullOrEmpty() == false)
            {
                events.Add(cartEvent);
            }

            monetateRequest.events = events.ToArray();

            var response = RequestMonetateBanners(monetateRequest);
            // The response is read below only when the task completed without a fault; otherwise
            // an empty result is returned.
            await TaskRunner.RunSafe(response);

            if (response.IsCompleted && !response.IsFaulted && response.Result != null)
            {
                var res = response.Result;
                // The banner is the first JSON action of the first response that is not in a
                // control group and has no countdown end time; a countdown action is picked
                // separately on the welvalin line.
                var monetateAction = res?.responses?.FirstOrDefault()?.actions.Where(a => a.actionType == "monetate:action:OmnichannelJson" && a?.json?.controlGroupType == null && string.IsNullOrEmpty(a?.json.countDownEndTime)).FirstOrDefault();
                var monetateActionABTest = res?.responses?.FirstOrDefault()?.actions.Where(a => a.actionType == "monetate:action:OmnichannelJson" && a?.json?.controlGroupType == null && !string.IsNullOrEmpty(a?.json.countDownEndTime)).FirstOrDefault();

                // An empty string means no countdown action was found.
                string countdownEndTime = monetateActionABTest == null ? "" : monetateActionABTest.json.countDownEndTime;

                if (!clientSession.FeatureIncluded("CountDownTimers"))
                {
                    // Null, rather than empty, means countdown timers are switched off.
                    countdownEndTime = null;
                }

                if (productCodesViewed != null)
                {
                    // The countdown end time is published only for calls that passed a
                    // viewed-products list, even when it is null or empty.
                    MessageHub.Current.Publish(new CountdownTimerEndTimeMessage { CountdownEndTime = countdownEndTime });
                }

                if (monetateAction != null)
                {
                    // A credit web page banner is dropped when the BrariTra feature is off, but the
                    // countdown value is still returned.
                    if (monetateAction.json?.messageType?.Equals(MonetateBannerContentMessageType.WelvalinCreditWebPage.ToString()) == true)
                    {
                        if (clientSession?.FeatureIncluded("BrariTra") != true)
                        {
                            return new MonetateBannerContentData { CountdownEndTime = countdownEndTime };
                        }
                    }

                    // Copies the chosen action's image, message type and variable, plus the
                    // countdown value worked out above.
                    return new MonetateBannerContentData
                    {
                        imageURL = monetateAction.json?.imageURL,
                        messageType = monetateAction.json?.messageType,
                        variable = monetateAction.json?.variable,
                        CountdownEndTime = countdownEndTime
                    };
                }
                else
                {
                    // No banner action found, so only the countdown value is returned.
                    return new MonetateBannerContentData { CountdownEndTime = countdownEndTime };
                }
            }

            return new MonetateBannerContentData();
        }

        public virtual async Task<List<MonetateProductFeed>> GetIntelRecs(MonetatePageType pageType, string productCode = null)
        {
            if (string.IsNullOrEmpty(clientSession.AppConfig.DecisionEngineUrl))
            {
                return new List<MonetateProductFeed>();
            }

            var monetateRequest = new MonetateRequest();

            await AssignMonetateID(monetateRequest);

            var events = new List<MonetateEvent>
            {
                DecisionEvent(MonetateDecisionType.IntelRecs),
                PageViewedEvent(pageType),
            };

            // Product details are sent only for product and quick-view pages, and only when a code
            // is given.
            if (pageType == MonetatePageType.productPage || pageType == MonetatePageType.quickview)
            {
                if (productCode != null)
                {
                    events.Add(ProductDetailsEvent(productCode));
                }
            }

            MonetateCartEvent cartEvent = (MonetateCartEvent)CartLinesEvent();
            if (cartEvent?.cartLines?.IsNullOrEmpty() == false)
            {
                events.Add(cartEvent);
            }

            monetateRequest.events = events.ToArray();

            // The continuation takes the Items of the first recommendation action in the first
            // response. It falls back to an empty list when any step along that path is null.
            var list = await apiRequestHandler.PostAsync<MonetateDecisionResponse, MonetateRequest>(clientSession.AppConfig.DecisionEngineUrl, monetateRequest, (filter) => { return filter["data"]; }).ContinueWith(res => res?.Result?.responses?.FirstOrDefault()?.actions.Where(a => a.actionType == "monetate:action:OmnichannelRecommendation").FirstOrDefault()?.Items ?? new List<MonetateProductFeed>());

            return list;
        }

        public async Task TrackPageView(MonetatePageType pageType)
        {
            // Page-view tracking runs only when an engine URL is set and the MonetateBanners
            // feature is on.
            if (!string.IsNullOrEmpty(clientSession.AppConfig.DecisionEngineUrl) && clientSession.FeatureIncluded("MonetateBanners"))
            {
                var monetateRequest = new MonetateRequest();

                await AssignMonetateID(monetateRequest);

                monetateRequest.events = new MonetateEvent[]
                { PageViewedEvent(pageType) };

                await apiRequestHandler.PostAsync<MonetateDecisionResponse, MonetateRequest>(clientSession.AppConfig.DecisionEngineUrl, monetateRequest, (filter) => { return filter["data"]; });
            }
        }

        public async Task TrackShoppingBag()
        {
            if (!string.IsNullOrEmpty(clientSession.AppConfig.DecisionEngineUrl) && clientSession.FeatureIncluded("MonetateBanners"))
            {
                var monetateRequest = new MonetateRequest();

                await AssignMonetateID(monetateRequest);

                MonetateCartEvent cartEvent = (MonetateCartEvent)CartLinesEvent();
                // With an empty bag, events stays unset, but the request is still posted.
                if (cartEvent?.cartLines?.IsNullOrEmpty() == false)
                {
                    monetateRequest.events = new MonetateEvent[]
                    { cartEvent };
                }

                await apiRequestHandler.PostAsync<MonetateDecisionResponse, MonetateRequest>(clientSession.AppConfig.DecisionEngineUrl, monetateRequest, (filter) => { return filter["data"]; });
            }
        }

        public async Task TrackProductsViewed(List<string> productCodes)
        {
            // Gated the same way as page-view tracking: it needs an engine URL and the
            // MonetateBanners feature.
            if (!string.IsNullOrEmpty(clientSession.AppConfig.DecisionEngineUrl) && clientSession.FeatureIncluded("MonetateBanners"))
            {
                var monetateRequest = new MonetateRequest();

                await AssignMonetateID(monetateRequest);

                monetateRequest.events = new MonetateEvent[]
                { ProductViewedEvent(productCodes) };

                await apiRequestHandler.PostAsync<MonetateDecisionResponse, MonetateRequest>(clientSession.AppConfig.DecisionEngineUrl, monetateRequest, (filter) => { return filter["data"]; });
            }
        }

        public async Task TrackOrderComplete(SessionBag bag, string transactionID, string currency)
        {
            // Unlike the other tracking calls, this one does not check MonetateBanners; it needs
            // only an engine URL.
            if (!string.IsNullOrEmpty(clientSession.AppConfig.DecisionEngineUrl))
            {
                var monetateRequest = new MonetateRequest();

                await AssignMonetateID(monetateRequest);

                var events = new List<MonetateEvent>();
                events.Add(DecisionEvent(MonetateDecisionType.JSON));

                // The bag and its Items must be non-null here. Both sku and pid use the dashed
                // item number, and the caller's currency is used instead of a fixed one.
                MonetatePurchaseLine[] purchaseLines = bag.Items.Select(bi => new MonetatePurchaseLine
                {
                    sku = bi.ItemNumber.AddDashesInItemCode(),
                    pid = bi.ItemNumber.AddDashesInItemCode(),
                    quantity = bi.Quantity,
                    currency = currency,
                    value = bi.Price
                }).ToArray();

                // The transaction id becomes the purchaseId, sent with one purchase line for each
                // bag item.
                var purchaseEvent = new MonetatePurchaseEvent()
                {
                    purchaseId = transactionID,
                    purchaseLines = purchaseLines
                };

                events.Add(purchaseEvent);

                monetateRequest.events = events.ToArray();

                await apiRequestHandler.PostAsync<MonetateDecisionResponse, MonetateRequest>(clientSession.AppConfig.DecisionEngineUrl, monetateRequest, (filter) => { return filter["data"]; });
            }
        }

        #endregion
    }
}
