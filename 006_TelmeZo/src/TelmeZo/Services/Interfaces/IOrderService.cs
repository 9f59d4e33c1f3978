using System.Threading.Tasks;
using TotalPlatformCommon.Shared.Models;
using TelmeZo.Models;
using TelmeZo.Models.Personalisation;
using TelmeZo.Models.Braritra;

namespace TelmeZo.Services.Interfaces
{

    /// <summary>
    /// Order service interface.
    /// </summary>
    public interface IOrderService {        
        /// <summary>
        /// This is the base URI for order requests, exposed separately from the catalogue
        /// service's.
        /// </summary>
        System.Uri BaseAddress
        {
            get;
        }

        // Reset service
        void ResetService();

        /// <summary>
        /// The bag line is identified by lineItemId, not by product code; the updated bag is
        /// returned.
        /// </summary>
        Task<SessionBag> DeleteBagItemNumberAsync(int lineItemId);

        /// <summary>
        /// quantity is nullable, so a call can change optionNumber without sending a quantity.
        /// </summary>
        Task<SessionBag> UpdateBagItemAsync(int lineItemId, int? quantity, string optionNumber);

        /// <summary>
        /// This returns a plain Task, so any session data is kept by the implementation rather than
        /// returned.
        /// </summary>
        Task GetSessionAsync();

        Task<SessionBag> AddItemsToBagAsync(System.Collections.Generic.List<BagItem> items);

        /// <summary>
        /// Method to add a bespoke/cms item to the bag.
        /// </summary>
        /// <param name="customItemModel">Contains data to identify the content to be added to the bag.</param>
        Task<SessionBag> AddCustomItemToBagAsync(CustomItemModel customItemModel);


        Task<SessionBag> GetBagAsync();

        /// <summary>
        /// Items from sourceSessionID are merged into the current bag, and the result is returned.
        /// </summary>
        Task<SessionBag> MergeItemsToBagAsync(string sourceSessionID);

        /// <summary>
        /// The three URLs and the key are supplied by the caller for the checkout handover.
        /// </summary>
        Task<RedirectData> TransferSessionToCheckout(string homeUrl, string continueShoppingUrl, string gaAccountKey);

        /// <summary>
        /// Transfers the session to accounts area. This will handover the session id for you.
        /// </summary>
        Task<RedirectData> TransferSessionToAccount();

        Task<BrariTraAccountDetailsResponse> GetBrariTraAccountDetailsResponse();
    }
}
