using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;

namespace TotalPlatformCommon.Shared.ViewModels.ProductList
{
    /// <summary>
    /// The shared product list of a search results page.
    /// </summary>
    public interface IProductListViewModel : IBaseViewModel
    {
        bool IsClearance { get; set; }

        void SetProductListListener(IProductListListener listener);

        void SetImageUrls(string studioShotBaseUrl, string searchImageBaseUrl, string swatchImageBaseUrl);

        void UpdateBrandedState(bool isBranded, string title, string recordCount);

        void UpdateBrandedHeaderHeight(int height);

        /// <summary>
        /// Adds the items to the list; null only ends the loading state.
        /// </summary>
        Task UpdateProductsAsync(IList<SearchItem> items, int pageCount = 0);

        void ResetProducts();

        void ResetScroll();
    }
}
