/*
 * Talks to the order API for the current visitor's session. A PUT keyed by a locally stored
 * visitor id creates or renews the session, and every bag, checkout and account path is then built
 * from that session's visitor and session ids. The client session is resolved lazily from the IoC
 * container. Timestamps kept on it throttle repeated adds and merges. The checkout and account
 * transfers await the latest session request before they read the ids, so GetSessionAsync should
 * run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Newtonsoft.Json.Linq;
using TelmeZo.Configuration;
using TelmeZo.Helpers;
using TelmeZo.Models;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using TelmeZo.Models.Personalisation;
using TelmeZo.Models.Braritra;
using TelmeZo.Infrastructure;

namespace TelmeZo.Services
{
    public class OrderService : BaseService, IOrderService
    {
        private const string ApiVersion = "v2";
        /// <summary>
        /// Counts failed session requests and drives the growing retry delay. It is reset only when
        /// a session exists after the sign-out that follows a failure.
        /// </summary>
        private int retrySessionRenewal;
        /// <summary>
        /// Delay in milliseconds before signing out after a failed session request: 1000 times the
        /// failure count, and no longer updated once it reaches 60000.
        /// </summary>
        private int retrySessionRetryTimeIncrement;
        private readonly IDateTimeProvider dateTimeProvider;
        private readonly ITaskHelper taskHelper;

        private ClientSession _clientSession;

        public Uri BaseAddress => apiRequestHandler.BaseAddress;

        private ClientSession clientSession
        {
            // Resolved on first use and cached. The cast to the concrete ClientSession gives
            // access to CurrentSession, keychainService, AppConfig and the throttle timestamps.
            get => _clientSession ?? (_clientSession = (ClientSession)IoCContainer.Current.Resolve<TotalPlatformCommon.Shared.Providers.IClientSession>());
        }

        /// <summary>
        /// Starts completed, so a transfer called before any session request does not wait.
        /// </summary>
        private Task _getSessionTaskInProgress = Task.CompletedTask;

        public OrderService()
        {
            dateTimeProvider = IoCContainer.Current.Resolve<IDateTimeProvider>();
            taskHelper = IoCContainer.Current.Resolve<ITaskHelper>();

            // Initialise the service as soon as the App is started.
            ResetService();
        }

        public void ResetService()
        {
            InitBaseApiUrl();
            InitializeApiRequestHandler(BaseApiUrl + "/Order/" + ApiVersion + "/" + CountryCode + "/" + LanguageCode + "/", BuildConfiguration.ConfigAPIKey);
        }


        public Task<SessionBag> DeleteBagItemNumberAsync(int lineItemId)
        {
            return apiRequestHandler.DeleteAsync<SessionBag>((clientSession.CurrentSession.VisitorId + "/" +
                clientSession.CurrentSession.SessionId + "/" + "bag" + "/" + lineItemId),
                transform: (response) => response["Bag"]);
        }

        /// <summary>
        /// Posts to the "bagp" path, unlike the add call's "bag". A null quantity is passed through
        /// in the update body.
        /// </summary>
        public Task<SessionBag> UpdateBagItemAsync(int lineItemId, int? quantity, string optionNumber)
        {
            var update = new BagItemUpdate()
            {
                OptionNumber = optionNumber,
                Quantity = quantity
            };

            return apiRequestHandler.PostAsync<SessionBag, BagItemUpdate>((clientSession.CurrentSession.VisitorId + "/" +
                clientSession.CurrentSession.SessionId + "/" + "bagp" + "/" + lineItemId),
                update,
                transform: (response) => response["Bag"],
                withSessionData: true);
        }

        /// <summary>
        /// The task is kept so the transfer methods can await it. Each call replaces the stored
        /// task.
        /// </summary>
        public Task GetSessionAsync()
        {
            _getSessionTaskInProgress = GetSessionInternalAsync();
            return _getSessionTaskInProgress;
        }
        
        private async Task GetSessionInternalAsync()
        {
            // If the cached visitor id cannot be read, Catch substitutes an empty string, so the
            // PUT asks for a new visitor.
            Session session = await PutSession(await BlobCache.LocalMachine.GetObject<string>("visitorId").Catch(Observable.Return("")));

            if (session == null)
            {
                retrySessionRenewal++;
                // The delay grows by one second per failure, for example 3000 ms on the third
                // failure in a row. Once it reaches 60000 the condition fails and the value stays
                // there.
                if (retrySessionRetryTimeIncrement < 60000) retrySessionRetryTimeIncrement = 1000 * retrySessionRenewal;
                await taskHelper.Delay(retrySessionRetryTimeIncrement);
                await clientSession.keychainService.HardSignOut(false);

                if (clientSession?.CurrentSession != null)
                {
                    retrySessionRenewal = 0;
                }
                return;
            }

            // On success, the visitor id is stored and flushed so the next session request can
            // reuse it.
            clientSession.CurrentSession = session;
            await BlobCache.LocalMachine.InsertObject("visitorId", clientSession.CurrentSession.VisitorId);
            await BlobCache.LocalMachine.Flush();
        }

        private async Task<Session> PutSession(string visitorId)
        {
            // A null id becomes an empty path, so the PUT goes to the handler's base address.
            var sessionTask = apiRequestHandler.PutAsync<Session>((visitorId ?? ""));
            await TaskRunner.RunSafe(sessionTask);
            return sessionTask.Result;
        }

        public async Task<SessionBag> AddItemsToBagAsync(List<BagItem> items)
        {
            // Makes sure a session exists before its ids are read to build the paths below.
            if (clientSession?.CurrentSession == null)
                await clientSession.InitAsync();

            SessionBag sessionBag = null;

            // Items are split on whether their origin URL is a configurable product page. Both are
            // deferred queries, so the predicate runs again each time they are counted or
            // enumerated.
            var configurableItems = items.Where(i => clientSession.AppConfig.IsConfigurablePDP(i.OriginUrl));
            var standardItems = items.Where(i => !clientSession.AppConfig.IsConfigurablePDP(i.OriginUrl));

            if (configurableItems != null && configurableItems.Count() > 0)
            {
                //Each Items should added sequentially to Bag, as it's split between multiple API calls
                foreach (var item in configurableItems)
                {
                    // Each call returns the whole bag, so only the bag from the last linked item
                    // is kept.
                    sessionBag = await AddLinkedItemToBagAsync(item);
                }
            }

            if (standardItems?.Count() > 0)
            {
                // Standard items are posted only if at least 1000 ms have passed since the last
                // add. Items added 800 ms after the previous add are dropped, and the method
                // returns the bag from any linked items, or null.
                if (!clientSession.LastTimeAddToBagOccured.HasValue ||
                    (dateTimeProvider.Now - clientSession.LastTimeAddToBagOccured.Value).TotalMilliseconds >= 1000
                    )
                {
                    // The timestamp is set before the POST, so a failed post still starts the
                    // one-second window.
                    clientSession.LastTimeAddToBagOccured = dateTimeProvider.Now;
                    sessionBag = await apiRequestHandler.PostAsync<SessionBag, List<BagItem>>((clientSession.CurrentSession.VisitorId + "/" + clientSession.CurrentSession.SessionId + "/bag"),
                          standardItems.ToList(), transform: (response) => response["Bag"], preProcessTasks: apiRequestHandler.BuildPreProcessTasks(null), withSessionData: true);
                }
            }

            return sessionBag;
        }


        public async Task<RedirectData> TransferSessionToCheckout(string continueShoppingUrl, string homeUrl, string gaAccountKey)
        {
            // Waits for the most recent session request so the ids come from the renewed session.
            await _getSessionTaskInProgress;

            string vid = clientSession.CurrentSession.VisitorId;
            string sid = clientSession.CurrentSession.SessionId;

            var url = vid + "/" + sid + "/" + "checkout/app";

            var transferData = new SessionTransferData() { HomeUrl = homeUrl, ContinueShoppingUrl = continueShoppingUrl, ShoppingBagUrl = "http://shop.app.example/", GAAccount = gaAccountKey };
            RedirectData data = null;
            // The result comes only from the response headers through postAction. If postAction is
            // never invoked, null is returned.
            await apiRequestHandler.PostAsync<object, SessionTransferData>(url, transferData, postAction: (headers, code) =>
            {
                data = GetRedirectDataFromHeaders(headers, code);
            });

            return data;
        }


        public async Task<RedirectData> TransferSessionToAccount()
        {
            await _getSessionTaskInProgress;

            string vid = clientSession.CurrentSession.VisitorId;
            string sid = clientSession.CurrentSession.SessionId;

            string url = $"{vid}/{sid}/account/app";

            var transferData = new SessionTransferData();

            RedirectData data = null;
            await apiRequestHandler.PostAsync<object, SessionTransferData>(url: url, requestData: transferData, postAction: (headers, code) =>
            {
                data = GetRedirectDataFromHeaders(headers, code);
            });

            return data;
        }


        /// <summary>
        /// Only a 302 (HttpStatusCode.Redirect) fills in the headers and Location. Any other status
        /// yields an empty RedirectData whose RedirectUri is null.
        /// </summary>
        private RedirectData GetRedirectDataFromHeaders(HttpResponseHeaders headers, HttpStatusCode statusCode)
        {
            var data = new RedirectData();
            if (headers != null && statusCode == HttpStatusCode.Redirect)
            {
                data.Headers = headers;
                data.RedirectUri = headers.Location;
            }
            return data;
        }


        public Task<SessionBag> GetBagAsync()
        {
            return apiRequestHandler.GetAsync<SessionBag>((clientSession.CurrentSession.VisitorId + "/" +
                clientSession.CurrentSession.SessionId + "/" + "bag"),
                transform: (response) => response["Bag"], cacheFor: null, enableCache: false, withSessionData: true);
        }

        public Task<SessionBag> MergeItemsToBagAsync(string sourceSessionID)
        {
            // Uses the same one-second throttle as adding items, with its own timestamp. A call
            // inside the window gets a completed task whose result is null, without any request.
            if (!clientSession.LastTimeMergeBagHappened.HasValue ||
                (dateTimeProvider.Now - clientSession.LastTimeMergeBagHappened.Value)
                .TotalMilliseconds >= 1000)
            {
                clientSession.LastTimeMergeBagHappened = dateTimeProvider.Now;

                // The source session id is appended to the query string exactly as given.
                return apiRequestHandler.PutAsync<SessionBag>((clientSession.CurrentSession.VisitorId + "/" +
                    clientSession.CurrentSession.SessionId + "/" + "MergeShoppingBag?SourceWelvalinSessionId=" + sourceSessionID),
                    transform: (response) => response["Bag"],
                    withSessionData: true);
            }
            else
            {
                return Task.FromResult<SessionBag>(null);
            }

        }

        /// <summary>
        /// Wraps the item in an AppSavedItem and posts it to the linkTobag path. It returns the
        /// updated bag.
        /// </summary>
        private Task<SessionBag> AddLinkedItemToBagAsync(BagItem item)
        {
            return apiRequestHandler.PostAsync<SessionBag, AppSavedItem>((clientSession.CurrentSession.VisitorId + "/" + clientSession.CurrentSession.SessionId + "/" + "linkTobag"),
            new AppSavedItem(item), transform: (response) => response["Bag"], withSessionData: true);
        }

        public Task<BrariTraAccountDetailsResponse> GetBrariTraAccountDetailsResponse()
        {
            return apiRequestHandler.GetAsync<BrariTraAccountDetailsResponse>((clientSession.CurrentSession.VisitorId + "/" +
                clientSession.CurrentSession.SessionId + "/" + "brariTraDetails"), cacheFor: null, enableCache: false);
        }
        public Task<SessionBag> AddCustomItemToBagAsync(CustomItemModel customItemModel)
        {
            // Unlike the other bag calls, no transform is passed, and the response is not
            // unwrapped from a Bag field.
            return apiRequestHandler.PostAsync<SessionBag, CustomItemModel>((clientSession.CurrentSession.VisitorId + "/" + clientSession.CurrentSession.SessionId + "/" + "AddCustomItem"), customItemModel);
        }
    }
}
