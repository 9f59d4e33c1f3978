/*
 * Wraps HTTP calls to a tracking API and to customer shopping-list endpoints, building each
 * relative URI from the shared client session: the visitor and session ids, or the RPId held in
 * the app cookies. The constructor resolves a date-time provider and the client session from the
 * IoC container, then calls ResetService, which points the request handler at a base path built
 * from the API version, country and language, with the tracking API key. Every request method
 * depends on that handler, so calling ResetService again rebuilds it from the current CountryCode
 * and LanguageCode. GetApplicationsCookies limits server syncs with a timestamp kept on the shared
 * session.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeZo.Configuration;
using TelmeZo.Models;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Models;
using TelmeZo.Models.ShoppingList;
using TelmeZo.Models.ShoppingLists;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TelmeZo.Enumerations;

namespace TelmeZo.Services;

public class TrackingService : BaseService, ITrackingService
{
    /// <summary>
    /// With "v2" the handler base becomes BaseApiUrl + "/tracking/v2/{country}/{language}/".
    /// </summary>
    private const string ApiVersion = "v2";
    private readonly IDateTimeProvider dateTimeProvider;
    private readonly ClientSession clientSession;

    public TrackingService()
    {
        dateTimeProvider = IoCContainer.Current.Resolve<IDateTimeProvider>();
        // The cast throws InvalidCastException if the registered IClientSession is not a
        // ClientSession.
        clientSession = (ClientSession)IoCContainer.Current.Resolve<IClientSession>();
        // Runs last so the request handler exists before any request method is called.
        ResetService();
    }

    public void ResetService()
    {
        InitBaseApiUrl();
        InitializeApiRequestHandler(
            BaseApiUrl + "/tracking/" + ApiVersion + "/" + CountryCode + "/" + LanguageCode + "/",
            BuildConfiguration.ConfigAPIKeyTrackingService);
    }

    public Task<List<AppSavedItem>> GetSavedItems()
    {
        // If the session or its cookies are null, the null RPId concatenates as an empty string
        // and the path becomes "/getSavedItems".
        return apiRequestHandler.GetAsync<List<AppSavedItem>>(clientSession?.AppCookies?.RPId + "/getSavedItems",
            null, null, false, null, false);
    }

    public async Task<ApplicationCookies> GetApplicationsCookies()
    {
        // max frequency of cookies sync is 1 second
        if (clientSession.LastTimeApplicationCookiesUpdated is null
            || (dateTimeProvider.Now - clientSession.LastTimeApplicationCookiesUpdated.Value).TotalMilliseconds >= 1000)
        {
            // The timestamp is set before the request is sent, so any call made during the welvalin
            // second gets the cached cookies. This holds even if this request is still running or
            // later fails.
            clientSession.LastTimeApplicationCookiesUpdated = dateTimeProvider.Now;
            // updateUI is the negation of NPUI: NPUI true gives updateUI=False, NPUI false gives
            // True, and missing cookies or a null NPUI fall back to True. The returned cookies are
            // not written back to the session here.
            return await apiRequestHandler.GetAsync<ApplicationCookies>(
                string.Format("{0}/{1}/getApplicationCookies?updateUI={2}",
                    clientSession.CurrentSession.VisitorId,
                    clientSession.CurrentSession.SessionId,
                    (!clientSession?.AppCookies?.NPUI) ?? true),
                null, null, false, null, false);
        }

        // Throttled path: two calls 400 ms apart mean the second returns the cookies the session
        // already holds, which may be null, without a request.
        return (ApplicationCookies)await Task.FromResult(clientSession?.AppCookies);
    }

    public Task<string> ResetRebuildFlag()
    {
        return apiRequestHandler.PutAsync<string>(
            clientSession.CurrentSession.VisitorId + "/" + clientSession.CurrentSession.SessionId +
            "/resetRebuildFlag");
    }

    public Task<string> RemoveItemEntry(int[] items)
    {
        return apiRequestHandler.PutAsync<string, int[]>(clientSession?.AppCookies?.RPId + "/removeItemEntry", items);
    }

    public Task<string> UpsertItemEntry(AppSavedItem item)
    {
        return apiRequestHandler.PostAsync<string, AppSavedItem>(
            clientSession?.AppCookies?.RPId + "/upsertItemEntry", item);
    }

    public Task<string> AddNotification(AddNotificationRequest req)
    {
        return apiRequestHandler.PostAsync<string, AddNotificationRequest>(
            clientSession.CurrentSession.VisitorId + "/" + clientSession.CurrentSession.SessionId +
            "/addNotification", req);
    }

    public Task<string> GetNotificationDetails()
    {
        return apiRequestHandler.GetAsync<string>(
            clientSession.CurrentSession.VisitorId + "/" + clientSession.CurrentSession.SessionId +
            "/notificationdetails", null, null, true, null, false);
    }

    public Task<ShoppingListResult> GetShoppingListItemsByVisitorId(ShoppingListType favouriteShoppingListType)
    {
        // The list type goes into the query as its integer value, and a null session leaves the
        // visitor segment empty.
        string uri =
            $"customer/lists/{clientSession?.CurrentSession?.VisitorId}?listType={(int)favouriteShoppingListType}";
        return apiRequestHandler.GetAsync<ShoppingListResult>(uri, null, null, true, null, false);
    }

    public Task<ShoppingListResponse> AddShoppingListItem(ShoppingListType favouriteShoppingListType, int listId,
        FavouriteItem req)
    {
        string uri =
            $"customer/lists/{(int)favouriteShoppingListType}/{listId}/itemMin/{clientSession?.CurrentSession?.VisitorId}";
        return apiRequestHandler.PostAsync<ShoppingListResponse, FavouriteItem>(uri, req);
    }

    public Task<ShoppingListResponse> RemoveShoppingListItem(ShoppingListType favouriteShoppingListType, int listId,
        string itemNumber, string optionCode)
    {
        // Item number and option code are appended as the last two path segments, after list type,
        // list id and visitor id.
        string uri =
            $"customer/lists/{(int)favouriteShoppingListType}/{listId}/itemMin/{clientSession?.CurrentSession?.VisitorId}/{itemNumber}/{optionCode}";
        return apiRequestHandler.DeleteAsync<ShoppingListResponse>(uri);
    }

    public Task<List<ShoppingListMetaData>> GetAllListsMetaData()
    {
        // Lists metadata for all the visitor's lists rather than the items of one list.
        string uri = $"customer/lists/metadata/lists/{clientSession?.CurrentSession?.VisitorId}";
        return apiRequestHandler.GetAsync<List<ShoppingListMetaData>>(uri, null, null, true, null, false);
    }

    public Task<ShoppingListResult> PurgeShoppingList(ShoppingListType favouriteShoppingListType, int listId)
    {
        // Purge uses DELETE on the list's purge route and returns a ShoppingListResult, unlike the
        // item removal, which returns a ShoppingListResponse.
        string uri =
            $"customer/lists/{(int)favouriteShoppingListType}/{listId}/purge/{clientSession?.CurrentSession?.VisitorId}";
        return apiRequestHandler.DeleteAsync<ShoppingListResult>(uri);
    }
}
