using System.Collections.Generic;
using System.Threading.Tasks;
using TotalPlatformCommon.Shared.Configuration;
using TelmeZo.Enumerations;

namespace TelmeZo.Services.Interfaces
{
    public interface IMonetateService
    {
        /// <summary>
        /// productCodesViewed defaults to null when it is omitted.
        /// </summary>
        Task<Models.Monetate.MonetateBannerContentData> GetBannerContent(Models.Monetate.MonetatePageType pageType, List<string> productCodesViewed=null);
        /// <summary>
        /// productCode defaults to null for page types that have no product.
        /// </summary>
        Task<List<Models.Monetate.MonetateProductFeed>> GetIntelRecs(Models.Monetate.MonetatePageType pageType, string productCode=null);
        Task TrackPageView(Models.Monetate.MonetatePageType pageType);
        Task TrackShoppingBag();
        Task TrackProductsViewed(List<string> productCodes);
        /// <summary>
        /// The bag, transaction ID and currency are all passed in by the caller.
        /// </summary>
        Task TrackOrderComplete(TotalPlatformCommon.Shared.Models.SessionBag bag, string transactionID, string currency);
         
        /// <summary>
        /// Retrieve and store the Monetate decision engine context data
        /// </summary>
        /// <param name="contentConfiguration">content configuration for Monetate account id</param>
        /// <param name="customVariables">secondary parameter set on request - expected format [parameterName : parameterValue]</param>
        /// <param name="requestMonetateFeatures">if true then additional parameter will be requested his includes some data that may required at a later stage</param>
        /// <param name="rpid">is the logged in customer reference</param>
        Task GetEnabledFeatures(IContentConfiguration contentConfiguration, Dictionary<string, string> customVariables, bool requestMonetateFeatures = false,string rpid = "");

        /// <summary>
        /// The action type decides which of productCode or url applies; both are always passed.
        /// </summary>
        void ExecuteBannerAction(Models.Monetate.MonetateBannerActionType actionType, string productCode, string url);
    }
}
