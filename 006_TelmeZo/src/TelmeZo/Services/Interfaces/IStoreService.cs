using System.Threading.Tasks;

namespace TelmeZo.Services.Interfaces
{
	using TelmeZo.Models;

	public interface IStoreService
	{
		// Reset service
		void ResetService();

		/// <summary>
		/// Retrieves the summary of all the physical stores
		/// </summary>
		/// <returns>The StoreSummaryData asynchronously.</returns>
		Task<StoreSummaryData> GetAllStoreSummaryDataAsync();

		/// <summary>
		/// Retrieves all the types of physical stores
		/// </summary>
		/// <returns>The StoreTypes asynchronously.</returns>
		Task<StoreTypes> GetAllStoreTypesAsync();

		/// <summary>
		/// Returns the details of a specific physical store
		/// </summary>
		/// <returns>The StoreSummary asynchronously.</returns>
		Task<StoreSummary> GetStoreDetailsForBranchIDAsync(string branchId);

		/// <summary>
		/// Returns a list of the physical stores that match the text search term, <paramref name="term"/> paginated by <paramref name="pageNumber"/>
		/// </summary>
		/// <returns>The StoreSummary asynchronously.</returns>
		Task<StoreSummaryData> GetFreeTextStoreSearchResultsAsync(string term, int pageNumber);
	}
}
