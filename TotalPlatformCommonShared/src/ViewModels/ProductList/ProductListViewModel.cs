/*
 * Holds the state a search results list binds to: an observable product collection that grows
 * batch by batch, the image base URLs, the listener, and the branded header's flags and height.
 * Changes to the products go through RunOnUIThread. The branded properties and IsClearance
 * announce themselves through RaiseAndUpdate. ResetScroll only raises ScrollReset and leaves the
 * scrolling to whoever subscribes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Shared.Models;

namespace TotalPlatformCommon.Shared.ViewModels.ProductList
{
    /// <summary>
    /// The products of the shared product list, in the order they were loaded, with the branded header state.
    /// </summary>
    public class ProductListViewModel : BaseViewModel, IProductListViewModel
    {
        private bool isClearance;
        private bool isBranded;
        private string brandedTitle;
        private string brandedRecordCount;
        private int brandedHeaderHeight;

        /// <summary>
        /// The collection is only added to or cleared, never replaced, so a bound list keeps the
        /// same collection and sees each Add and each Clear as collection-changed events.
        /// </summary>
        public ObservableCollection<SearchItem> Products { get; } = new ObservableCollection<SearchItem>();

        public IProductListListener Listener { get; private set; }

        public string StudioShotBaseUrl { get; private set; }

        public string SearchImageBaseUrl { get; private set; }

        public string SwatchImageBaseUrl { get; private set; }

        /// <summary>
        /// This is set only when a non-null batch arrives, and no property change is raised for it.
        /// </summary>
        public int PageCount { get; private set; }

        public bool IsClearance { get => isClearance; set => RaiseAndUpdate(ref isClearance, value); }

        public bool IsBranded { get => isBranded; private set => RaiseAndUpdate(ref isBranded, value); }

        public string BrandedTitle { get => brandedTitle; private set => RaiseAndUpdate(ref brandedTitle, value); }

        public string BrandedRecordCount { get => brandedRecordCount; private set => RaiseAndUpdate(ref brandedRecordCount, value); }

        public int BrandedHeaderHeight { get => brandedHeaderHeight; private set => RaiseAndUpdate(ref brandedHeaderHeight, value); }

        /// <summary>
        /// Raised when the list should go back to its top.
        /// </summary>
        public event EventHandler ScrollReset;

        public void SetProductListListener(IProductListListener listener)
        {
            Listener = listener;
        }

        public void SetImageUrls(string studioShotBaseUrl, string searchImageBaseUrl, string swatchImageBaseUrl)
        {
            StudioShotBaseUrl = studioShotBaseUrl;
            SearchImageBaseUrl = searchImageBaseUrl;
            SwatchImageBaseUrl = swatchImageBaseUrl;
        }

        public void UpdateBrandedState(bool isBranded, string title, string recordCount)
        {
            IsBranded = isBranded;
            BrandedTitle = title;
            BrandedRecordCount = recordCount;
        }

        public void UpdateBrandedHeaderHeight(int height)
        {
            BrandedHeaderHeight = height;
        }

        /// <summary>
        /// The method returns an already completed task, so awaiting it does not wait for the items
        /// to reach Products if RunOnUIThread defers the work. For example, three items with
        /// pageCount 2 are appended after the current products and set PageCount to 2. A batch
        /// passed without pageCount sets PageCount back to 0. Null leaves both untouched and only
        /// clears IsBusy.
        /// </summary>
        public Task UpdateProductsAsync(IList<SearchItem> items, int pageCount = 0)
        {
            RunOnUIThread(() =>
            {
                if (items != null)
                {
                    foreach (var item in items)
                    {
                        Products.Add(item);
                    }
                    PageCount = pageCount;
                }
                IsBusy = false;
            });
            return Task.CompletedTask;
        }

        public void ResetProducts()
        {
            RunOnUIThread(() => Products.Clear());
        }

        public void ResetScroll()
        {
            ScrollReset?.Invoke(this, EventArgs.Empty);
        }
    }
}
